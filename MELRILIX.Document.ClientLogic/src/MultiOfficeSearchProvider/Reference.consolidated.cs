namespace MELRILIX.Document.ClientLogic {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using static MELRILIX.Document.PfxDocument.Classes.PfxDocumentServices;
    using MELRILIX.Document.ClientLogic.Classes;
    using System.Web;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MultiOfficeServiceSoap", Namespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchResultEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchResultEntity1))]
    public class MultiOfficeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback SearchClientOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchDocumentWithCheckPermissionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public MultiOfficeService():
            this (UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.DocumentUrl,
                  UserEntity.Token) {
        }


        /// <remarks/>
        public MultiOfficeService(string webServiceURL):
           this (webServiceURL, UserEntity.Token) {      
        }

        /// <remarks/>
        public MultiOfficeService(string serverUrl, string authToken)
        {
            this.Url = serverUrl + "/melrilix.document.business.mowebservice/MultiOfficeService.asmx?DskTSSOAuth=" + HttpUtility.UrlEncode(authToken);
        }

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event SearchClientCompletedEventHandler SearchClientCompleted;
        
        /// <remarks/>
        public event SearchDocumentCompletedEventHandler SearchDocumentCompleted;
        
        /// <remarks/>
        public event SearchDocumentWithCheckPermissionCompletedEventHandler SearchDocumentWithCheckPermissionCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/Search" +
            "Client", RequestNamespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService", ResponseNamespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  ClientSearch[] SearchClient(ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictClient, string UserId) {
            object[] results = this.Invoke("SearchClient", new object[] {
                        ClientSearchData,
                        SearchCriteriaData,
                        RestrictClient,
                        UserId});
            return ((ClientSearch[])(results[0]));
        }
        
        /// <remarks/>
        public void SearchClientAsync(ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictClient, string UserId) {
            this.SearchClientAsync(ClientSearchData, SearchCriteriaData, RestrictClient, UserId, null);
        }
        
        /// <remarks/>
        public void SearchClientAsync(ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictClient, string UserId, object userState) {
            if ((this.SearchClientOperationCompleted == null)) {
                this.SearchClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchClientOperationCompleted);
            }
            this.InvokeAsync("SearchClient", new object[] {
                        ClientSearchData,
                        SearchCriteriaData,
                        RestrictClient,
                        UserId}, this.SearchClientOperationCompleted, userState);
        }
        
        private void OnSearchClientOperationCompleted(object arg) {
            if ((this.SearchClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchClientCompleted(this, new SearchClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/Search" +
            "Document", RequestNamespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/SearchDocu" +
            "ment", ResponseNamespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/SearchDocu" +
            "ment", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  DocumentSearch1[] SearchDocument(DocumentSearchEntity DocumentSearchData, ClientSearchEntity1 ClientSearchData, SearchCriteria1 SearchCriteriaData, short RestrictDocument, string UserId) {
            object[] results = this.Invoke("SearchDocument", new object[] {
                        DocumentSearchData,
                        ClientSearchData,
                        SearchCriteriaData,
                        RestrictDocument,
                        UserId});
            return ((DocumentSearch1[])(results[0]));
        }
        
        /// <remarks/>
        public void SearchDocumentAsync(DocumentSearchEntity DocumentSearchData, ClientSearchEntity1 ClientSearchData, SearchCriteria1 SearchCriteriaData, short RestrictDocument, string UserId) {
            this.SearchDocumentAsync(DocumentSearchData, ClientSearchData, SearchCriteriaData, RestrictDocument, UserId, null);
        }
        
        /// <remarks/>
        public void SearchDocumentAsync(DocumentSearchEntity DocumentSearchData, ClientSearchEntity1 ClientSearchData, SearchCriteria1 SearchCriteriaData, short RestrictDocument, string UserId, object userState) {
            if ((this.SearchDocumentOperationCompleted == null)) {
                this.SearchDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDocumentOperationCompleted);
            }
            this.InvokeAsync("SearchDocument", new object[] {
                        DocumentSearchData,
                        ClientSearchData,
                        SearchCriteriaData,
                        RestrictDocument,
                        UserId}, this.SearchDocumentOperationCompleted, userState);
        }
        
        private void OnSearchDocumentOperationCompleted(object arg) {
            if ((this.SearchDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchDocumentCompleted(this, new SearchDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService/Search" +
            "DocumentWithCheckPermission", RequestNamespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService", ResponseNamespace="http://tempuri.org/MELRILIX.Document.Business.MOWebService/MultiOfficeService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  DocumentSearch[] SearchDocumentWithCheckPermission(int accountId, int officeId, string organizationCode, DocumentSearchEntity1 DocumentSearchData, ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictDocument, string UserId) {
            object[] results = this.Invoke("SearchDocumentWithCheckPermission", new object[] {
                        accountId,
                        officeId,
                        organizationCode,
                        DocumentSearchData,
                        ClientSearchData,
                        SearchCriteriaData,
                        RestrictDocument,
                        UserId});
            return ((DocumentSearch[])(results[0]));
        }
        
        /// <remarks/>
        public void SearchDocumentWithCheckPermissionAsync(int accountId, int officeId, string organizationCode, DocumentSearchEntity1 DocumentSearchData, ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictDocument, string UserId) {
            this.SearchDocumentWithCheckPermissionAsync(accountId, officeId, organizationCode, DocumentSearchData, ClientSearchData, SearchCriteriaData, RestrictDocument, UserId, null);
        }
        
        /// <remarks/>
        public void SearchDocumentWithCheckPermissionAsync(int accountId, int officeId, string organizationCode, DocumentSearchEntity1 DocumentSearchData, ClientSearchEntity ClientSearchData, SearchCriteria SearchCriteriaData, short RestrictDocument, string UserId, object userState) {
            if ((this.SearchDocumentWithCheckPermissionOperationCompleted == null)) {
                this.SearchDocumentWithCheckPermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDocumentWithCheckPermissionOperationCompleted);
            }
            this.InvokeAsync("SearchDocumentWithCheckPermission", new object[] {
                        accountId,
                        officeId,
                        organizationCode,
                        DocumentSearchData,
                        ClientSearchData,
                        SearchCriteriaData,
                        RestrictDocument,
                        UserId}, this.SearchDocumentWithCheckPermissionOperationCompleted, userState);
        }
        
        private void OnSearchDocumentWithCheckPermissionOperationCompleted(object arg) {
            if ((this.SearchDocumentWithCheckPermissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchDocumentWithCheckPermissionCompleted(this, new SearchDocumentWithCheckPermissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
