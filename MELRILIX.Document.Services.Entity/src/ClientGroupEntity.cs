using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// An entity class containing info
    /// about a client group.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00700B")]
    [XmlType("ClientGroupEntity")]
    public class ClientGroupEntity {
        #region| Private Variables |
        private Int32 _officeId;
        private String _organizationCode;
        /// <summary>
        /// This Guid is Guid.Empty until it is set, since the constructor leaves every field at its
        /// default.
        /// </summary>
        private Guid _clientGroupGuid;
        private String _clientGroupName; 
        #endregion| Private Variables |

        #region| Public Constructors |
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClientGroupEntity() : base() { } 
        #endregion| Public Constructors |

        #region| Public Properties |
        /// <summary>
        /// Gets or sets the client group's
        /// office id.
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
        /// Gets or sets the client group's
        /// organization code.
        /// </summary>
        [XmlElement("OrganizationCode")]
        public String OrganizationCode {
            get {
                return this._organizationCode;
            }
            set {
                this._organizationCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the client group's
        /// guid.
        /// </summary>
        [XmlElement("ClientGroupGuid")]
        public Guid ClientGroupGuid {
            get {
                return this._clientGroupGuid;
            }
            set {
                this._clientGroupGuid = value;
            }
        }

        /// <summary>
        /// Gets or sets the client group's
        /// name.
        /// </summary>
        [XmlElement("ClientGroupName")]
        public String ClientGroupName {
            get {
                return this._clientGroupName;
            }
            set {
                this._clientGroupName = value;
            }
        }
        #endregion| Public Properties |

        #region| Public Methods |
        /// <summary>
        /// Gets the client group's name.
        /// </summary>
        /// <returns>The client group's name.</returns>
        public override string ToString() {
            // This returns null when ClientGroupName has not been set.
            return this._clientGroupName;
        } 
        #endregion| Public Methods |
    }

    /// <summary>
    /// A list of Client Group Entities.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00700C")]
    public class ClientGroupEntityList : List<ClientGroupEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClientGroupEntityList() : base() { }
    }
}
