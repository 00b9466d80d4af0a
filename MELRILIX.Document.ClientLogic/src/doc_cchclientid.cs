    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService")]
    public class doc_cchclientid {
        
        private int dc_accountidField;
        
        private string dc_clientguidField;
        
        private int dc_cchslnoField;
        
        private string dc_cchclientidField;
        
        private string dc_taxtypeField;
        
        private bool dc_defaultField;
        
        private RowState rowStateField;
        
        public int dc_accountid {
            get {
                return this.dc_accountidField;
            }
            set {
                this.dc_accountidField = value;
            }
        }

        public string dc_clientguid {
            get {
                return this.dc_clientguidField;
            }
            set {
                this.dc_clientguidField = value;
            }
        }

        public int dc_cchslno {
            get {
                return this.dc_cchslnoField;
            }
            set {
                this.dc_cchslnoField = value;
            }
        }

        public string dc_cchclientid {
            get {
                return this.dc_cchclientidField;
            }
            set {
                this.dc_cchclientidField = value;
            }
        }

        public string dc_taxtype {
            get {
                return this.dc_taxtypeField;
            }
            set {
                this.dc_taxtypeField = value;
            }
        }

        public bool dc_default {
            get {
                return this.dc_defaultField;
            }
            set {
                this.dc_defaultField = value;
            }
        }

        public RowState RowState {
            get {
                return this.rowStateField;
            }
            set {
                this.rowStateField = value;
            }
        }
    }
