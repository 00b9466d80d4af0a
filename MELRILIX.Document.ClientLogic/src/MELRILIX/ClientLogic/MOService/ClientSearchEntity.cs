namespace MELRILIX.Document.ClientLogic {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4927")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService")]
    public class ClientSearchEntity {
        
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
}
