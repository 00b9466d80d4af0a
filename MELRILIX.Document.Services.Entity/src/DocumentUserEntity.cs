using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace  MELRILIX.Document.Services.Entity {
    /// <summary>
    /// Entity class representing a document user.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00702D")]
    [XmlType("DocumentUserEntity")]
    public class DocumentUserEntity {
        #region| Private Variables |
        /// <summary>
        /// None of these properties carry an XmlElement attribute, so the XmlSerializer uses the
        /// property names as element names. Renaming a property therefore changes the XML that
        /// callers see.
        /// </summary>
        private String _userId;
        /// <summary>
        /// UserKey is an Int32 key held alongside the string UserId. Both are stored as given, and
        /// neither is checked against the other here.
        /// </summary>
        private Int32 _userKey;
        private String _firstName;
        private String _lastName;
        /// <summary>
        /// The office id uses the same Int32 type as DocumentEntity.OfficeId and
        /// ClientGroupEntity.OfficeId.
        /// </summary>
        private Int32 _officeId;
        private String _officeName;
        #endregion| Private Variables |

        #region| Public Constructors |
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentUserEntity() { } 
        #endregion| Public Constructors |

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public String UserId {
            get {
                return this._userId;
            }
            set {
                this._userId = value;
            }
        }

        /// <summary>
        /// Gets or sets the user key.
        /// </summary>
        public Int32 UserKey {
            get {
                return this._userKey;
            }
            set {
                this._userKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public String FirstName {
            get {
                return this._firstName;
            }
            set {
                this._firstName = value;
            }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public String LastName {
            get {
                return this._lastName;
            }
            set {
                this._lastName = value;
            }
        }

        /// <summary>
        /// Gets or sets the office id.
        /// </summary>
        public Int32 OfficeId {
            get {
                return this._officeId;
            }
            set {
                this._officeId = value;
            }
        }

        /// <summary>
        /// Gets or sets the office name.
        /// </summary>
        public String OfficeName {
            get {
                return this._officeName;
            }
            set {
                this._officeName = value;
            }
        }
    }
}
