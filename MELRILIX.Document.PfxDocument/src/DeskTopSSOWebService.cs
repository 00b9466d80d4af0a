// SOAP namespace: http://profxdocument/services/DeskTopSSOWebService (Document/Literal, Wrapped; action = namespace + "/" + method name)
namespace MELRILIX.Document.PfxDocument.Classes {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;

    /// <summary>
    /// SOAP client for the sign-on service (SingleSignOnWebServiceURL in Document Client.config):
    /// checks user credentials and whether a token's session is still alive.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name = "DeskTopSSOWebServiceSoap", Namespace = "http://profxdocument/services/DeskTopSSOWebService")]
    internal class DeskTopSSOWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public DeskTopSSOWebService() {
            this.Url = PfxDocumentServices.AuthenticationWebServiceURL;
        }

        /// <summary>
        /// True when the user is accepted; token then holds the new session token and xmlResponse
        /// the user's access rights (accessRights/accessFunctions/user/userId). On false, message
        /// says why.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DeskTopSSOWebService/AuthenticateUser", RequestNamespace = "http://profxdocument/services/DeskTopSSOWebService", ResponseNamespace = "http://profxdocument/services/DeskTopSSOWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AuthenticateUser(string userId, string password, string applicationName, ref string token, ref string xmlResponse, ref string message) {
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        userId,
                        password,
                        applicationName,
                        token,
                        xmlResponse,
                        message});
            token = ((string)(results[1]));
            xmlResponse = ((string)(results[2]));
            message = ((string)(results[3]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// sessionExpired comes back false while the token is still valid.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DeskTopSSOWebService/CheckSessionTimeout", RequestNamespace = "http://profxdocument/services/DeskTopSSOWebService", ResponseNamespace = "http://profxdocument/services/DeskTopSSOWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckSessionTimeout(string token, ref bool sessionExpired, ref string message) {
            object[] results = this.Invoke("CheckSessionTimeout", new object[] {
                        token,
                        sessionExpired,
                        message});
            sessionExpired = ((bool)(results[0]));
            message = ((string)(results[1]));
        }
    }
}
