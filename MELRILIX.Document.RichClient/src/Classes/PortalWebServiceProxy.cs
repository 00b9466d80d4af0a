/*
 * Wraps three remote document operations of a SOAP web service as calls on a
 * SoapHttpClientProtocol client. The address is fixed once in the constructor. Each operation has
 * a blocking method and a Begin/End pair. The blocking method and Begin both pack the arguments,
 * in declared order, into an object array that the base class serializes as a wrapped
 * document/literal message. AddDocument and ValidateDocument get back a changed
 * PortalCheckInDocumentEntity and write it over the caller's reference. UploadFile returns
 * nothing.
 */
namespace MELRILIX.Document.RichClient.Classes
{
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    using MELRILIX.Document.Entity.Document;
 
    /// <summary>
    /// The binding name and namespace set the message namespace, and each SOAP action below is this
    /// namespace followed by "/" and the operation name.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="WebPortalServicesSoap", Namespace="http://tempuri.org/PDS/Service1")]
    public class PortalWebServiceProxy: System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        
        /// <summary>
        /// There is no default endpoint, so every request goes to the address given here until Url
        /// is changed.
        /// </summary>
        public PortalWebServiceProxy(string webServiceURL)
        {
            this.Url = webServiceURL;
        }
      
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PDS/Service1/UploadFile", RequestNamespace="http://tempuri.org/PDS/Service1", ResponseNamespace="http://tempuri.org/PDS/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UploadFile([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] documentContent, long contentLength, string filePath) 
        {
            // The byte array is written as base64Binary text. contentLength and filePath are sent
            // exactly as passed, and nothing checks that contentLength matches
            // documentContent.Length.
            this.Invoke("UploadFile", new object[] {documentContent,
                        contentLength,
                        filePath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadFile(byte[] documentContent, long contentLength, string filePath, System.AsyncCallback callback, object asyncState) 
        {
            // Only the name "UploadFile" ties this call to the message shape declared on the
            // blocking method. The returned IAsyncResult must later be handed to EndUploadFile.
            return this.BeginInvoke("UploadFile", new object[] {documentContent,
                        contentLength,
                        filePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUploadFile(System.IAsyncResult asyncResult) 
        {
            // Completes the upload and rethrows any SOAP or transport failure from the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PDS/Service1/AddDocument", RequestNamespace="http://tempuri.org/PDS/Service1", ResponseNamespace="http://tempuri.org/PDS/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddDocument(ref PortalCheckInDocumentEntity portalCheckInDocumentInfo, string userId) 
        {
            // The entity and userId become the request elements in this order. Changing the order
            // breaks the match with the parameter list the message is built from.
            object[] results = this.Invoke("AddDocument", new object[] {
                        portalCheckInDocumentInfo,userId});
            // results[0] is the entity the service sent back, so the caller's variable now points
            // to a new deserialized object, not the one passed in.
            portalCheckInDocumentInfo = ((PortalCheckInDocumentEntity)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddDocument(ref PortalCheckInDocumentEntity portalCheckInDocumentInfo, string userId, System.AsyncCallback callback, object asyncState) 
        {
            // The ref argument is only read here; the updated entity reaches the caller through
            // EndAddDocument.
            return this.BeginInvoke("AddDocument", new object[] {
                        portalCheckInDocumentInfo,userId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddDocument(System.IAsyncResult asyncResult, ref PortalCheckInDocumentEntity portalCheckInDocumentInfo) 
        {
            object[] results = this.EndInvoke(asyncResult);
            // Pass a variable to receive the entity the service returned for the earlier
            // BeginAddDocument.
            portalCheckInDocumentInfo = ((PortalCheckInDocumentEntity)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PDS/Service1/ValidateDocument", RequestNamespace="http://tempuri.org/PDS/Service1", ResponseNamespace="http://tempuri.org/PDS/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ValidateDocument(ref PortalCheckInDocumentEntity portalCheckInDocumentInfo, string userId) 
        {
            object[] results = this.Invoke("ValidateDocument", new object[] {
                        portalCheckInDocumentInfo,
						userId});
            // As with AddDocument, the validated entity from the response replaces the caller's
            // reference.
            portalCheckInDocumentInfo = ((PortalCheckInDocumentEntity)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateDocument(ref PortalCheckInDocumentEntity portalCheckInDocumentInfo, string userId, System.AsyncCallback callback, object asyncState) 
        {
            return this.BeginInvoke("ValidateDocument", new object[] {
                        portalCheckInDocumentInfo,userId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndValidateDocument(System.IAsyncResult asyncResult, ref PortalCheckInDocumentEntity portalCheckInDocumentInfo) 
        {
            object[] results = this.EndInvoke(asyncResult);
            // Delivers the service's version of the entity sent in BeginValidateDocument.
            portalCheckInDocumentInfo = ((PortalCheckInDocumentEntity)(results[0]));
        }
    }
}
