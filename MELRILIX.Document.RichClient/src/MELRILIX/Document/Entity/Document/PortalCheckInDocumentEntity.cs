/*
 * Holds the data of one document published to a portal, shaped for XmlSerializer as a
 * doc_portal_publish element. Each public property reads and writes one private field and maps to
 * a cp_ element name. Those element names form the message contract, so renaming a property leaves
 * the XML alone, but changing an XmlElement name changes what the other side sees. Unset fields
 * keep their defaults: 0 for numbers, null for strings and DateTime.MinValue for the date.
 */
using System;
using System.Xml.Serialization;

namespace MELRILIX.Document.Entity.Document
{
    /// <summary>
    /// Serializable lets runtime serializers copy the private fields directly. XmlSerializer works
    /// only through the public read/write properties and needs the implicit parameterless
    /// constructor.
    /// </summary>
    [Serializable()]
    [XmlType("doc_portal_publish")]
    public class PortalCheckInDocumentEntity
    {
        /// <summary>
        /// Nothing here checks or limits these fields, so whatever a caller or the response sets is
        /// kept as given.
        /// </summary>
        private int _portalId;
        private int _accountId;
        private string _organizationCode;
        private string _portalOrganizationCode;
        private string _clientGuid;
        private string _clientName;
        private string _documentGuid;
        private string _currentDocumentName;
        private string _currentFileName;
        private string _currentDocumentPath;
        private int _documentVersion;
        private int _cabinetCode;
        private string _cabinetName;
        private int _folderCode;
        private string _folderName;
        private string _documentApprovalType;
        private string _documentStatus;
        private string _portalCheckInImagePath;
        private string _portalCheckInSourceFileName;
        private string _portalCheckInFileName;
        /// <summary>
        /// Held as an int, so the largest size it can carry is int.MaxValue bytes, about 2 GB.
        /// </summary>
        private int _portalCheckInFileSize;
        private string _portalCheckInFilePath;
        private string _portalComments;
        private int _documentType;        
        private int _createdUser;
        private string _createdUserId;
        /// <summary>
        /// A value type, so it is always written: an unset value goes out as 0001-01-01T00:00:00.
        /// </summary>
        private DateTime _createdDate;
        private int _classCode;
        private int _subclassCode;
        

        /// <summary>
        /// The property name differs from the element name cp_publishid, so look up the wire name
        /// here, not the property name.
        /// </summary>
        [XmlElement("cp_publishid")]
        public int PortalId
        {
            get { return _portalId; }
            set { _portalId = value; }
        }
        [XmlElement("cp_accountid")]
        public int AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        [XmlElement("cp_organizationcode")]
        public string OrganizationCode
        {
            get { return _organizationCode; }
            set { _organizationCode = value; }
        }
        [XmlElement("cp_portalorganizationcode")]
        public string PortalOrganizationCode
        {
            get { return _portalOrganizationCode; }
            set { _portalOrganizationCode = value; }
        }
        [XmlElement("cp_clientguid")]
        public string ClientGuid
        {
            get { return _clientGuid; }
            set { _clientGuid = value; }
        }
        [XmlElement("cp_clientname")]
        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; }
        }
        [XmlElement("cp_documentguid")]
        public string DocumentGuid
        {
            get { return _documentGuid; }
            set { _documentGuid = value; }
        }
        [XmlElement("cp_currentdocumentname")]
        public string CurrentDocumentName
        {
            get { return _currentDocumentName; }
            set { _currentDocumentName = value; }
        }
        [XmlElement("cp_currentfilename")]
        public string CurrentFileName
        {
            get { return _currentFileName; }
            set { _currentFileName = value; }
        }
        [XmlElement("cp_currentdocumentpath")]
        public string CurrentDocumentPath
        {
            get { return _currentDocumentPath; }
            set { _currentDocumentPath = value; }
        }
        [XmlElement("cp_documentversion")]
        public int DocumentVersion
        {
            get { return _documentVersion; }
            set { _documentVersion = value; }
        }
        [XmlElement("cp_cabinetcode")]
        public int CabinetCode
        {
            get { return _cabinetCode; }
            set { _cabinetCode = value; }
        }
        [XmlElement("cp_cabinetname")]
        public string CabinetName
        {
            get { return _cabinetName; }
            set { _cabinetName = value; }
        }
        [XmlElement("cp_foldercode")]
        public int FolderCode
        {
            get { return _folderCode; }
            set { _folderCode = value; }
        }
        [XmlElement("cp_foldername")]
        public string FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }

		
		/// <summary>
		/// XmlSerializer writes elements in property declaration order, so cp_documenttype comes
		/// after cp_foldername and before cp_documentapprovaltype. Moving a property changes the
		/// element order in the message.
		/// </summary>
		[XmlElement("cp_documenttype")]
		public int DocumentType
		{
			get { return _documentType; }
			set { _documentType = value; }
		}

        /// <summary>
        /// Null strings have no IsNullable setting, so their elements are left out of the XML
        /// instead of being sent empty.
        /// </summary>
        [XmlElement("cp_documentapprovaltype")]
        public string DocumentApprovalType
        {
            get { return _documentApprovalType; }
            set { _documentApprovalType = value; }
        }
        [XmlElement("cp_status")]
        public string DocumentStatus
        {
            get { return _documentStatus; }
            set { _documentStatus = value; }
        }
        [XmlElement("cp_portalcheckinimagepath")]
        public string PortalCheckInImagePath
        {
            get { return _portalCheckInImagePath; }
            set { _portalCheckInImagePath = value; }
        }
        [XmlElement("cp_sourcefilename")]
        public string PortalCheckInSourceFileName
        {
            get { return _portalCheckInSourceFileName; }
            set { _portalCheckInSourceFileName = value; }
        }
        [XmlElement("cp_filename")]
        public string PortalCheckInFileName
        {
            get { return _portalCheckInFileName; }
            set { _portalCheckInFileName = value; }
        }
        /// <summary>
        /// Backed by _portalCheckInFileSize and sent as cp_filesize.
        /// </summary>
        [XmlElement("cp_filesize")]
        public int FileSize
        {
            get { return _portalCheckInFileSize; }
            set { _portalCheckInFileSize = value; }
        }
        /// <summary>
        /// Sent as cp_staticpath.
        /// </summary>
        [XmlElement("cp_staticpath")]
        public string PortalCheckInFilePath
        {
            get { return _portalCheckInFilePath; }
            set { _portalCheckInFilePath = value; }
        }
        /// <summary>
        /// Sent as cp_description.
        /// </summary>
        [XmlElement("cp_description")]
        public string PortalComments
        {
            get { return _portalComments; }
            set { _portalComments = value; }
        }
        
        /// <summary>
        /// CreatedUser is a number sent as cp_createduser, while CreatedUserID is its string form
        /// sent as cp_createduserid.
        /// </summary>
        [XmlElement("cp_createduser")]
        public int CreatedUser
        {
            get { return _createdUser; }
            set { _createdUser = value; }
        }
        [XmlElement("cp_createduserid")]
        public string CreatedUserID
        {
            get { return _createdUserId; }
            set { _createdUserId = value; }
        }
        [XmlElement("cp_created")]
        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }
        /// <summary>
        /// Without an XmlElement attribute, XmlSerializer uses the property name as the element
        /// name here, so this is written as ClassCode. Renaming the property changes the XML.
        /// </summary>
        public int ClassCode
        {
            get { return _classCode; }
            set { _classCode = value; }
        }
        /// <summary>
        /// Likewise written as SubClassCode, and it is the last element of the type.
        /// </summary>
        public int SubClassCode
        {
            get { return _subclassCode; }
            set { _subclassCode = value; }
        }
    }
}
