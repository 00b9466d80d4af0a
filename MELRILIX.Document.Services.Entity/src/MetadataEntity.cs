using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity
{

	/// <summary>
	/// This is a serializable metadata object for communication between the client and the web services.
	/// </summary>
	/// <remarks>
	/// This object is used to serialize the metadata of a document across web services.
	/// </remarks>
	/// <example>
	/// The following example creates a new instance of a serializable metadata entity, initializes general information about a document, and serializes it to XML.
	/// <code lang="VB">
	/// Dim deltaData As String
	/// Dim metadata As New MELRILIX.Document.Services.Entity.MetadataEntity
	/// 
	/// With metadata
	///     .DocumentPath = "WODOCSDB\31\Active\31-22\73260.htm"
	///     .DisplayName = "Test Document.htm"
	///     .FileName = "73260.htm"
	///     .Version = 2
	///     .OfficeId = 31
	///     .ClassCode = "31"
	///     .SubclassCode  = "22"
	///     .ProjectId = "73260"
	///     .ClientId  = "32000"
	///     .ExpirationDate  = DateTime.Parse("12/30/2001")
	///     .Keywords = "Income tax, Sales tax"
	///     .Description = "Questionnaire for the client"
	///     .Year = "2003"
	///     .CreatedDate  = DateTime.Now
	///     .LastModified = DateTime.Now
	///     .CheckedoutUser  = ""
	///     .CheckedoutDate = DateTime.Parse("1/1/1900")
	/// 
	/// End With
	/// 
	/// deltaData = MELRILIX.Document.Services.Entity.MetadataSerializer.Serialize(metadata, 
	/// 											GetType(MELRILIX.Document.Services.Entity.MetadataEntity))
	/// </code>
	/// </example>
	[Serializable(), Guid("61359FCB-CCC1-43FA-B5EA-00007D007017"), ComVisible(true), XmlType("MetadataEntity")]
	public class MetadataEntity
	{
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor. Unset Guid fields stay
		/// Guid.Empty, and unset dates stay DateTime.MinValue.
		/// </summary>
		public MetadataEntity()
		{
		}
		private int _accountId;
		/// <summary>
		/// Gets or sets AccountId of the firm to which the document belongs.
		/// </summary>
		[XmlElement("AccountId")]
		public int AccountId
		{
			get{return this._accountId;}
			set{this._accountId = value;}
		}
		private string _firmName;
		/// <summary>
		/// Gets or sets the account/firm name.
		/// </summary>
		[XmlElement("FirmName")]
		public string FirmName
		{
			get{return this._firmName;}
			set{this._firmName = value;}
		}
		private System.Guid _documentGuid;
		/// <summary>
		/// Gets or sets the document GUID.
		/// </summary>
		[XmlElement("DocumentGuid")]
		public System.Guid DocumentGuid
		{
			get{return this._documentGuid;}
			set{this._documentGuid = value;}
		}
		private int _officeId;
		/// <summary>
		/// Gets or sets office Id that contains the document.
		/// </summary>
		[XmlElement("OfficeId")]
		public int OfficeId
		{
			get{return this._officeId;}
			set{this._officeId = value;}
		}
		private string _officeName;
		/// <summary>
		/// Gets or sets office name.
		/// </summary>
		[XmlElement("OfficeName")]
		public string OfficeName
		{
			get{return this._officeName;}
			set{this._officeName = value;}
		}

		private string _organizationCode;
		/// <summary>
		/// Gets or sets the organization code.
		/// </summary>
		[XmlElement("OrganizationCode")]
		public string OrganizationCode
		{
			get{return this._organizationCode;}
			set{this._organizationCode = value;}
		}

		private string _organizationName;
		/// <summary>
		/// Gets or sets the organization name.
		/// </summary>
		[XmlElement("OrganizationName")]
		public string OrganizationName
		{
			get{return this._organizationName;}
			set{this._organizationName = value;}
		}

		private System.Guid _clientGuid;
		/// <summary>
		/// Gets or sets the client GUID.
		/// </summary>
		[XmlElement("ClientGuid")]
		public System.Guid ClientGuid
		{
			get{return this._clientGuid;}
			set{this._clientGuid = value;}
		}
		private string _clientId;
		/// <summary>
		/// Gets or sets the client Id of the document.
		/// </summary>
		[XmlElement("ClientId")]
		public string ClientId
		{
			get{return this._clientId;}
			set{this._clientId = value;}
		}
		private string _clientName;
		/// <summary>
		/// Gets or sets the client name.
		/// </summary>
		[XmlElement("ClientName")]
		public string ClientName
		{
			get{return this._clientName;}
			set{this._clientName = value;}
		}

		private bool _hasPortal;
		/// <summary>
		/// Gets or sets the client access portal flag.
		/// </summary>
		[XmlElement("HasPortal")]
		public bool HasPortal
		{
			get{return this._hasPortal;}
			set{this._hasPortal = value;}
		}

		private System.Guid _projectGuid;
		/// <summary>
		/// Gets or sets the project GUID.
		/// </summary>
		[XmlElement("ProjectGuid")]
		public System.Guid ProjectGuid
		{
			get{return this._projectGuid;}
			set{this._projectGuid = value;}
		}
		private string _projectId;
		/// <summary>
		/// Gets or sets the project Id of the document.
		/// </summary>
		[XmlElement("ProjectId")]
		public string ProjectId
		{
			get{return this._projectId;}
			set{this._projectId = value;}
		}
		private string _projectName;
		/// <summary>
		/// Gets or sets the project name.
		/// </summary>
		[XmlElement("ProjectName")]
		public string ProjectName
		{
			get{return this._projectName;}
			set{this._projectName = value;}
		}
		private string _documentPath;
		/// <summary>
		/// Gets or sets the physical path of the document.
		/// </summary>
		[XmlElement("DocumentPath")]
		public string DocumentPath
		{
			get{return this._documentPath;}
			set{this._documentPath = value;}
		}
		private string _fileName;
		/// <summary>
		/// Gets or sets the physical file name.
		/// </summary>
		[XmlElement("FileName")]
		public string FileName
		{
			get{return this._fileName;}
			set{this._fileName = value;}
		}
		private string _displayName;

		/// <summary>
		/// Gets or sets the document display name; the one on the Profx desktop application.
		/// </summary>
		[XmlElement("DisplayName")]
		public string DisplayName
		{
			get{return this._displayName;}
			set{this._displayName = value;}
		}
		/// <summary>
		/// A short limits versions to 32767.
		/// </summary>
		private short _version;
		/// <summary>
		/// Gets or sets the document version number.
		/// </summary>
		[XmlElement("Version")]
		public short Version
		{
			get{return this._version;}
			set{this._version = value;}
		}
		private string _emails;
		/// <summary>
		/// Gets or sets the email address attached to the document.
		/// </summary>
		[XmlElement("Emails")]
		public string Emails
		{
			get{return this._emails;}
			set{this._emails = value;}
		}
		/// <summary>
		/// ClassCode and SubclassCode are ints here, so text assigned to them has to convert to a
		/// number.
		/// </summary>
		private int _classCode;
		/// <summary>
		/// Gets or sets the class code of document.
		/// </summary>
		[XmlElement("ClassCode")]
		public int ClassCode
		{
			get{return this._classCode;}
			set{this._classCode = value;}
		}

		private string _className;
		/// <summary>
		/// Gets or sets the class name of document.
		/// </summary>
		[XmlElement("ClassName")]
		public string ClassName
		{
			get{return this._className;}
			set{this._className = value;}
		}

		private int _subclassCode;
		/// <summary>
		/// Gets or sets the subclass code of document.
		/// </summary>
		[XmlElement("SubclassCode")]
		public int SubclassCode
		{
			get{return this._subclassCode;}
			set{this._subclassCode = value;}
		}

		private string _subclassName;
		/// <summary>
		/// Gets or sets the subclass name of document.
		/// </summary>
		[XmlElement("SubclassName")]
		public string SubclassName
		{
			get{return this._subclassName;}
			set{this._subclassName = value;}
		}

		private System.DateTime _expirationDate;
		/// <summary>
		/// Gets or sets the document's expiration date.
		/// </summary>
		[XmlElement("ExpirationDate")]
		public System.DateTime ExpirationDate
		{
			get{return this._expirationDate;}
			set{this._expirationDate = value;}
		}
		private System.DateTime _expectedReturn;
		/// <summary>
		/// Gets or sets the expected return date of the document.
		/// </summary>
		[XmlElement("ExpectedReturn")]
		public System.DateTime ExpectedReturn
		{
			get{return this._expectedReturn;}
			set{this._expectedReturn = value;}
		}
		/// <summary>
		/// This is a single comma-separated string, not a list, so callers split it themselves.
		/// </summary>
		private string _keywords;
		/// <summary>
		/// Gets or sets the keywords of the document, seperated by commas.
		/// </summary>
		[XmlElement("Keywords")]
		public string Keywords
		{
			get{return this._keywords;}
			set{this._keywords = value;}
		}
		private string _description;
		/// <summary>
		/// Gets or sets the description of the document.
		/// </summary>
		[XmlElement("Description")]
		public string Description
		{
			get{return this._description;}
			set{this._description = value;}
		}
		private string _year;
		/// <summary>
		/// Gets or sets the year of the document.
		/// </summary>
		[XmlElement("Year")]
		public string Year
		{
			get{return this._year;}
			set{this._year = value;}
		}
		private DocumentStatus _status;
		/// <summary>
		/// Gets or sets the current status of the document.
		/// </summary>
		[XmlElement("Status")]
		public DocumentStatus Status
		{
			get{return this._status;}
			set{this._status = value;}
		}
		private string _createdUser;
		/// <summary>
		/// Gets or sets the document creator.
		/// </summary>
		[XmlElement("CreatedUser")]
		public string CreatedUser
		{
			get{return this._createdUser;}
			set{this._createdUser = value;}
		}
		private DateTime _createdDate;
		/// <summary>
		/// Gets or sets the date that the document was created.
		/// </summary>
		[XmlElement("CreatedDate")]
		public DateTime CreatedDate
		{
			get{return this._createdDate;}
			set{this._createdDate = value;}
		}
		private string _modifiedUser;
		/// <summary>
		/// Gets or sets the user who modified the document last.
		/// </summary>
		[XmlElement("ModifiedUser")]
		public string ModifiedUser
		{
			get{return this._modifiedUser;}
			set{this._modifiedUser = value;}
		}
		private DateTime _lastModified;
		/// <summary>
		/// Gets or sets the date that the document was last modified.
		/// </summary>
		[XmlElement("LastModified")]
		public DateTime LastModified
		{
			get{return this._lastModified;}
			set{this._lastModified = value;}
		}
		private string _checkedoutUser;
		/// <summary>
		/// Gets or sets the user that is currently checking out the document.
		/// </summary>
		[XmlElement("CheckedoutUser")]
		public string CheckedoutUser
		{
			get{return this._checkedoutUser;}
			set{this._checkedoutUser = value;}
		}
		private DateTime _checkedoutDate;
		/// <summary>
		/// Gets or sets the date that the document was checked out on.
		/// </summary>
		[XmlElement("CheckedoutDate")]
		public DateTime CheckedoutDate
		{
			get{return this._checkedoutDate;}
			set{this._checkedoutDate = value;}
		}

		private DocumentState _state;
		/// <summary>
		/// Gets or sets the state of the document in the Repository.
		/// </summary>
		[XmlElement("State")]
		public DocumentState State
		{
			get{return this._state;}
			set{this._state = value;}
		}

		private bool _uploadFlag;
		/// <summary>
		/// Gets or sets a flag to show if the document was already uploaded to Repository.
		/// </summary>
		/// <remarks>
		/// This value is True for an update of a document and False for a new document.
		/// </remarks>
		[XmlElement("UploadFlag")]
		public bool UploadFlag
		{
			get{return this._uploadFlag;}
			set{this._uploadFlag = value;}
		}

		private bool _isPublished;
		/// <summary>
		/// Gets or sets a bool value to determine if the document has been published to the shared repository
		/// </summary>
		[XmlElement("IsPublished")]
		public bool IsPublished
		{
			get{return this._isPublished;}
			set{this._isPublished = value;}
		}

		private DateTime _lastDownloaded;
		/// <summary>
		/// Gets or sets the last download date/time of the document.
		/// </summary>
		[XmlElement("LastDownloaded")]
		public DateTime LastDownloaded
		{
			get{return this._lastDownloaded;}
			set{this._lastDownloaded = value;}
		}

		private string _publishArea;
		/// <summary>
		/// Gets or sets the publish area for the document based on application that the document was created in
		/// </summary>
		[XmlElement("PublishArea")]
		public string PublishArea
		{
			get{return this._publishArea;}
			set{this._publishArea = value;}
		}



		private int _cabinetCode;
		/// <summary>
		/// Gets or sets the cabinet code
		/// </summary>
		[XmlElement("CabinetCode")]
		public int CabinetCode
		{
			get{return this._cabinetCode;}
			set{this._cabinetCode = value;}
		}

		private int _folderCode;
		/// <summary>
		/// Gets or sets the folder code
		/// </summary>
		[XmlElement("FolderCode")]
		public int FolderCode
		{
			get{return this._folderCode;}
			set{this._folderCode = value;}
		}


		private string _publishComments;
		/// <summary>
		/// Gets or sets the document's publish comments.
		/// </summary>
		[XmlElement("PublishComments")]
		public string PublishComments
		{
			get{return this._publishComments;}
			set{this._publishComments = value;}
		}

		/// <summary>
		/// An int caps the size at 2147483647 bytes.
		/// </summary>
		private int _size;
		/// <summary>
		/// Gets or sets the size of document in bytes.
		/// </summary>
		[XmlElement("Size")]
		public int Size
		{
			get{return this._size;}
			set{ this._size = value;}
		}

		private DateTime _projectBudgetEndDate;
		/// <summary>
		/// Gets or sets the end date of the project's budget.
		/// </summary>
		[XmlElement("ProjectBudgetEndDate")]
		public DateTime ProjectBudgetEndDate
		{
			get{return this._projectBudgetEndDate;}
			set{this._projectBudgetEndDate=value;}
		}

		private int _directoryCode;
		/// <summary>
		/// Gets or sets the directory code
		/// </summary>
		[XmlElement("DirectoryCode")]
		public int DirectoryCode
		{
			get{return this._directoryCode;}
			set{this._directoryCode=value;}
		}

		private string _sourceFileName;
		/// <summary>
		/// Gets or sets the source file name (the file name of the document when it was imported in to Profx Document)
		/// </summary>
		[XmlElement("SourceFileName")]
		public string SourceFileName
		{
			get{return this._sourceFileName;}
			set{this._sourceFileName=value;}
		}

		private bool _isCaseware;
		/// <summary>
		/// Gets or sets a bool value if it's Caseware
		/// </summary>
		[XmlElement("IsCaseware")]
		public bool IsCaseware
		{
			get{return this._isCaseware;}
			set{this._isCaseware=value;}
		}

		/// <summary>
		/// The XML element is named DocumentSource while the property is named Source, so XML
		/// readers must use the element name.
		/// </summary>
		private DocumentSource _source;
		/// <summary>
		/// Gets or sets a document source value
		/// </summary>
		[XmlElement("DocumentSource")]
		public DocumentSource Source
		{
			get{return this._source;}
			set{this._source=value;}
		}

		private int _documentId;
		/// <summary>
		/// Gets or sets a DocumentId value
		/// </summary>
		[XmlElement("DocumentId")]
		public int DocumentId
		{
			get{return this._documentId;}
			set{this._documentId=value;}
		}
		/// <summary>
		/// The task members below have no XmlElement attribute, so XmlSerializer writes them under
		/// their property names.
		/// </summary>
		private string _taskAssignedToUserId;
		public string TaskAssignedToUserId
		{
			get{return _taskAssignedToUserId;}
			set{_taskAssignedToUserId = value;}
		}

		private int _taskAssignedToUserKey;
		public int TaskAssignedToUserKey
		{
			get{return _taskAssignedToUserKey;}
			set{_taskAssignedToUserKey = value;}
		}

		private string _taskApprovedByUserId;		
		public string TaskApprovedByUserId
		{
			get{return _taskApprovedByUserId;}
			set{_taskApprovedByUserId = value;}
		}

		private int _taskApprovedByUserKey;
		public int TaskApprovedByUserKey
		{
			get{return _taskApprovedByUserKey;}
			set{_taskApprovedByUserKey = value;}
		}
		/// <summary>
		/// The task status code is a byte, the same width as FileAssignedStatus.Code.
		/// </summary>
		private byte _taskStatusCode;
		public byte TaskStatusCode
		{
			get{return _taskStatusCode;}
			set{_taskStatusCode = value;}
		}

		private string _taskStatusName;
		public string TaskStatusName
		{
			get{return _taskStatusName;}
			set{_taskStatusName = value;}
		}

	}
}
