using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// An entity class containing info about a
    /// cabinet folder.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007003")]
    [XmlType("CabinetFoldersEntity")]
    public class CabinetFoldersEntity {
#region| Private Variables |
        /// <summary>
        /// A folder is identified by its cabinet code plus its folder code. This class has no
        /// constructor or checks, so both codes start at 0.
        /// </summary>
        private Int32 _cabinetCode;
        private Int32 _folderCode;
        /// <summary>
        /// The folder name stays null until it is set.
        /// </summary>
        private String _folderName;
#endregion| Private Variables |

#region| Public Properties |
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
        /// Gets or sets the folder code.
        /// </summary>
        [XmlElement("FolderCode")]
        public Int32 FolderCode {
            get {
                return this._folderCode;
            }
            set {
                this._folderCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the folder name.
        /// </summary>
        [XmlElement("FolderName")]
        public String FolderName {
            get {
                return this._folderName;
            }
            set {
                this._folderName = value;
            }
        }
#endregion| Public Properties |
    }

    /// <summary>
    /// A list of Cabinet Folder Entities.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007004")]
    public class CabinetFoldersEntityList : List<CabinetFoldersEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CabinetFoldersEntityList() : base() { }
    }
}
