using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// An entity class containing info about a document history record.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007020")]
    [XmlType("DocumentHistoryEntity")]
    public class DocumentHistoryEntity {
        #region| Private Variables |
        /// <summary>
        /// These are the fields behind a single audit row. Value-type fields default to their zero
        /// values: Guid.Empty, version 0 and DateTime.MinValue.
        /// </summary>
        private String _auditComments;
        private DateTime _auditDate;
        private Int32 _auditId;
        /// <summary>
        /// The audit type defaults to the enum's zero value, so a record whose type is never set
        /// carries that member into ToString.
        /// </summary>
        private DocumentHistoryAuditTypes _auditType;
        private Guid _documentGuid;
        private String _documentUserId;
        /// <summary>
        /// The version is an Int16, so values must fit between -32768 and 32767. It has the same
        /// width as DocumentEntity.Version.
        /// </summary>
        private Int16 _documentVersion;
        private String _organizationCode;
        #endregion| Private Variables |

        #region| Public Constructors |
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentHistoryEntity() { }
        #endregion| Public Constructors |

        #region| Public Properties |
        /// <summary>
        /// Gets or sets the audit comments.
        /// </summary>
        [XmlElement("AuditComments")]
        public String AuditComments {
            get {
                return this._auditComments;
            }
            set {
                this._auditComments = value;
            }
        }

        /// <summary>
        /// Gets or sets the audit date.
        /// </summary>
        [XmlElement("AuditDate")]
        public DateTime AuditDate {
            get {
                return this._auditDate;
            }
            set {
                this._auditDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the audit id.
        /// </summary>
        [XmlElement("AuditId")]
        public Int32 AuditId {
            get {
                return this._auditId;
            }
            set {
                this._auditId = value;
            }
        }

        /// <summary>
        /// Gets or sets the audit type.
        /// </summary>
        [XmlElement("AuditType")]
        public DocumentHistoryAuditTypes AuditType {
            get {
                return this._auditType;
            }
            set {
                this._auditType = value;
            }
        }

        /// <summary>
        /// Gets or sets the document guid.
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
        /// Gets or sets the document user id.
        /// </summary>
        [XmlElement("DocumentUserId")]
        public string DocumentUserId {
            get {
                return this._documentUserId;
            }
            set {
                this._documentUserId = value;
            }
        }

        /// <summary>
        /// Gets or sets the document version.
        /// </summary>
        [XmlElement("DocumentVersion")]
        public Int16 DocumentVersion {
            get {
                return this._documentVersion;
            }
            set {
                this._documentVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the organization code.
        /// </summary>
        [XmlElement("OrganizationCode")]
        public string OrganizationCode {
            get {
                return this._organizationCode;
            }
            set {
                this._organizationCode = value;
            }
        }
        #endregion| Public Properties |

        #region| Public Methods |
        /// <summary>
        /// Gets the <see cref="DocumentHistoryAuditTypes"/> description.
        /// </summary>
        /// <returns><see cref="DocumentHistoryAuditTypes"/> description.</returns>
        public override string ToString() {
            // This looks up the enum field named by the current value and reads its Description
            // attribute. If that member has no Description attribute, the cast yields null and
            // reading Description throws NullReferenceException. A value outside the enum makes
            // GetField return null, and then GetCustomAttribute throws.
            return ((DescriptionAttribute)Attribute.GetCustomAttribute(this._auditType.GetType().GetField(this._auditType.ToString()), typeof(DescriptionAttribute))).Description;
        } 
        #endregion| Public Methods |
    }

    /// <summary>
    /// A list of Document History Entities.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007021")]
    public class DocumentHistoryEntityList : List<DocumentHistoryEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentHistoryEntityList() : base() { }
    }
}
