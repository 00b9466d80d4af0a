using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// An entity class containing info about a client.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007009")]
    [XmlType("ClientEntity")]
    public class ClientEntity {
#region| Private Variables |
        private String _organizationCode;
        private String _clientId;
        private Guid _clientGuid;
        private String _clientName;
        /// <summary>
        /// The templates are held as one string, not a list. This class does not parse or check its
        /// format.
        /// </summary>
        private String _clientTemplates;
        private Boolean _hasPortal;
        private Boolean _isActive;
        private ClientState _state;
#endregion| Private Variables |

#region| Public Constructors |
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClientEntity() : base() {
            // New clients start as active. When the XML omits IsActive, deserialization keeps true
            // rather than the Boolean default of false.
            this._isActive = true;
            // The state starts as UnChanged, so a freshly built or deserialized client counts as
            // unchanged until State is set.
            this._state = ClientState.UnChanged;
        } 
#endregion| Public Constructors |

#region| Public Properties |
        /// <summary>
        /// Gets or sets the client id.
        /// </summary>
        [XmlElement("ClientId")]
        public String ClientId {
            get {
                return this._clientId;
            }
            set {
                this._clientId = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating 
        /// whether the client has access to the
        /// portal or not.
        /// </summary>
        [XmlElement("HasPortal")]
        public Boolean HasPortal {
            get {
                return this._hasPortal;
            }
            set {
                this._hasPortal = value;
            }
        }

        /// <summary>
        /// Gets or sets the member's organization code.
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
        /// Gets or sets the client name.
        /// </summary>
        [XmlElement("ClientName")]
        public String ClientName {
            get {
                return this._clientName;
            }
            set {
                this._clientName = value;
            }
        }

        /// <summary>
        /// Gets or set the list of associated
        /// document templates.
        /// </summary>
        [XmlElement("ClientTemplates")]
        public String ClientTemplates {
            get {
                return this._clientTemplates;
            }
            set {
                this._clientTemplates = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating
        /// whether the client is active or not.
        /// </summary>
        [XmlElement("IsActive")]
        public Boolean IsActive {
            get {
                return this._isActive;
            }
            set {
                this._isActive = value;
            }
        }

        /// <summary>
        /// Gets or sets the entity state.
        /// </summary>
        [XmlElement("State")]
        public ClientState State {
            get {
                return this._state;
            }
            set {
                this._state = value;
            }
        }
#endregion| Public Properties |

#region| Public Methods |
        /// <summary>
        /// Gets the client's name.
        /// </summary>
        /// <returns>The client's name.</returns>
        public override string ToString() {
            // This returns null when ClientName has not been set.
            return this._clientName;
        }
#endregion| Public Methods |
    }

    /// <summary>
    /// A list of Client Entities.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D00700A")]
    public class ClientEntityList : List<ClientEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClientEntityList() : base() {
        }
    }
}
