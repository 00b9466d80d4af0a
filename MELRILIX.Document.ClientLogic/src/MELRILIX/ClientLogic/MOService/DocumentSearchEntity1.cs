namespace MELRILIX.Document.ClientLogic {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DocumentSearchEntity", Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService")]
    public class DocumentSearchEntity1 {
        
        private WordSearchEntity1 wordSearchDataField;
        
        private int accountIDField;
        
        private int do_OfficeIdField;
        
        private string dc_officenameField;
        
        private string do_organizationcodeField;
        
        private string st_organizationnameField;
        
        private string documentGUIDField;
        
        private string do_appidField;
        
        private string dt_appnameField;
        
        private string projectIDField;
        
        private int do_classCodeField;
        
        private string do_classField;
        
        private int do_subclassCodeField;
        
        private string do_subclassField;
        
        private string do_titleField;
        
        private string do_descriptionField;
        
        private string do_sourcefilenameField;
        
        private string do_filenameField;
        
        private string do_keywordField;
        
        private int do_versionField;
        
        private System.DateTime do_expirydate1Field;
        
        private System.DateTime do_expirydate2Field;
        
        private short do_permtypeField;
        
        private string do_yearField;
        
        private int do_checkoutuserField;
        
        private string checkOutUserNameField;
        
        private System.DateTime do_expectreturnField;
        
        private string pd_statusField;
        
        private string do_statusField;
        
        private short do_discussionField;
        
        private string do_routingslipidField;
        
        private System.DateTime do_createdFromField;
        
        private System.DateTime do_createdToField;
        
        private System.DateTime do_checkoutdateFromField;
        
        private System.DateTime do_checkoutdateToField;
        
        private short do_checkedoutfromField;
        
        private System.DateTime do_checkoutdate1Field;
        
        private string do_sourceField;
        
        private short do_discuss_attachField;
        
        private System.DateTime do_modifiedFromField;
        
        private System.DateTime do_modifiedToField;
        
        private int do_filesizeFromField;
        
        private int do_filesizeToField;
        
        private short do_pub_to_extranetField;
        
        private int do_cuserField;
        
        private string createdUserNameField;
        
        private int do_muserField;
        
        private string modifiedUserNameField;
        
        private System.DateTime do_checkindateField;
        
        private string do_casewareField;
        
        private byte do_fastatuscodeField;
        
        private string assignedUsersField;
        
        private string quickSearchColumnNameField;
        
        public WordSearchEntity1 WordSearchData {
            get {
                return this.wordSearchDataField;
            }
            set {
                this.wordSearchDataField = value;
            }
        }
        
        public int AccountID {
            get {
                return this.accountIDField;
            }
            set {
                this.accountIDField = value;
            }
        }
        
        public int do_OfficeId {
            get {
                return this.do_OfficeIdField;
            }
            set {
                this.do_OfficeIdField = value;
            }
        }
        
        public string dc_officename {
            get {
                return this.dc_officenameField;
            }
            set {
                this.dc_officenameField = value;
            }
        }
        
        public string do_organizationcode {
            get {
                return this.do_organizationcodeField;
            }
            set {
                this.do_organizationcodeField = value;
            }
        }
        
        public string st_organizationname {
            get {
                return this.st_organizationnameField;
            }
            set {
                this.st_organizationnameField = value;
            }
        }
        
        public string DocumentGUID {
            get {
                return this.documentGUIDField;
            }
            set {
                this.documentGUIDField = value;
            }
        }
        
        public string do_appid {
            get {
                return this.do_appidField;
            }
            set {
                this.do_appidField = value;
            }
        }
        
        public string dt_appname {
            get {
                return this.dt_appnameField;
            }
            set {
                this.dt_appnameField = value;
            }
        }
        
        public string ProjectID {
            get {
                return this.projectIDField;
            }
            set {
                this.projectIDField = value;
            }
        }
        
        public int do_classCode {
            get {
                return this.do_classCodeField;
            }
            set {
                this.do_classCodeField = value;
            }
        }
        
        public string do_class {
            get {
                return this.do_classField;
            }
            set {
                this.do_classField = value;
            }
        }
        
        public int do_subclassCode {
            get {
                return this.do_subclassCodeField;
            }
            set {
                this.do_subclassCodeField = value;
            }
        }
        
        public string do_subclass {
            get {
                return this.do_subclassField;
            }
            set {
                this.do_subclassField = value;
            }
        }
        
        public string do_title {
            get {
                return this.do_titleField;
            }
            set {
                this.do_titleField = value;
            }
        }
        
        public string do_description {
            get {
                return this.do_descriptionField;
            }
            set {
                this.do_descriptionField = value;
            }
        }
        
        public string do_sourcefilename {
            get {
                return this.do_sourcefilenameField;
            }
            set {
                this.do_sourcefilenameField = value;
            }
        }
        
        public string do_filename {
            get {
                return this.do_filenameField;
            }
            set {
                this.do_filenameField = value;
            }
        }
        
        public string do_keyword {
            get {
                return this.do_keywordField;
            }
            set {
                this.do_keywordField = value;
            }
        }
        
        public int do_version {
            get {
                return this.do_versionField;
            }
            set {
                this.do_versionField = value;
            }
        }
        
        public System.DateTime do_expirydate1 {
            get {
                return this.do_expirydate1Field;
            }
            set {
                this.do_expirydate1Field = value;
            }
        }
        
        public System.DateTime do_expirydate2 {
            get {
                return this.do_expirydate2Field;
            }
            set {
                this.do_expirydate2Field = value;
            }
        }
        
        public short do_permtype {
            get {
                return this.do_permtypeField;
            }
            set {
                this.do_permtypeField = value;
            }
        }
        
        public string do_year {
            get {
                return this.do_yearField;
            }
            set {
                this.do_yearField = value;
            }
        }
        
        public int do_checkoutuser {
            get {
                return this.do_checkoutuserField;
            }
            set {
                this.do_checkoutuserField = value;
            }
        }
        
        public string CheckOutUserName {
            get {
                return this.checkOutUserNameField;
            }
            set {
                this.checkOutUserNameField = value;
            }
        }
        
        public System.DateTime do_expectreturn {
            get {
                return this.do_expectreturnField;
            }
            set {
                this.do_expectreturnField = value;
            }
        }
        
        public string pd_status {
            get {
                return this.pd_statusField;
            }
            set {
                this.pd_statusField = value;
            }
        }
        
        public string do_status {
            get {
                return this.do_statusField;
            }
            set {
                this.do_statusField = value;
            }
        }
        
        public short do_discussion {
            get {
                return this.do_discussionField;
            }
            set {
                this.do_discussionField = value;
            }
        }
        
        public string do_routingslipid {
            get {
                return this.do_routingslipidField;
            }
            set {
                this.do_routingslipidField = value;
            }
        }
        
        public System.DateTime do_createdFrom {
            get {
                return this.do_createdFromField;
            }
            set {
                this.do_createdFromField = value;
            }
        }
        
        public System.DateTime do_createdTo {
            get {
                return this.do_createdToField;
            }
            set {
                this.do_createdToField = value;
            }
        }
        
        public System.DateTime do_checkoutdateFrom {
            get {
                return this.do_checkoutdateFromField;
            }
            set {
                this.do_checkoutdateFromField = value;
            }
        }
        
        public System.DateTime do_checkoutdateTo {
            get {
                return this.do_checkoutdateToField;
            }
            set {
                this.do_checkoutdateToField = value;
            }
        }
        
        public short do_checkedoutfrom {
            get {
                return this.do_checkedoutfromField;
            }
            set {
                this.do_checkedoutfromField = value;
            }
        }
        
        public System.DateTime do_checkoutdate1 {
            get {
                return this.do_checkoutdate1Field;
            }
            set {
                this.do_checkoutdate1Field = value;
            }
        }
        
        public string do_source {
            get {
                return this.do_sourceField;
            }
            set {
                this.do_sourceField = value;
            }
        }
        
        public short do_discuss_attach {
            get {
                return this.do_discuss_attachField;
            }
            set {
                this.do_discuss_attachField = value;
            }
        }
        
        public System.DateTime do_modifiedFrom {
            get {
                return this.do_modifiedFromField;
            }
            set {
                this.do_modifiedFromField = value;
            }
        }
        
        public System.DateTime do_modifiedTo {
            get {
                return this.do_modifiedToField;
            }
            set {
                this.do_modifiedToField = value;
            }
        }
        
        public int do_filesizeFrom {
            get {
                return this.do_filesizeFromField;
            }
            set {
                this.do_filesizeFromField = value;
            }
        }
        
        public int do_filesizeTo {
            get {
                return this.do_filesizeToField;
            }
            set {
                this.do_filesizeToField = value;
            }
        }
        
        public short do_pub_to_extranet {
            get {
                return this.do_pub_to_extranetField;
            }
            set {
                this.do_pub_to_extranetField = value;
            }
        }
        
        public int do_cuser {
            get {
                return this.do_cuserField;
            }
            set {
                this.do_cuserField = value;
            }
        }
        
        public string CreatedUserName {
            get {
                return this.createdUserNameField;
            }
            set {
                this.createdUserNameField = value;
            }
        }
        
        public int do_muser {
            get {
                return this.do_muserField;
            }
            set {
                this.do_muserField = value;
            }
        }
        
        public string ModifiedUserName {
            get {
                return this.modifiedUserNameField;
            }
            set {
                this.modifiedUserNameField = value;
            }
        }
        
        public System.DateTime do_checkindate {
            get {
                return this.do_checkindateField;
            }
            set {
                this.do_checkindateField = value;
            }
        }
        
        public string do_caseware {
            get {
                return this.do_casewareField;
            }
            set {
                this.do_casewareField = value;
            }
        }
        
        public byte do_fastatuscode {
            get {
                return this.do_fastatuscodeField;
            }
            set {
                this.do_fastatuscodeField = value;
            }
        }
        
        public string AssignedUsers {
            get {
                return this.assignedUsersField;
            }
            set {
                this.assignedUsersField = value;
            }
        }
        
        public string QuickSearchColumnName {
            get {
                return this.quickSearchColumnNameField;
            }
            set {
                this.quickSearchColumnNameField = value;
            }
        }
    }
}
