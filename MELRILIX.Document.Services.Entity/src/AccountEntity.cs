using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// Entity info about an account.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007001")]
    [XmlType("AccountEntity")]
    public class AccountEntity {
#region| Private Variables |
        /// <summary>
        /// The account id defaults to 0 until it is set, so a 0 here can mean an account that was
        /// never loaded as well as a real id.
        /// </summary>
        private Int32 _accountId;
        /// <summary>
        /// The firm name stays null until it is set; ToString hands this field back as is.
        /// </summary>
        private String _firmName;
#endregion| Private Variables |

#region| Public Constructors |
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AccountEntity() : base() { }
#endregion| Public Constructors |

#region| Public Properties |
        /// <summary>
        /// Gets or sets the unique account id.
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
        /// Gets or sets the firm name.
        /// </summary>
        [XmlElement("FirmName")]
        public String FirmName {
            get {
                return this._firmName;
            }
            set {
                this._firmName = value;
            }
        }
#endregion| Public Properties |

#region| Public Methods |
        /// <summary>
        /// Writes out the account's firm name.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // This returns null for a new account, so list and combo box displays show a blank
            // entry until FirmName is set.
            return this._firmName;
        }
#endregion| Public Methods |
    }

    /// <summary>
    /// A list of Account Entities.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007002")]
    public class AccountEntityList : List<AccountEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AccountEntityList() : base() { }
    }
}
