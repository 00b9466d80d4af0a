using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// An entity class containing info about a document.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00700D")]
    [XmlType("DocumentEntity")]
    public class DocumentEntity {
        #region| Private Variables |
        /// <summary>
        /// Guid fields default to Guid.Empty and DateTime fields default to DateTime.MinValue, so
        /// unset values still serialize as real-looking data.
        /// </summary>
        private Guid _documentGuid;
        private Guid _clientGuid;
        private String _fileName;
        private Int32 _officeId;
        private String _displayName;
        private DocumentState _state;
        private DocumentStatus _status;
        private Int16 _version;
        private DateTime _lastModified;
        private DateTime _lastDownloaded;
        private Boolean _isPublished;
        /// <summary>
        /// Size is an Int32, so it holds at most 2147483647 and cannot represent a value of 2 GiB
        /// or more.
        /// </summary>
        private Int32 _size;
        private String _createdUser;
        private String _modifiedUser;
        private String _checkedOutUser;
        private DocumentMode _documentMode;
        private Boolean _isCaseware;
        private Guid _projectGuid;
        private string _documentPath;
        /// <summary>
        /// This field has no access modifier, which makes it private by C# default, the same as the
        /// other fields.
        /// </summary>
        int _documentId;
        #endregion | Private Variables | 

        #region | Public Constructors |
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentEntity() { }
        #endregion | Public Constructors |

        /// <summary>
        /// Gets or sets documents guid.
        /// </summary>
        [XmlElement("DocumentGuid")]
        public Guid DocumentGuid {
            get {
                return this._documentGuid;
            }
            set {
                this._documentGuid = value;
            }
        }

        /// <summary>
        /// Gets or sets the client guid.
        /// </summary>
        [XmlElement("ClientGuid")]
        public Guid ClientGuid {
            get {
                return this._clientGuid;
            }
            set {
                this._clientGuid = value;
            }
        }

        /// <summary>
        /// Gets or sets the document's office id.
        /// </summary>
        [XmlElement("OfficeId")]
        public Int32 OfficeId {
            get {
                return this._officeId;
            }
            set {
                this._officeId = value;
            }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        [XmlElement("FileName")]
        public String FileName {
            get {
                return this._fileName;
            }
            set {
                this._fileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        [XmlElement("DisplayName")]
        public String DisplayName {
            get {
                return this._displayName;
            }
            set {
                this._displayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the document state.
        /// </summary>
        [XmlElement("State")]
        public DocumentState State {
            get {
                return this._state;
            }
            set {
                this._state = value;
            }
        }

        /// <summary>
        /// Gets or sets the document status.
        /// </summary>
        [XmlElement("Status")]
        public DocumentStatus Status {
            get {
                return this._status;
            }
            set {
                this._status = value;
            }
        }

        /// <summary>
        /// Gets or sets the document version.
        /// </summary>
        [XmlElement("Version")]
        public Int16 Version {
            get {
                return this._version;
            }
            set {
                this._version = value;
            }
        }

        /// <summary>
        /// Gets or sets last modified date.
        /// </summary>
        [XmlElement("LastModified")]
        public DateTime LastModified {
            get {
                return this._lastModified;
            }
            set {
                this._lastModified = value;
            }
        }

        /// <summary>
        /// Gets or sets the date last downloaded.
        /// </summary>
        [XmlElement("LastDownloaded")]
        public DateTime LastDownloaded {
            get {
                return this._lastDownloaded;
            }
            set {
                this._lastDownloaded = value;
            }
        }

        /// <summary>
        /// An xml ignored property feteches the user
        /// which modified the centain document.
        /// </summary>
        [XmlIgnore]
        public string DocumentUser {
            get {
                // The user chosen depends on Status. Checked-out states report whoever holds the
                // checkout. Checked-in and locked states report the last modifier, falling back to
                // the creator. Every other status reports the creator. Adding a new DocumentStatus
                // member sends it to the default branch unless a case is added for it.
                switch (this.Status) {
                    case DocumentStatus.CheckedOut:
                    case DocumentStatus.PortalCheckedOut:
                        return CheckedOutUser;
                    case DocumentStatus.CheckedIn:
                    case DocumentStatus.Locked:
                    case DocumentStatus.PortalCheckedIn:
                        // An empty ModifiedUser counts the same as null here, so a document that
                        // was never modified reports its CreatedUser.
                        return (string.IsNullOrEmpty(ModifiedUser) ? CreatedUser : ModifiedUser);
                    default:
                        return CreatedUser;
                }
            }
        }

        /// <summary>
        /// Gets or sets the checked out user.
        /// </summary>
        [XmlElement("CheckedOutUser")]
        public string CheckedOutUser {
            get {
                return this._checkedOutUser;
            }
            set {
                this._checkedOutUser = value;
            }
        }

        /// <summary>
        /// Gets or sets the modified user.
        /// </summary>
        [XmlElement("ModifiedUser")]
        public string ModifiedUser {
            get {
                return this._modifiedUser;
            }
            set {
                this._modifiedUser = value;
            }
        }

        /// <summary>
        /// Gets or sets the created user.
        /// </summary>
        [XmlElement("CreatedUser")]
        public string CreatedUser {
            get {
                return this._createdUser;
            }
            set {
                this._createdUser = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether 
        /// the document is published or not.
        /// </summary>
        [XmlElement("IsPublished")]
        public bool IsPublished {
            get {
                return this._isPublished;
            }
            set {
                this._isPublished = value;
            }
        }

        /// <summary>
        /// Gets or sets the document size.
        /// </summary>
        [XmlElement("Size")]
        public Int32 Size {
            get {
                return this._size;
            }
            set {
                this._size = value;
            }
        }

        /// <summary>
        /// This property and the three that follow have no XmlElement attribute, so they serialize
        /// under their own property names.
        /// </summary>
        public DocumentMode DocumentMode {
            get {
                return this._documentMode;
            }
            set {
                this._documentMode = value;
            }
        }

        public Boolean IsCaseware {
            get {
                return this._isCaseware;
            }
            set {
                this._isCaseware = value;
            }
        }


        public Guid ProjectGuid {
            get {
                return this._projectGuid;
            }
            set {
                this._projectGuid = value;
            }
        }

        public string DocumentPath {
            get {
                return this._documentPath;
            }
            set {
                this._documentPath = value;
            }
        }
        /// <summary>
        /// DocumentId is an Int32 key serialized next to the Guid DocumentGuid. Nothing in this
        /// class ties the two together.
        /// </summary>
        [XmlElement("DocumentId")]
        public int DocumentId {
            get {
                return this._documentId;
            }
            set {
                this._documentId = value;
            }
        }

        /// <summary>
        /// Gets the document's display name.
        /// </summary>
        /// <returns>The document's display name.</returns>
        public override string ToString() {
            // This returns null when DisplayName has not been set.
            return this._displayName;
        }
    }

    /// <summary>
    /// A list of Document Entities.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00700E")]
    public class DocumentEntityList : List<DocumentEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentEntityList() : base() { }
    }
}
