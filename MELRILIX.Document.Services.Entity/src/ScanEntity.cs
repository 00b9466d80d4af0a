/*
 * Holds one scanned document's routing record as plain properties over private fields, with no
 * validation or logic, so callers and XML or COM clients read and write each value directly.
 */
using System;
using System.Xml.Serialization ; 
using System.Runtime.InteropServices ; 

namespace MELRILIX.Document.Services.Entity
{

	/// <summary>
	/// The fixed Guid and XmlType name set the COM class identity and XML type name that clients
	/// rely on.
	/// </summary>
	[Serializable, XmlType("ScanEntity"), ComVisible(true), Guid("61359FCB-CCC1-43FA-B5EA-00007D00702B")]
	public class ScanEntity
	{


		#region Private members

		private Guid _documentGuid;
		private string _name;
		private RoutingStatus _status;
		private string _message;
		private DateTime _created;
		private DateTime _lastModified;
		private int _size;
		private int _accountId;

		#endregion

		#region Constructors

		/// <summary>
		/// XmlSerializer needs this parameterless constructor; fields keep defaults such as
		/// Guid.Empty, null strings, DateTime.MinValue and zero.
		/// </summary>
		public ScanEntity()
		{

		}

		/// <summary>
		/// Sets only the name; every other field keeps its default until assigned.
		/// </summary>
		public ScanEntity(string name)
		{
			_name = name;
		}

		#endregion

		#region Properties

		
		public Guid DocumentGuid
		{
			get{return this._documentGuid;}
			set {this._documentGuid = value;}
		}
		
		public string Name
		{
			get {return this._name;}
			set {this._name = value;}
		}

		public RoutingStatus Status
		{
			get {return this._status;}
			set {this._status = value;}
		}
		
		public string Message
		{
			get {return this._message;}
			set {this._message = value;}
		}
    
		public DateTime Created
		{
			get {return this._created;}
			set {this._created = value;}
		}
    
		public DateTime LastModified
		{
			get {return this._lastModified;}
			set {this._lastModified = value;}
		}
    
		public int Size
		{
			get {return this._size;}
			set {this._size = value;}
		}
    
		public int AccountId
		{
			get {return this._accountId;}
			set {this._accountId = value;}
		}
		#endregion
  
	}
}
