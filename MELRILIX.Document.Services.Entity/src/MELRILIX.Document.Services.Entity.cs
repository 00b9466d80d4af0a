/*
 * Holds the data shapes exchanged by a document service: organizations, projects, subclasses,
 * synced documents, tax documents, users, user preferences and years. Each is a plain class whose
 * properties read and write a private field, with attributes that fix its binary and XML
 * serialization and expose it to COM under a fixed Guid. A few getters derive their result rather
 * than returning the field: PermanentFolderName falls back to a default name, RetentionPeriod
 * clamps negatives to zero, and IsPermanent is computed from the clamped value. Alongside sit List
 * subclasses for the collections, a class of string key constants, enums whose XmlEnum values set
 * their XML text, and two callback delegate types for sync progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity
{

    /// <summary>
    /// Settings for one organization account. The Guid attribute is the COM identity of the class,
    /// so changing it changes the identity COM clients bind to.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007011")]
    [XmlType("OrganizationEntity")]
    public class OrganizationEntity
    {
		private int _accountId;
		private string _organizationCode;
		private string _organizationName;
		private string _organizationTemplates;
		private int _totalClients;
		/// <summary>
		/// Backs CheckoutRetentionDays; no range check is applied, so a negative value is stored
		/// and returned as given.
		/// </summary>
		private int _checkoutDays;
		private bool _showCaseware;
		/// <summary>
		/// Backs AddNewFolderOnAddDocument.
		/// </summary>
		private bool _addNewDirOnAdd;
		private string _permanentFolderName;
		private int _currentYear;
		private bool _mapWithYear;
		private int _mappingYear;
		private string _mappingFolder;
        private bool _editExpiration;

        /// <summary>
        /// These four back ClassCode, SubclassCode, CabinetCode and FolderCode; the XML element
        /// names drop the "default" part of the field names.
        /// </summary>
        private int _defaultClassCode;
        private int _defaultSubClassCode;
        private int _defaultCabinetCode;
        private int _defaultFolderCode;

        /// <summary>
        /// Only the mapping folder name is initialized, so MappingFolderName reads as an empty
        /// string on a new instance, while the other string properties read as null until assigned.
        /// </summary>
        public OrganizationEntity()
        {
            _mappingFolder = string.Empty;
        }

        /// <summary>
        /// XmlSerializer reads and writes this element name, so renaming the property leaves the
        /// XML unchanged, but editing the attribute string breaks exchange with XML written under
        /// the old name.
        /// </summary>
        [XmlElement("AccountId")]
		public int AccountId
		{ 
			get 
			{ 
				return _accountId; 
			} 
			set
			{
				_accountId = value;
			}
		}

        [XmlElement("OrganizationCode")]
		public string OrganizationCode
		{ 
			get 
			{ 
				return _organizationCode; 
			} 
			set
			{
				_organizationCode = value;
			}
		}

        [XmlElement("OrganizationName")]
		public string OrganizationName
		{ 
			get 
			{ 
				return _organizationName; 
			} 
			set
			{
				_organizationName = value;
			}
		}

        [XmlElement("OrganizationTemplates")]
        public string OrganizationTemplates
		{ 
			get 
			{ 
				return _organizationTemplates; 
			} 
			set
			{
				_organizationTemplates = value;
			}
		}

        [XmlElement("TotalClients")]
		public int TotalClients
		{ 
			get 
			{ 
				return _totalClients; 
			} 
			set
			{
				_totalClients = value;
			}
		}

        /// <summary>
        /// The XML element is named CheckoutRetentionDays even though the field is _checkoutDays.
        /// </summary>
        [XmlElement("CheckoutRetentionDays")]
        public int CheckoutRetentionDays
		{ 
			get 
			{ 
				return _checkoutDays; 
			} 
			set
			{
				_checkoutDays = value;
			}
		}

        [XmlElement("ShowCaseware")]
        public bool ShowCaseware
		{ 
			get 
			{ 
				return _showCaseware; 
			} 
			set
			{
				_showCaseware = value;
			}
		}

        [XmlElement("AddNewFolderOnAddDocument")]
        public bool AddNewFolderOnAddDocument
		{ 
			get 
			{ 
				return _addNewDirOnAdd; 
			} 
			set
			{
				_addNewDirOnAdd = value;
			}
		}

        [XmlElement("PermanentFolderName")]
        public string PermanentFolderName
		{ 
			get 
			{
                // Null and empty both fall back to "Permanent"; the fallback is never written into
                // the field. Setting "" and then reading returns "Permanent", and because
                // XmlSerializer reads through the getter an unset value is also serialized as
                // "Permanent". A string of spaces is not empty and is returned unchanged.
                if (_permanentFolderName == null || _permanentFolderName == string.Empty) return "Permanent";
				return _permanentFolderName; 
			} 
			set
			{
				_permanentFolderName = value;
			}
		}

        [XmlElement("CurrentYear")]
        public int CurrentYear
		{ 
			get 
			{ 
				return _currentYear; 
			} 
			set
			{
				_currentYear = value;
			}
		}

        /// <summary>
        /// Nothing here links this flag to MappingYear or MappingFolderName; all three are stored
        /// and serialized independently.
        /// </summary>
        [XmlElement("MapClientFolderWithYear")]
        public bool MapClientFolderWithYear
		{ 
			get 
			{ 
				return _mapWithYear; 
			} 
			set
			{
				_mapWithYear = value;
			}
		}

        [XmlElement("MappingYear")]
		public int MappingYear
		{ 
			get 
			{ 
				return _mappingYear; 
			} 
			set
			{
				_mappingYear = value;
			}
		}

        [XmlElement("MappingFolderName")]
		public string MappingFolderName
		{ 
			get 
			{ 
				return _mappingFolder; 
			} 
			set
			{
				_mappingFolder = value;
			}
		}

        [XmlElement("EditExpiration")]
        public bool EditExpiration
        {
            get
            {
                return _editExpiration;
            }
            set
            {
                _editExpiration = value;
            }
        }

        /// <summary>
        /// The element name ClassCode is also used by SubclassEntity, but each type serializes
        /// under its own XmlType, so the names do not clash.
        /// </summary>
        [XmlElement("ClassCode")]
        public int ClassCode
        {
            get
            {
                return _defaultClassCode;
            }
            set
            {
                _defaultClassCode = value;
            }
        }

        [XmlElement("SubClassCode")]
        public int SubClassCode
        {
            get
            {
                return _defaultSubClassCode;
            }
            set
            {
                _defaultSubClassCode = value;
            }
        }

        [XmlElement("CabinetCode")]
        public int CabinetCode
        {
            get
            {
                return _defaultCabinetCode;
            }
            set
            {
                _defaultCabinetCode = value;
            }
        }

        [XmlElement("FolderCode")]
        public int FolderCode
        {
            get
            {
                return _defaultFolderCode;
            }
            set
            {
                _defaultFolderCode = value;
            }
        }

        /// <summary>
        /// Returns the organization name, which is null until it is set.
        /// </summary>
        public override string ToString()
        {
            return _organizationName;
        }
    }

    /// <summary>
    /// Adds no members; it gives the list a named, serializable, COM-visible type while behaving
    /// exactly like List&lt;OrganizationEntity&gt;.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007012")]
    public class OrganizationEntityList : List<OrganizationEntity>
    {
    }

    /// <summary>
    /// A project tied to a client through ClientGuid, with its own ProjectGuid and a text
    /// ProjectId.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007013")]
    [XmlType("ProjectEntity")]
    public class ProjectEntity
    {
		/// <summary>
		/// Guid fields start as Guid.Empty and the DateTime field starts as DateTime.MinValue until
		/// they are assigned.
		/// </summary>
		private Guid _clientGuid;
		private Guid _projectGuid;
		private string _projectId;
		private string _projectName;
		private DateTime _budgetEndDate;

        public ProjectEntity()
        {
        }

        [XmlElement("ClientGuid")]
		public Guid ClientGuid
		{ 
			get 
			{ 
				return _clientGuid; 
			} 
			set
			{
				_clientGuid = value;
			}
		}

        [XmlElement("ProjectGuid")]
		public Guid ProjectGuid
		{ 
			get 
			{ 
				return _projectGuid; 
			} 
			set
			{
				_projectGuid = value;
			}
		}

        [XmlElement("ProjectId")]
		public string ProjectId
		{ 
			get 
			{ 
				return _projectId; 
			} 
			set
			{
				_projectId = value;
			}
		}

        [XmlElement("ProjectName")]
		public string ProjectName
		{ 
			get 
			{ 
				return _projectName; 
			} 
			set
			{
				_projectName = value;
			}
		}

        [XmlElement("BudgetEndDate")]
		public DateTime BudgetEndDate
		{ 
			get 
			{ 
				return _budgetEndDate; 
			} 
			set
			{
				_budgetEndDate = value;
			}
		}

        /// <summary>
        /// Returns the project name, or null if it has not been set.
        /// </summary>
        public override string ToString()
        {
            return _projectName;
        }
    }

    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007014")]
    public class ProjectEntityList : List<ProjectEntity>
    {
    }

    /// <summary>
    /// Like the other list types, this adds nothing to List&lt;ScanEntity&gt; beyond a
    /// serializable, COM-visible type.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00702C")]
    public class ScanEntityList : List<ScanEntity>
    {
    }

    /// <summary>
    /// A document subclass belonging to a class by ClassCode, carrying a retention period whose
    /// value decides IsPermanent.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007015")]
    [XmlType("SubclassEntity")]
    public class SubclassEntity
    {
		private int _classCode;
		private int _subclassCode;
		private string _subclassName;
		/// <summary>
		/// Held as a short, so the value must fit the range -32768 to 32767; negatives are kept in
		/// the field but never returned.
		/// </summary>
		private short _retentionPeriod;

        public SubclassEntity()
        {
        }

        [XmlElement("SubclassCode")]
		public int SubclassCode
		{ 
			get 
			{ 
				return _subclassCode; 
			} 
			set
			{
				_subclassCode = value;
			}
		}

        [XmlElement("SubclassName")]
		public string SubclassName
		{ 
			get 
			{ 
				return _subclassName; 
			} 
			set
			{
				_subclassName = value;
			}
		}

        [XmlElement("ClassCode")]
		public int ClassCode
		{ 
			get 
			{ 
				return _classCode; 
			} 
			set
			{
				_classCode = value;
			}
		}

        [XmlElement("RetentionPeriod")]
		public short RetentionPeriod
		{ 
			get 
			{
                // Clamps on read only: after setting -5 the field still holds -5 but the getter
                // returns 0, and XmlSerializer writes 0 because it reads through this getter.
                if (_retentionPeriod < 0) return 0;
				return _retentionPeriod; 
			} 
			set
			{
				_retentionPeriod = value;
			}
		}

        /// <summary>
        /// XmlIgnore keeps this derived value out of the XML; it is recomputed from RetentionPeriod
        /// whenever it is read.
        /// </summary>
        [XmlIgnore]
        public bool IsPermanent
        {
            // Goes through the clamped getter, so 0 and any negative value count as permanent,
            // while 7 gives false.
            get { return (RetentionPeriod == 0); }
        }

        public override string ToString()
        {
            return _subclassName;
        }
    }

    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007016")]
    public class SubclassEntityList : List<SubclassEntity>
    {
    }

    /// <summary>
    /// Pairs document metadata with a sync result message. Without XmlElement attributes, the XML
    /// names default to the property names.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007024")]
    [XmlType("SyncDocumentEntity")]
    public class SyncDocumentEntity
    {
		private MetadataEntity _metadata;
		private string _syncMessage;

        public SyncDocumentEntity()
        {
            // The message starts empty rather than null; Metadata stays null until assigned.
            _syncMessage = string.Empty;
        }

        public MetadataEntity Metadata
		{ 
			get 
			{ 
				return _metadata; 
			} 
			set
			{
				_metadata = value;
			}
		}

        public string SyncMessage
		{ 
			get 
			{ 
				return _syncMessage; 
			} 
			set
			{
				_syncMessage = value;
			}
		}
    }

    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007025")]
    public class SyncDocumentEntityList : List<SyncDocumentEntity>
    {
    }

    /// <summary>
    /// String keys gathered in one class so callers share the same spelling; it is sealed but not
    /// static, so it can still be instantiated.
    /// </summary>
    public sealed class Tags
    {
        public const string IsCompressed = "iscompressed";
        public const string ShouldCompress = "compress";
        public const string Metadata = "metadata";
        public const string DocumentMetadata = "documentmetadata";
        public const string DocumentAttachment = "sendasattachment";
        public const string KeepCheckedOut = "keepcheckedout";
        public const string Flags = "flags";
        public const string Doctype = "doctype";
        public const string ScanMetadata = "scanmetadata";
        public const string ServicesEntity = "servicesentity";
        public const string DocumentStatus = "documentstatus";
        public const string TOMailAddress = "tomailaddress";
        public const string CCMailAddress = "ccmailaddress";
        public const string DownloadDocument = "downloaddocument";
        public const string DocumentPath = "documentpath";
        /// <summary>
        /// Has the same value as Doctype, so a lookup by either name finds the same entry.
        /// </summary>
        public const string DocumentType = "doctype";
        public const string OverwriteScanDoc = "overwritescandoc";
        public const string IsDirectEdit = "directedit";
        public const string ReturnFile = "returnfile";
    }

    /// <summary>
    /// A tax document record tracked by name, routing status, timestamps, size and a retry flag.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007029")]
    [XmlType("TaxEntity")]
    public class TaxEntity
    {
		private Guid _documentGuid;
		private string _name;
		/// <summary>
		/// Starts at RoutingStatus.Undefined, value 0, until assigned.
		/// </summary>
		private RoutingStatus _status;
		private string _message;
		private DateTime _created;
		private DateTime _lastModified;
		private int _size;
		private bool _retry;

        public TaxEntity()
        {
            // Both constructors set Retry to true; without this, a bool field would start as
            // false.
            _retry = true;
        }


        /// <summary>
        /// Sets the name and keeps the same Retry default as the parameterless constructor.
        /// </summary>
        public TaxEntity(string taxDocumentName)
        {
            _retry = true;
            _name = taxDocumentName;
        }

        public Guid DocumentGuid
		{ 
			get 
			{ 
				return _documentGuid; 
			} 
			set
			{
				_documentGuid = value;
			}
		}

        public string Name
		{ 
			get 
			{ 
				return _name; 
			} 
			set
			{
				_name = value;
			}
		}

        public RoutingStatus Status
		{ 
			get 
			{ 
				return _status; 
			} 
			set
			{
				_status = value;
			}
		}

        public string Message
		{ 
			get 
			{ 
				return _message; 
			} 
			set
			{
				_message = value;
			}
		}

        public DateTime Created
		{ 
			get 
			{ 
				return _created; 
			} 
			set
			{
				_created = value;
			}
		}

        public DateTime LastModified
		{ 
			get 
			{ 
				return _lastModified; 
			} 
			set
			{
				_lastModified = value;
			}
		}

        public int Size
		{ 
			get 
			{ 
				return _size; 
			} 
			set
			{
				_size = value;
			}
		}

        public bool Retry
		{ 
			get 
			{ 
				return _retry; 
			} 
			set
			{
				_retry = value;
			}
		}
    }

    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00702A")]
    public class TaxEntityList : List<TaxEntity>
    {
    }

    /// <summary>
    /// A user with account, id and token, plus a default office and organization that only the
    /// two-argument constructor can supply.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00701C")]
    [XmlType("UserEntity")]
    public class UserEntity
    {
		private int _accountId;
		private string _userId;
		private string _token;
        private OfficeEntity _defaultOffice;
        private OrganizationEntity _defaultOrganization;

        public UserEntity()
        {
            // Explicit nulls, the same as the default field values.
            _defaultOffice = null;
            _defaultOrganization = null;
        }

        public UserEntity(OfficeEntity defaultOffice, OrganizationEntity defaultOrganization)
        {
            _defaultOffice = null;
            _defaultOrganization = null;
            _defaultOffice = defaultOffice;
            _defaultOrganization = defaultOrganization;
        }

        [XmlElement("AccountId")]
        public int AccountId
		{ 
			get 
			{ 
				return _accountId; 
			} 
			set
			{
				_accountId = value;
			}
		}

        [XmlElement("UserId")]
        public string UserId
		{ 
			get 
			{ 
				return _userId; 
			} 
			set
			{
				_userId = value;
			}
		}

        [XmlElement("Token")]
        public string Token
		{ 
			get 
			{ 
				return _token; 
			} 
			set
			{
				_token = value;
			}
		}

        /// <summary>
        /// Read-only and XmlIgnore: the value comes only from the constructor. XmlSerializer builds
        /// instances through the parameterless constructor, so a deserialized user always has null
        /// here, and the same holds for DefaultOrganization.
        /// </summary>
        [XmlIgnore]
        public OfficeEntity DefaultOffice
        {
            get
            {
                return _defaultOffice;
            }
        }

        [XmlIgnore]
        public OrganizationEntity DefaultOrganization
        {
            get
            {
                return _defaultOrganization;
            }
        }
    }

    /// <summary>
    /// Display, cache and delay preferences for one user, serialized under the UserPreferenceEntity
    /// type.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00701D")]
    [XmlType("UserPreferenceEntity")]
    public class UserPreferenceEntity
    {
		private string _userId;
		/// <summary>
		/// Held as an int rather than a bool, so any integer round-trips through XML unchanged.
		/// </summary>
		private int _displayAlphabetFolders;
		/// <summary>
		/// A long, so the cache size can exceed the int range.
		/// </summary>
		private long _cacheSize;
		private bool _displayTaxFolder;
		private bool _displayScanFolder;
		private bool _displayDownloadFolder;
		private short _scanFileFirstDelay;
		private short _scanFileSecondDelay;
		private short _taxFileFirstDelay;
		private short _taxFileSecondDelay;

        public UserPreferenceEntity()
        {
        }

        [XmlElement("UserId")]
        public string UserId
		{ 
			get 
			{ 
				return _userId; 
			} 
			set
			{
				_userId = value;
			}
		}

        [XmlElement("DisplayAlphabetFolders")]
        public int DisplayAlphabetFolders
		{ 
			get 
			{ 
				return _displayAlphabetFolders; 
			} 
			set
			{
				_displayAlphabetFolders = value;
			}
		}

        [XmlElement("CacheSize")]
        public long CacheSize
		{ 
			get 
			{ 
				return _cacheSize; 
			} 
			set
			{
				_cacheSize = value;
			}
		}

        [XmlElement("DisplayTaxFolder")]
        public bool DisplayTaxFolder
		{ 
			get 
			{ 
				return _displayTaxFolder; 
			} 
			set
			{
				_displayTaxFolder = value;
			}
		}

        [XmlElement("DisplayScanFolder")]
        public bool DisplayScanFolder
		{ 
			get 
			{ 
				return _displayScanFolder; 
			} 
			set
			{
				_displayScanFolder = value;
			}
		}

        [XmlElement("DisplayDownloadFolder")]
        public bool DisplayDownloadFolder
		{ 
			get 
			{ 
				return _displayDownloadFolder; 
			} 
			set
			{
				_displayDownloadFolder = value;
			}
		}

        [XmlElement("ScanFileFirstDelay")]
        public short ScanFileFirstDelay
		{ 
			get 
			{ 
				return _scanFileFirstDelay; 
			} 
			set
			{
				_scanFileFirstDelay = value;
			}
		}

        [XmlElement("ScanFileSecondDelay")]
        public short ScanFileSecondDelay
		{ 
			get 
			{ 
				return _scanFileSecondDelay; 
			} 
			set
			{
				_scanFileSecondDelay = value;
			}
		}

        [XmlElement("TaxFileFirstDelay")]
        public short TaxFileFirstDelay
		{ 
			get 
			{ 
				return _taxFileFirstDelay; 
			} 
			set
			{
				_taxFileFirstDelay = value;
			}
		}

        [XmlElement("TaxFileSecondDelay")]
        public short TaxFileSecondDelay
		{ 
			get 
			{ 
				return _taxFileSecondDelay; 
			} 
			set
			{
				_taxFileSecondDelay = value;
			}
		}
    }

    /// <summary>
    /// One year entry per account: YearId is an int key and Year is its text.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00701E")]
    [XmlType("YearEntity")]
    public class YearEntity
    {
		private int _accountId;
		private int _yearId;
		private string _year;

        public YearEntity()
        {
        }

        [XmlElement("AccountId")]
        public int AccountId
		{ 
			get 
			{ 
				return _accountId; 
			} 
			set
			{
				_accountId = value;
			}
		}

        [XmlElement("YearId")]
        public int YearId
		{ 
			get 
			{ 
				return _yearId; 
			} 
			set
			{
				_yearId = value;
			}
		}

        [XmlElement("Year")]
        public string Year
		{ 
			get 
			{ 
				return _year; 
			} 
			set
			{
				_year = value;
			}
		}

        /// <summary>
        /// Returns the Year text, which is null until set.
        /// </summary>
        public override string ToString()
        {
            return Year;
        }
    }

    [Serializable()]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00701F")]
    public class YearEntityList : List<YearEntity>
    {
    }

    /// <summary>
    /// The XmlEnum strings match the implicit values 0 to 3. Add, Update and Delete share values
    /// with New, Modified and Deleted, so they compare equal and ToString on such a value may
    /// return either name.
    /// </summary>
    [ComVisible(true)]
    public enum ClientState
    {
        [XmlEnum("0")]
        [Description("UnChanged")]
        UnChanged,
        [XmlEnum("1")]
        [Description("New")]
        New,
        [XmlEnum("2")]
        [Description("Modified")]
        Modified,
        [XmlEnum("3")]
        [Description("Deleted")]
        Deleted,
        // Names the client code uses for the same states.
        Add = New,
        Update = Modified,
        Delete = Deleted
    }

    /// <summary>
    /// XML uses the single letter from each XmlEnum, not the integer; the integers are set
    /// explicitly, so reordering members leaves stored numbers unchanged.
    /// </summary>
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007022")]
    public enum DocumentHistoryAuditTypes
    {
        [XmlEnum("I")]
        [Description("Document Checkd In")]
        CheckedIn = 65,
        [XmlEnum("H")]
        [Description("HyperLink Added")]
        HyperLinkAdded = 72,
        [XmlEnum("O")]
        [Description("Document CheckedOut")]
        CheckedOut = 79,
        [XmlEnum("N")]
        [Description("Document Cancel Checked Out")]
        CancelCheckedOut = 78,
        [XmlEnum("L")]
        [Description("Document Locked")]
        Locked = 76,
        [XmlEnum("U")]
        [Description("Document UnLocked")]
        UnLocked = 85,
        [XmlEnum("W")]
        [Description("Document Downloaded")]
        Download = 87,
        [XmlEnum("P")]
        [Description("Document Published")]
        Published = 80,
        [XmlEnum("M")]
        [Description("Document Property Changed")]
        PropertyChanged = 77,
        [XmlEnum("E")]
        [Description("Document Direct Edit")]
        DirectEdit = 69,
        [XmlEnum("D")]
        [Description("Document Deleted")]
        Deleted = 68,
        [XmlEnum("Y")]
        [Description("Document Recycled")]
        Recycled = 89,
        [XmlEnum("V")]
        [Description("Version Document Downloaded")]
        VersionDocumentDownloaded = 86,
        [XmlEnum("R")]
        [Description("Document Renamed")]
        Renamed = 82,
        [XmlEnum("T")]
        [Description("Document CheckdIn from portal")]
        CheckedInFromPortal = 84,
        [XmlEnum("F")]
        [Description("Portal Check In Document Approved")]
        PortalCheckInApproved = 70,
        [XmlEnum("G")]
        [Description("Portal Check In Document Rejected")]
        PortalCheckInRejected = 71
    }

    /// <summary>
    /// Only four distinct values exist: Search and Word both equal Server (1), Offline is 0 and
    /// ReadOnly is 2.
    /// </summary>
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007026")]
    public enum DocumentMode
    {
        [XmlEnum("0")]
        Local = 0,
        [XmlEnum("1")]
        Server = 1,
        [XmlEnum("2")]
        Protected = 2,
        [XmlEnum("3")]
        NonProtected = 3,
        // Names the client code uses for the same modes.
        Offline = Local,
        Online = Server,
        ReadOnly = Protected,
        // Name the search code gives a document found on the server.
        Search = Server,
        // Name the Outlook add-in gives search results.
        Word = Server
    }

    /// <summary>
    /// The XML form is a letter (A, S, H, T) while the integers run from 0 to 3; Line is the same
    /// value as TaxDocument.
    /// </summary>
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00701A")]
    public enum DocumentSource
    {
        [XmlEnum("A")]
        Normal = 0,
        [XmlEnum("S")]
        ScanDocument = 1,
        [XmlEnum("H")]
        HyperLink = 2,
        [XmlEnum("T")]
        TaxDocument = 3,
        // Name the routing code uses for the same source.
        Line = TaxDocument
    }

    /// <summary>
    /// Each named state is one bit, and each XmlEnum string is that bit's decimal value. With
    /// Flags, XmlSerializer writes a combination as a space-separated list, so New | CheckedOut (5)
    /// becomes "1 4". Many aliases share bits: CancelCheckIn and CancelCheckOut are both 8, and
    /// four names equal DirectEditing, so a state can only be tested by its bit, not told apart by
    /// name.
    /// </summary>
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00701B")]
    [Flags()]
    public enum DocumentState
    {
        [XmlEnum("0")]
        Unchanged = 0x00,
        [XmlEnum("1")]
        New= 0x01,
        [XmlEnum("2")]
        CheckedIn = 0x02,
        [XmlEnum("4")]
        CheckedOut = 0x04,
        [XmlEnum("8")]
        CancelCheckout = 0x08,
        [XmlEnum("16")]
        Deleted = 0x10,
        [XmlEnum("32")]
        Renamed = 0x20,
        [XmlEnum("64")]
        ClassChanged = 0x40,
        [XmlEnum("128")]
        SubclassChanged = 0x80,
        [XmlEnum("256")]
        YearChanged = 0x100,
        [XmlEnum("512")]
        ProjectChanged = 0x200,
        [XmlEnum("1024")]
        ExpirationDateChanged = 0x400,
        [XmlEnum("2048")]
        DirectoryChanged = 0x800,
        [XmlEnum("4096")]
        KeywordsChanged = 0x1000,
        [XmlEnum("8192")]
        DescriptionChanged = 0x2000,
        [XmlEnum("16384")]
        SaveLocalCopy = 0x4000,
        [XmlEnum("32768")]
        Published = 0x8000,
        [XmlEnum("65536")]
        Caseware = 0x10000,
        [XmlEnum("131072")]
        VersionDiffers = 0x20000,
        [XmlEnum("262144")]
        Downloaded = 0x40000,
        [XmlEnum("524288")]
        NoFile = 0x80000,
        [XmlEnum("1048576")]
        DirectEditing = 0x100000,
        [XmlEnum("2097152")]
        Cataloged = 0x200000,
        [XmlEnum("4194304")]
        Failed = 0x400000,
        [XmlEnum("8388608")]
        DownloadFailed = 0x800000,
        [XmlEnum("16777216")]
        UploadFailed = 0x1000000,
        [XmlEnum("33554432")]
        OutlookCheckin = 0x2000000,
        // Names the client and service code use for the same bits.
        Normal = Unchanged,
        Indexing = New,
        TextExtracting = CheckedIn,
        CheckedOutToPeer = CheckedOut,
        CancelCheckIn = CancelCheckout,
        CancelCheckOut = CancelCheckout,
        Purged = Deleted,
        SavePortal = SaveLocalCopy,
        Publish = Published,
        NextVersionAvailable = VersionDiffers,
        OldVersion = VersionDiffers,
        LocalFile = Downloaded,
        DownloadedAndNotCheckedOut = Downloaded,
        NotStored = NoFile,
        Notification = DirectEditing,
        OpenInDocExpIP = DirectEditing,
        CheckedoutDirectEdit = DirectEditing,
        IsDownloading = DirectEditing,
        // Names the Outlook add-in uses: a cabinet view entry, and publishing every version.
        CabinetView = Cataloged,
        /// <summary>
        /// A separate bit above OutlookCheckin rather than an alias; 0x4000000 equals 67108864,
        /// matching its XmlEnum string.
        /// </summary>
        [XmlEnum("67108864")]
        PublishAllVersion = 0x4000000,
        /// <summary>
        /// The mask covers bits 0x40 through 0x2000, which is 0x3FC0 (16320); Renamed (0x20) is
        /// outside it. (state &amp; PropertyChanged) != 0 tests for any property change, while
        /// equality with PropertyChanged requires all eight.
        /// </summary>
        PropertyChanged = ProjectChanged | DescriptionChanged | ExpirationDateChanged | SubclassChanged | ClassChanged | KeywordsChanged | DirectoryChanged | YearChanged
    }

    /// <summary>
    /// XML uses letters while the integers run from 0 to 8. CheckedIn and PortalCheckedIn carry the
    /// same Description text, so the description alone cannot tell them apart.
    /// </summary>
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007019")]
    public enum DocumentStatus
    {
        [XmlEnum("N")]
        [Description("New")]
        New        = 0,
        [XmlEnum("I")]
        [Description("Checked In")]
        CheckedIn  = 1,
        [XmlEnum("O")]
        [Description("Checked Out")]
        CheckedOut = 2,
        [XmlEnum("L")]
        [Description("Locked")]
        Locked     = 3,
        [XmlEnum("S")]
        [Description("Routing Slip")]
        RoutingSlip= 4,
        [XmlEnum("H")]
        [Description("Hyperlink")]
        HyperLink  = 5,
        [XmlEnum("D")]
        [Description("Deleted")]
        Deleted    = 6,
        [XmlEnum("T")]
        [Description("Checked In")]
        PortalCheckedIn = 7,
        [XmlEnum("Z")]
        [Description("Checked Out in Portal")]
        PortalCheckedOut = 8
    }

    /// <summary>
    /// Two values only; Default and ApplicationError are aliases of System and Application.
    /// </summary>
    public enum DocumentWebExceptionType
    {
        [XmlEnum("0")]
        System = 0,
        [XmlEnum("1")]
        Application = 1,
        // Names the service code uses for the same types.
        Default = System,
        ApplicationError = Application
    }

    /// <summary>
    /// Bit flags with descriptions; Error | Overwrite is 0x22 (34). UnSent, Failed and
    /// AwaitingOverwrite share values with New, Error and Overwrite.
    /// </summary>
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007027")]
    [Flags()]
    public enum RoutingStatus
    {
        [Description("Unknown")]
        [XmlEnum("0")]
        Undefined = 0x00,
        [Description("New")]
        [XmlEnum("1")]
        New = 0x01,
        [Description("Error")]
        [XmlEnum("2")]
        Error = 0x02,
        [Description("Renamed")]
        [XmlEnum("4")]
        Renamed = 0x04,
        [Description("Deleted")]
        [XmlEnum("8")]
        Deleted = 0x08,
        [Description("Uploaded")]
        [XmlEnum("16")]
        Uploaded = 0x10,
        [Description("Overwrite")]
        [XmlEnum("32")]
        Overwrite = 0x20,
        // Names the routing code uses for the same bits.
        UnSent = New,
        Failed = Error,
        AwaitingOverwrite = Overwrite
    }

    /// <summary>
    /// Reports the outcome of one document within a sync module: the module, the document name, a
    /// message and whether it succeeded.
    /// </summary>
    public delegate void SyncDocumentCallbackDelegate(SyncDocumentModule module, string documentName, string message, bool success);

    /// <summary>
    /// The aliases fold eleven names onto four values: Count, Progress and DocumentData are all 0.
    /// A switch cannot have case labels for two names with the same value, because C# rejects
    /// duplicate case constants.
    /// </summary>
    public enum SyncDocumentModule
    {
        [XmlEnum("0")]
        Count = 0,
        [XmlEnum("1")]
        AddDocument = 1,
        [XmlEnum("2")]
        CheckInDocument = 2,
        [XmlEnum("3")]
        CancelCheckout = 3,
        // Names the sync code uses for the same modules.
        Progress = Count,
        Add = AddDocument,
        Checkin = CheckInDocument,
        DocumentData = Count,
        DatabaseData = AddDocument,
        HDrive = CheckInDocument,
        ImageRoot = CancelCheckout
    }

    /// <summary>
    /// The XML form is the text "Offline" or "Online" rather than a number; Live and Ready both
    /// equal Online.
    /// </summary>
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007023")]
    [ComVisible(true)]
    public enum ConnectionStates
    {
        [XmlEnum("Offline")]
        Offline = 0,
        [XmlEnum("Online")]
        Online = 1,
        // Names the client and service code use for the same states.
        Disconnected = Offline,
        Live = Online,
        Ready = Online
    }

    /// <summary>
    /// Reports a sync step by module name with a single pass or fail status.
    /// </summary>
    public delegate void SyncXmlCallbackDelegate(string moduleName, bool status);
}
