namespace MELRILIX.Document.ClientLogic {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentSearch1))]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SearchResultEntity", Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/SearchDocu" +
        "ment")]
    public class SearchResultEntity1 {
        
        private int accountIDField;
        
        private string clientIDField;
        
        private string name1Field;
        
        private string documentIDField;
        
        private string documentNameField;
        
        private string binderIDField;
        
        private string binderNameField;
        
        private string uRLField;
        
        public int AccountID {
            get {
                return this.accountIDField;
            }
            set {
                this.accountIDField = value;
            }
        }
        
        public string ClientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        public string Name1 {
            get {
                return this.name1Field;
            }
            set {
                this.name1Field = value;
            }
        }
        
        public string DocumentID {
            get {
                return this.documentIDField;
            }
            set {
                this.documentIDField = value;
            }
        }
        
        public string DocumentName {
            get {
                return this.documentNameField;
            }
            set {
                this.documentNameField = value;
            }
        }
        
        public string BinderID {
            get {
                return this.binderIDField;
            }
            set {
                this.binderIDField = value;
            }
        }
        
        public string BinderName {
            get {
                return this.binderNameField;
            }
            set {
                this.binderNameField = value;
            }
        }
        
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
    }
}
