using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity
{
	/// <summary>
	/// This is an assigned file status object that is used for serialization across web services.
	/// </summary>
	/// <remarks>
	/// This object is used to serialize a file assigned status across web services.
	/// </remarks>
	[Serializable, Guid("61359FCB-CCC1-43FA-B5EA-00007D00702E"), ComVisible(true), XmlType("FileAssignedStatus")]
	public class FileAssignedStatus
	{
		/// <summary>
		/// Initializes a new instance of the FileAssignedStatus class.
		/// </summary>
		public FileAssignedStatus()
		{
		}
		/// <summary>
		/// Initializes a new instance of the FileAssignedStatus class with a code and name.
		/// </summary>
		/// <param name="code">The assign document status code.</param>
		/// <param name="name">The assign document status name.</param>
		public FileAssignedStatus(byte code, string name)
		{
			// Code is a byte, so only 0 to 255 fit.
			this._code = code;
			this._name = name;
		}
		/// <summary>
		/// The parameterless constructor above is what XmlSerializer uses; a status made that way
		/// has code 0 and a null name.
		/// </summary>
		private byte _code;

		/// <summary>
		/// Gets or sets the document assign status code.
		/// </summary>
		public byte Code
		{
			get{return this._code;}
			set{this._code = value;}
		}
		private string _name;

		/// <summary>
		/// Gets or sets the document assign status Name.
		/// </summary>
		public string Name
		{
			get{return _name;}
			set{_name = value;}
		}
	}
}
