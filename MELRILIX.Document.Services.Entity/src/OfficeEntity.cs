using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity
{

	/// <summary>
	/// OfficeEntity is a class that holds the information about the local offices a firm has access to.
	/// </summary>
	[Serializable(), Guid("61359FCB-CCC1-43FA-B5EA-00007D00700F"), ComVisible(true), XmlType("OfficeEntity")]
	public class OfficeEntity
	{
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor.
		/// </summary>
		public OfficeEntity()
		{
		}

		private int _accountId;
		/// <summary>
		/// Gets or sets the account Id.
		/// </summary>
		[XmlElement("AccountId")]
		public int AccountId
		{
			get{return this._accountId;}
			set{this._accountId = value;}
		}

		private int _officeId;
		/// <summary>
		/// Gets or sets the office Id.
		/// </summary>
		[XmlElement("OfficeId")]
		public int OfficeId
		{
			get{return this._officeId;}
			set{this._officeId = value;}
		}

		private string _officeName;
		/// <summary>
		/// Gets or sets the office name.
		/// </summary>
		[XmlElement("OfficeName")]
		public string OfficeName
		{
			get{return this._officeName;}
			set{this._officeName = value;}
		}

		private string _documentUrl;
        [XmlElement("DocumentUrl")]
        public string DocumentUrl
        {
            get { return this._documentUrl; }
            set { if (value!=null) this._documentUrl = value.TrimEnd(@"\/".ToCharArray()); }
        }

		/// <summary>
		/// Returns the office name, so list controls show it, and it is null when the name is
		/// unset.
		/// </summary>
		public override string ToString()
		{
			return OfficeName;
		}
	}
}
