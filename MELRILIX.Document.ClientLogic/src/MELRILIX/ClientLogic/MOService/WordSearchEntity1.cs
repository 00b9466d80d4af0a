namespace MELRILIX.Document.ClientLogic {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="WordSearchEntity", Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService")]
    public class WordSearchEntity1 {
        
        private string searchTextField;
        
        private System.DateTime modifiedDateField;
        
        private string fileSizeField;
        
        private WordSearchTypes1 searchTypeField;
        
        private string[] searchURLField;
        
        public string SearchText {
            get {
                return this.searchTextField;
            }
            set {
                this.searchTextField = value;
            }
        }
        
        public System.DateTime ModifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                this.modifiedDateField = value;
            }
        }
        
        public string FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        public WordSearchTypes1 SearchType {
            get {
                return this.searchTypeField;
            }
            set {
                this.searchTypeField = value;
            }
        }
        
        public string[] SearchURL {
            get {
                return this.searchURLField;
            }
            set {
                this.searchURLField = value;
            }
        }
    }
}
