    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using MELRILIX.Document.ClientLogic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DocumentSearch", Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/" +
        "SearchDocument")]
    public class DocumentSearch1 : SearchResultEntity1 {
        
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
        
        public string do_fastatusname {
            get {
                return this.do_fastatusnameField;
            }
            set {
                this.do_fastatusnameField = value;
            }
        }
        
        public string do_faassignedto {
            get {
                return this.do_faassignedtoField;
            }
            set {
                this.do_faassignedtoField = value;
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

        public string ExtendedImage {
            get {
                return this.extendedImageField;
            }
            set {
                this.extendedImageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ClientSearchEntity", Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/" +
        "SearchDocument")]
    public class ClientSearchEntity1 {
        
        private int accountIDField;
        
        private string co_organizationcodeField;
        
        private string st_organizationnameField;
        
        private int co_OfficeIdField;
        
        private string dc_officenameField;
        
        private string co_clientGUIDField;
        
        private string clientIDField;
        
        private string name1Field;
        
        private string clientName2Field;
        
        private string clientGroupGUIDField;
        
        private string clientGroupNameField;
        
        private int clientEntityKeyField;
        
        private string clientEntityNameField;
        
        private string co_industryField;
        
        private string fedEmpIDField;
        
        private string primaryEmailField;
        
        private string uRLField;
        
        private string address1Field;
        
        private string address2Field;
        
        private string address3Field;
        
        private string cityField;
        
        private string stateKeyField;
        
        private string postalCodeField;
        
        private string countryKeyField;
        
        private string phoneNumberField;
        
        private string extensionField;
        
        private string otherPhoneField;
        
        private string otherPhoneExtensionField;
        
        private string faxField;
        
        private string otherFaxField;
        
        private string cellPhoneField;
        
        private short co_add_client_portalField;
        
        private short co_discussionField;

        private string co_dir_pathField;

        private int co_templatecodeField;

        private string dt_templatenameField;

        private long co_diskcostField;
        
        private int co_filecountField;
        
        private short inactiveFlagField;
        
        private string co_cchclient1Field;
        
        private string co_cchclient2Field;
        
        private string co_cchclient3Field;
        
        private string melriLixTaxTypeField;
        
        private string co_notesField;
        
        private int addUserKeyField;
        
        private string createdUserNameField;
        
        private System.DateTime addDateField;
        
        private int updateUserKeyField;
        
        private string modifiedUserNameField;
        
        private System.DateTime updateDateField;
        
        private string uDF1Field;
        
        private string uDF2Field;
        
        private string uDF3Field;
        
        private string uDF4Field;
        
        private string uDF5Field;
        
        private string clientQuickSearchColumnNameField;

        public int AccountID {
            get {
                return this.accountIDField;
            }
            set {
                this.accountIDField = value;
            }
        }
        
        public string co_organizationcode {
            get {
                return this.co_organizationcodeField;
            }
            set {
                this.co_organizationcodeField = value;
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
        
        public int co_OfficeId {
            get {
                return this.co_OfficeIdField;
            }
            set {
                this.co_OfficeIdField = value;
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
        
        public string co_clientGUID {
            get {
                return this.co_clientGUIDField;
            }
            set {
                this.co_clientGUIDField = value;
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
        
        public string ClientName2 {
            get {
                return this.clientName2Field;
            }
            set {
                this.clientName2Field = value;
            }
        }
        
        public string ClientGroupGUID {
            get {
                return this.clientGroupGUIDField;
            }
            set {
                this.clientGroupGUIDField = value;
            }
        }
        
        public string ClientGroupName {
            get {
                return this.clientGroupNameField;
            }
            set {
                this.clientGroupNameField = value;
            }
        }
        
        public int ClientEntityKey {
            get {
                return this.clientEntityKeyField;
            }
            set {
                this.clientEntityKeyField = value;
            }
        }
        
        public string ClientEntityName {
            get {
                return this.clientEntityNameField;
            }
            set {
                this.clientEntityNameField = value;
            }
        }
        
        public string co_industry {
            get {
                return this.co_industryField;
            }
            set {
                this.co_industryField = value;
            }
        }
        
        public string FedEmpID {
            get {
                return this.fedEmpIDField;
            }
            set {
                this.fedEmpIDField = value;
            }
        }
        
        public string PrimaryEmail {
            get {
                return this.primaryEmailField;
            }
            set {
                this.primaryEmailField = value;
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
        
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        public string Address3 {
            get {
                return this.address3Field;
            }
            set {
                this.address3Field = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string StateKey {
            get {
                return this.stateKeyField;
            }
            set {
                this.stateKeyField = value;
            }
        }
        
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        public string CountryKey {
            get {
                return this.countryKeyField;
            }
            set {
                this.countryKeyField = value;
            }
        }
        
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        public string Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
        
        public string OtherPhone {
            get {
                return this.otherPhoneField;
            }
            set {
                this.otherPhoneField = value;
            }
        }
        
        public string OtherPhoneExtension {
            get {
                return this.otherPhoneExtensionField;
            }
            set {
                this.otherPhoneExtensionField = value;
            }
        }
        
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public string OtherFax {
            get {
                return this.otherFaxField;
            }
            set {
                this.otherFaxField = value;
            }
        }
        
        public string CellPhone {
            get {
                return this.cellPhoneField;
            }
            set {
                this.cellPhoneField = value;
            }
        }
        
        public short co_add_client_portal {
            get {
                return this.co_add_client_portalField;
            }
            set {
                this.co_add_client_portalField = value;
            }
        }
        
        public short co_discussion {
            get {
                return this.co_discussionField;
            }
            set {
                this.co_discussionField = value;
            }
        }
        
        public string co_dir_path {
            get {
                return this.co_dir_pathField;
            }
            set {
                this.co_dir_pathField = value;
            }
        }
        
        public int co_templatecode {
            get {
                return this.co_templatecodeField;
            }
            set {
                this.co_templatecodeField = value;
            }
        }
        
        public string dt_templatename {
            get {
                return this.dt_templatenameField;
            }
            set {
                this.dt_templatenameField = value;
            }
        }
        
        public long co_diskcost {
            get {
                return this.co_diskcostField;
            }
            set {
                this.co_diskcostField = value;
            }
        }
        
        public int co_filecount {
            get {
                return this.co_filecountField;
            }
            set {
                this.co_filecountField = value;
            }
        }
        
        public short InactiveFlag {
            get {
                return this.inactiveFlagField;
            }
            set {
                this.inactiveFlagField = value;
            }
        }
        
        public string co_cchclient1 {
            get {
                return this.co_cchclient1Field;
            }
            set {
                this.co_cchclient1Field = value;
            }
        }
        
        public string co_cchclient2 {
            get {
                return this.co_cchclient2Field;
            }
            set {
                this.co_cchclient2Field = value;
            }
        }
        
        public string co_cchclient3 {
            get {
                return this.co_cchclient3Field;
            }
            set {
                this.co_cchclient3Field = value;
            }
        }
        
        public string MELRILIXTaxType {
            get {
                return this.melriLixTaxTypeField;
            }
            set {
                this.melriLixTaxTypeField = value;
            }
        }
        
        public string co_notes {
            get {
                return this.co_notesField;
            }
            set {
                this.co_notesField = value;
            }
        }
        
        public int AddUserKey {
            get {
                return this.addUserKeyField;
            }
            set {
                this.addUserKeyField = value;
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
        
        public System.DateTime AddDate {
            get {
                return this.addDateField;
            }
            set {
                this.addDateField = value;
            }
        }
        
        public int UpdateUserKey {
            get {
                return this.updateUserKeyField;
            }
            set {
                this.updateUserKeyField = value;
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
        
        public System.DateTime UpdateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
            }
        }
        
        public string UDF1 {
            get {
                return this.uDF1Field;
            }
            set {
                this.uDF1Field = value;
            }
        }
        
        public string UDF2 {
            get {
                return this.uDF2Field;
            }
            set {
                this.uDF2Field = value;
            }
        }
        
        public string UDF3 {
            get {
                return this.uDF3Field;
            }
            set {
                this.uDF3Field = value;
            }
        }
        
        public string UDF4 {
            get {
                return this.uDF4Field;
            }
            set {
                this.uDF4Field = value;
            }
        }
        
        public string UDF5 {
            get {
                return this.uDF5Field;
            }
            set {
                this.uDF5Field = value;
            }
        }
        
        public string ClientQuickSearchColumnName {
            get {
                return this.clientQuickSearchColumnNameField;
            }
            set {
                this.clientQuickSearchColumnNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/" +
        "SearchDocument")]
    public class WordSearchEntity {

        private string searchTextField;

        private System.DateTime modifiedDateField;

        private string fileSizeField;

        private WordSearchTypes searchTypeField;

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

        public WordSearchTypes SearchType {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/" +
        "SearchDocument")]
    public class DocumentSearchEntity {
        
        private WordSearchEntity wordSearchDataField;
        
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

        public WordSearchEntity WordSearchData {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClientSearch))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DocumentSearch))]
    public class SearchResultEntity {
        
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
