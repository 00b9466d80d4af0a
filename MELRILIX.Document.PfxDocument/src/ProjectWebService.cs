/*
 * Calls three SOAP operations of a remote project service: adding a project, listing projects and
 * listing clients. Each is offered as a blocking call or as a Begin/End pair. Every request
 * carries the user's token as a URL query value, and each operation returns its first result as a
 * string.
 */
namespace MELRILIX.Document.PfxDocument.Classes {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Web;
    using System.Web.Services.Description;

    [System.Web.Services.WebServiceBindingAttribute(Name = "ProjectSoap", Namespace = "http://profxdocument/services/ProjectWebService")]
    internal class ProjectWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Takes the token from PfxDocumentServices.UserEntity.Token.
        /// </summary>
        public ProjectWebService(string webServiceURL)
            : this(webServiceURL, PfxDocumentServices.UserEntity.Token) {
        }

        /// <summary>
        /// URL-encodes the token so characters such as &amp; or = stay inside the DskTSSOAuth
        /// value, then joins it to the address with ?.
        /// </summary>
        public ProjectWebService(string webServiceURL, string token) {
            this.Url = webServiceURL + "?DskTSSOAuth=" + HttpUtility.UrlEncode(token);
        }

        /// <summary>
        /// Invoke finds this method by the name string, so that string must equal the method's
        /// name. The attribute sends a literal, wrapped request whose element carries the four
        /// values in the order of the array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/ProjectWebService/AddProject", RequestNamespace = "http://profxdocument/services/ProjectWebService", ResponseNamespace = "http://profxdocument/services/ProjectWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddProject(string ClientGUID, string ProjectId, string ProjectName, System.DateTime PlannedDate) {
            object[] results = this.Invoke("AddProject", new object[] {
                        ClientGUID,
                        ProjectId,
                        ProjectName,
                        PlannedDate});
            return ((string)(results[0]));
        }

        /// <summary>
        /// The name passed to BeginInvoke selects the same SOAP metadata as the blocking
        /// AddProject. EndAddProject must receive the IAsyncResult returned here.
        /// </summary>
        public System.IAsyncResult BeginAddProject(string ClientGUID, string ProjectId, string ProjectName, System.DateTime PlannedDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddProject", new object[] {
                        ClientGUID,
                        ProjectId,
                        ProjectName,
                        PlannedDate}, callback, asyncState);
        }

        public string EndAddProject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Sends the list GUID and its GUID type; the reply comes back unparsed as a single string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/ProjectWebService/ProjectList", RequestNamespace = "http://profxdocument/services/ProjectWebService", ResponseNamespace = "http://profxdocument/services/ProjectWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ProjectList(string ListGUID, string GUIDType) {
            object[] results = this.Invoke("ProjectList", new object[] {
                        ListGUID,
                        GUIDType});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginProjectList(string ListGUID, string GUIDType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProjectList", new object[] {
                        ListGUID,
                        GUIDType}, callback, asyncState);
        }

        public string EndProjectList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Sends the office id and the project filter flag; the reply is returned as one string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/ProjectWebService/ClientList", RequestNamespace = "http://profxdocument/services/ProjectWebService", ResponseNamespace = "http://profxdocument/services/ProjectWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ClientList(string officeId, bool projectFilter) {
            object[] results = this.Invoke("ClientList", new object[] {
                        officeId,
                        projectFilter});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginClientList(string officeId, bool projectFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClientList", new object[] {
                        officeId,
                        projectFilter}, callback, asyncState);
        }

        public string EndClientList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
