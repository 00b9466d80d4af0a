using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// Entity class containing info about a cabinet.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007005")]
    [XmlType("CabinetsEntity")]
    public class CabinetsEntity {
        #region| Private Variables |
        private Int32 _accountId;
        private Int32 _cabinetCode;
        private String _cabinetName;
        /// <summary>
        /// Folders stays null until it is assigned. Because no constructor creates the list,
        /// callers must check for null before adding folders.
        /// </summary>
        private CabinetFoldersEntityList _folders;
        private String _organizationCode;
        /// <summary>
        /// The publish area is a single Char and defaults to the '\0' character when it is not set.
        /// </summary>
        private Char _publishArea;
        #endregion| Private Variables |

        #region| Public Constructors |
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CabinetsEntity() { } 
        #endregion| Public Constructors |

        #region| Public Properties |
        /// <summary>
        /// Gets or sets the account id.
        /// </summary>
        [XmlElement("AccountId")]
        public Int32 AccountId {
            get {
                return this._accountId;
            }
            set {
                this._accountId = value;
            }
        }

        /// <summary>
        /// Gets or sets the cabinet code.
        /// </summary>
        [XmlElement("CabinetCode")]
        public Int32 CabinetCode {
            get {
                return this._cabinetCode;
            }
            set {
                this._cabinetCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the cabinet name.
        /// </summary>
        [XmlElement("CabinetName")]
        public String CabinetName {
            get {
                return this._cabinetName;
            }
            set {
                this._cabinetName = value;
            }
        }

        /// <summary>
        /// Gets or sets the organization code.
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
        /// Gets or sets the publish area.
        /// </summary>
        [XmlElement("PublishArea")]
        public Char PublishArea {
            get {
                return this._publishArea;
            }
            set {
                this._publishArea = value;
            }
        }

        /// <summary>
        /// Gets or sets the folders.
        /// </summary>
        [XmlElement("Folders")]
        public CabinetFoldersEntityList Folders {
            get {
                return this._folders;
            }
            set {
                this._folders = value;
            }
        }
        #endregion| Public Properties |

        #region| Public Methods |
        /// <summary>
        /// Gets the cabinet name.
        /// </summary>
        /// <returns>The cabinet name.</returns>
        public override string ToString() {
            // This returns null when CabinetName has not been set.
            return this._cabinetName;
        } 
        #endregion| Public Methods |
    }

    /// <summary>
    /// A list of Cabinet Entities
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007006")]
    public class CabinetsEntityList : List<CabinetsEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CabinetsEntityList() : base() { }
    }
}
