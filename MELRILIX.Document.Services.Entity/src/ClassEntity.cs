using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Document.Services.Entity {
    /// <summary>
    /// This class holds a document class with its retention period and subclasses. Its XML name is
    /// fixed by XmlType, so renaming the class leaves the element name unchanged.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007007")]
    [XmlType("ClassEntity")]
    public class ClassEntity {
#region| Private Variables |
        private Int32 _accountId;
        private String _organizationCode;
        private Int32 _classCode;
        private String _className;
        /// <summary>
        /// The raw stored value may be negative. Only the getter below clamps it, so XML output
        /// never shows a value below 0.
        /// </summary>
        private Int16 _retentionPeriod;
        private SubclassEntityList _subclasses;
#endregion| Private Variables |

#region| Public Constructors|
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClassEntity() { } 
#endregion| Public Constructors|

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
        /// Gets or sets the class code.
        /// </summary>
        [XmlElement("ClassCode")]
        public Int32 ClassCode {
            get {
                return this._classCode;
            }
            set {
                this._classCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the class name.
        /// </summary>
        [XmlElement("ClassName")]
        public String ClassName {
            get {
                return this._className;
            }
            set {
                this._className = value;
            }
        }

        /// <summary>
        /// Gets or sets the class' retention period.
        /// </summary>
        [XmlElement("RetentionPeriod")]
        public Int16 RetentionPeriod {
            get {
                // Negative values read back as 0; for example, -5 returns 0. This keeps
                // IsPermanent true for any value that is not positive.
                if (this._retentionPeriod < 0)
                    return 0;
                else
                    return this._retentionPeriod;
            }
            set {
                // This stores the value unclamped, so a negative value set here reads back as 0.
                this._retentionPeriod = value;
            }
        }

        /// <summary>
        /// Gets or sets subclasses.
        /// </summary>
        [XmlElement("Subclasses")]
        public SubclassEntityList Subclasses {
            // This is null until it is assigned, because the constructor does not create the list.
            get {
                return this._subclasses;
            }
            set {
                this._subclasses = value;
            }
        }

        /// <summary>
        /// A flag saying whether the class
        /// is permanent or not. Also, an ignored
        /// property.
        /// </summary>
        [XmlIgnore]
        public bool IsPermanent {
            // This is evaluated through RetentionPeriod, which clamps negative values to 0, so a
            // stored period of 0 or below counts as permanent. For example, -1 gives a
            // RetentionPeriod of 0 and IsPermanent is true. Because of XmlIgnore it is always
            // recomputed and never read from XML.
            get {
                return this.RetentionPeriod <= 0;
            }
        }
#endregion| Public Properties |

#region| Public Methods |
        /// <summary>
        /// Gets the class name.
        /// </summary>
        /// <returns>The class name.</returns>
        public override string ToString() {
            return this._className;
        } 
#endregion| Public Methods |
    }

    /// <summary>
    /// A List of Class Entities.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007008")]
    public class ClassEntityList : List<ClassEntity> {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClassEntityList() : base() { }
    }
}
