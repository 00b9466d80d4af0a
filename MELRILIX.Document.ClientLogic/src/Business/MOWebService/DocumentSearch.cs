namespace MELRILIX.Document.ClientLogic {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService")]
    public class DocumentSearch : SearchResultEntity {
        
        private int do_OfficeIdField;
        
        private string dc_officenameField;
        
        private string do_organizationcodeField;
        
        private string st_organizationnameField;
        
        private string do_clientGUIDField;
        
        private string do_documentGUIDField;
        
        private string do_appidField;
        
        private string dt_appnameField;
        
        private string projectIDField;
        
        private int do_classCodeField;
        
        private string do_classField;
        
        private int do_subclassCodeField;
        
        private string do_subclassField;
        
        private string do_titleField;
        
        private string do_descriptionField;
        
        private string do_filenameField;
        
        private string do_sourcefilenameField;
        
        private string do_keywordField;
        
        private int do_filesizeField;
        
        private int do_versionField;
        
        private string do_yearField;
        
        private string do_routingslipidField;
        
        private string do_checkedoutfromField;
        
        private System.DateTime do_checkoutdateField;
        
        private int do_checkoutuserField;
        
        private string checkOutUserNameField;
        
        private System.DateTime do_expectreturnField;
        
        private short do_permtypeField;
        
        private System.DateTime do_expirydateField;
        
        private string do_sourceField;
        
        private string do_statusField;
        
        private short do_discussionField;
        
        private short do_discuss_attachField;
        
        private short do_pub_to_extranetField;
        
        private int do_cuserField;
        
        private string createdUserNameField;
        
        private System.DateTime do_createdField;
        
        private int do_muserField;
        
        private string modifiedUserNameField;
        
        private System.DateTime do_modifiedField;
        
        private string discussionImageField;
        
        private string portalImageField;
        
        private string checkoutImageField;
        
        private string appImageField;
        
        private string do_casewareField;
        
        private string do_staticpathField;
        
        private string noOfDaysField;
        
        private string pd_statusField;
        
        private System.DateTime do_checkindateField;
        
        private bool selectedField;
        
        private string templateColumnField;
        
        private string clientNameIDField;
        
        private byte do_fastatuscodeField;

        private string do_fastatusnameField;

        private string do_faassignedtoField;

        private string assignedUsersField;

        private string extendedImageField;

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
        public string do_clientGUID {
            get {
                return this.do_clientGUIDField;
            }
            set {
                this.do_clientGUIDField = value;
            }
        }
        public string do_documentGUID {
            get {
                return this.do_documentGUIDField;
            }
            set {
                this.do_documentGUIDField = value;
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
        
        public string do_filename {
            get {
                return this.do_filenameField;
            }
            set {
                this.do_filenameField = value;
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
        
        public string do_keyword {
            get {
                return this.do_keywordField;
            }
            set {
                this.do_keywordField = value;
            }
        }

        public int do_filesize {
            get {
                return this.do_filesizeField;
            }
            set {
                this.do_filesizeField = value;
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
        
        public string do_year {
            get {
                return this.do_yearField;
            }
            set {
                this.do_yearField = value;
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
        
        public string do_checkedoutfrom {
            get {
                return this.do_checkedoutfromField;
            }
            set {
                this.do_checkedoutfromField = value;
            }
        }
        
        public System.DateTime do_checkoutdate {
            get {
                return this.do_checkoutdateField;
            }
            set {
                this.do_checkoutdateField = value;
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

        public short do_permtype {
            get {
                return this.do_permtypeField;
            }
            set {
                this.do_permtypeField = value;
            }
        }
        
        public System.DateTime do_expirydate {
            get {
                return this.do_expirydateField;
            }
            set {
                this.do_expirydateField = value;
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
        
        public short do_discuss_attach {
            get {
                return this.do_discuss_attachField;
            }
            set {
                this.do_discuss_attachField = value;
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
        
        public System.DateTime do_created {
            get {
                return this.do_createdField;
            }
            set {
                this.do_createdField = value;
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
        
        public System.DateTime do_modified {
            get {
                return this.do_modifiedField;
            }
            set {
                this.do_modifiedField = value;
            }
        }

        public string DiscussionImage {
            get {
                return this.discussionImageField;
            }
            set {
                this.discussionImageField = value;
            }
        }

        public string PortalImage {
            get {
                return this.portalImageField;
            }
            set {
                this.portalImageField = value;
            }
        }

        public string CheckoutImage {
            get {
                return this.checkoutImageField;
            }
            set {
                this.checkoutImageField = value;
            }
        }
        
        public string AppImage {
            get {
                return this.appImageField;
            }
            set {
                this.appImageField = value;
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
        
        public string do_staticpath {
            get {
                return this.do_staticpathField;
            }
            set {
                this.do_staticpathField = value;
            }
        }
        
        public string NoOfDays {
            get {
                return this.noOfDaysField;
            }
            set {
                this.noOfDaysField = value;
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
        
        public System.DateTime do_checkindate {
            get {
                return this.do_checkindateField;
            }
            set {
                this.do_checkindateField = value;
            }
        }
        
        public bool Selected {
            get {
                return this.selectedField;
            }
            set {
                this.selectedField = value;
            }
        }
        
        public string TemplateColumn {
            get {
                return this.templateColumnField;
            }
            set {
                this.templateColumnField = value;
            }
        }

        public string ClientNameID {
            get {
                return this.clientNameIDField;
            }
            set {
                this.clientNameIDField = value;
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
        public string do_fastatusname
        {
            get
            {
                return this.do_fastatusnameField;
            }
            set
            {
                this.do_fastatusnameField = value;
            }
        }
        public string do_faassignedto
        {
            get
            {
                return this.do_faassignedtoField;
            }
            set
            {
                this.do_faassignedtoField = value;
            }
        }

        public string AssignedUsers
        {
            get
            {
                return this.assignedUsersField;
            }
            set
            {
                this.assignedUsersField = value;
            }
        }

        public string ExtendedImage
        {
            get
            {
                return this.extendedImageField;
            }
            set
            {
                this.extendedImageField = value;
            }
        }
    }
}
