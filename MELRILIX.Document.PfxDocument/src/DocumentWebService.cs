// SOAP namespace: http://profxdocument/services/DocumentWebService (Document/Literal, Wrapped; action = namespace + "/" + method name)
namespace MELRILIX.Document.PfxDocument.Classes {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using MELRILIX.Document.Services.Entity;

    /// <summary>
    /// SOAP client for the document service of an office. Every operation is a blocking call;
    /// entities and lists travel as the shared entity types, faults come back as SoapException
    /// whose detail carries a DocumentWebException.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name = "DocumentWebServiceSoap", Namespace = "http://profxdocument/services/DocumentWebService")]
    internal class DocumentWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// The service named in Document Client.config (DocumentWebServiceURL).
        /// </summary>
        public DocumentWebService()
            : this(PfxDocumentServices.DocumentWebServiceURL) {
        }

        /// <summary>
        /// The token of the current user travels URL-encoded as the DskTSSOAuth query parameter,
        /// read once here. webServiceURL must not already contain a query string.
        /// </summary>
        public DocumentWebService(string webServiceURL) {
            // Reading the token only here means a proxy built before sign-in, or kept after the
            // user signs in again, keeps sending the token it saw when it was built. When no user
            // entity is set the URL ends in "?DskTSSOAuth=" with an empty value. UrlEncode escapes
            // characters that would break the query value, so a token such as "a+b/c=" travels as
            // "a%2bb%2fc%3d" and the server reads back the same token.
            this.Url = webServiceURL + "?DskTSSOAuth=" + HttpUtility.UrlEncode(PfxDocumentServices.UserEntity == null ? string.Empty : PfxDocumentServices.UserEntity.Token);
        }

        /// <summary>
        /// The attribute gives the SOAPAction and the request and response namespaces. At call time
        /// Invoke finds this method by the name passed to it and reads the attribute. The string
        /// given to Invoke must therefore match the C# method name exactly: renaming the method
        /// without the string, or the string without the method, makes every call fail.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetAccountOfficeInfo", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAccountOfficeInfo(string userId) {
            // The proxy sends the user id as given and does no check of its own. An empty or null
            // value goes to the service, which decides what to answer.
            object[] results = this.Invoke("GetAccountOfficeInfo", new object[] {
                        userId});
            // Invoke returns the method's return value first, followed by any ref or out values in
            // parameter order. This operation has only a return value, so the string is
            // results[0], passed back unparsed.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Both ref parameters are sent to the service and overwritten by its reply. Whatever the
        /// caller put in them beforehand has no effect on the result the caller sees.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClientsCountTemplate", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetClientsCountTemplate(int officeId, string organizationCode, ref int clientsCount, ref string templates) {
            // The current values of clientsCount and templates go into the request with officeId
            // and organizationCode. Their order in this array must follow the parameter order of
            // the method.
            object[] results = this.Invoke("GetClientsCountTemplate", new object[] {
                        officeId,
                        organizationCode,
                        clientsCount,
                        templates});
            // A void operation has no return slot, so the first ref value sits at results[0] and
            // not at results[1]. For a reply of {12, "..."}, clientsCount becomes 12 and templates
            // becomes "...".
            clientsCount = ((int)(results[0]));
            // If the reply carries no templates element, the cast of a null gives null, and
            // templates is left null rather than empty.
            templates = ((string)(results[1]));
        }

        /// <summary>
        /// The service replies with the document's metadata as it stands after the check-out is
        /// cancelled, so callers can refresh their copy from the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/CancelCheckOutDocument", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MetadataEntity CancelCheckOutDocument(System.Guid documentGuid, string comments, string email) {
            // The comments and email strings go as given; null values are sent as absent elements
            // and not as empty text.
            object[] results = this.Invoke("CancelCheckOutDocument", new object[] {
                        documentGuid,
                        comments,
                        email});
            return ((MetadataEntity)(results[0]));
        }

        /// <summary>
        /// A void operation returns only when the service call succeeds. Any error surfaces as the
        /// SoapException this proxy's callers already catch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/DeleteDocument", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDocument(System.Guid documentGuid, bool deletePortalDocument) {
            // The result array is ignored because there is no return value or ref parameter.
            // deletePortalDocument is passed through unchanged for the service to act on.
            this.Invoke("DeleteDocument", new object[] {
                        documentGuid,
                        deletePortalDocument});
        }

        /// <summary>
        /// The result is the metadata returned by the service, not the caller's object changed in
        /// place. Code holding an older MetadataEntity for this document keeps the old name until
        /// it takes the returned one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/RenameDocument", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MetadataEntity RenameDocument(System.Guid documentGuid, string documentNewName, string comments) {
            // documentNewName is sent as given; the proxy neither trims it nor checks it for
            // characters.
            object[] results = this.Invoke("RenameDocument", new object[] {
                        documentGuid,
                        documentNewName,
                        comments});
            // A null reply gives a null MetadataEntity, so callers that read fields off the result
            // should allow for that.
            return ((MetadataEntity)(results[0]));
        }

        /// <summary>
        /// The metadata is serialized into the request, and the caller's reference is then replaced
        /// by the deserialized reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/UpdateMetadata", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateMetadata(ref MetadataEntity metadata) {
            // The only array element is the metadata object being sent.
            object[] results = this.Invoke("UpdateMetadata", new object[] {
                        metadata});
            // After the call the caller's variable points to a new instance. Any other variable
            // still holding the old instance is not updated, which matters when the same entity
            // sits in a list or a grid row.
            metadata = ((MetadataEntity)(results[0]));
        }

        /// <summary>
        /// Lock and UnLock share the same shape: a document guid and comments go in, and the
        /// document's metadata after the change comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/Lock", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MetadataEntity Lock(System.Guid documentGuid, string comments) {
            // The guid is serialized in its standard text form.
            object[] results = this.Invoke("Lock", new object[] {
                        documentGuid,
                        comments});
            // The returned entity carries the state after locking. The argument passed in was only
            // a guid, so nothing on the caller's side changes unless it uses this result.
            return ((MetadataEntity)(results[0]));
        }

        /// <summary>
        /// Matches Lock with the opposite change on the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/UnLock", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MetadataEntity UnLock(System.Guid documentGuid, string comments) {
            // comments is sent as given and may be null.
            object[] results = this.Invoke("UnLock", new object[] {
                        documentGuid,
                        comments});
            // The cast of a null reply gives null.
            return ((MetadataEntity)(results[0]));
        }

        /// <summary>
        /// Here a return value and a ref parameter come back together, which changes where each
        /// sits in the result array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/ValidateMetadata", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ValidateMetadata(ref MetadataEntity metadata) {
            // The metadata is sent in full for the service to check.
            object[] results = this.Invoke("ValidateMetadata", new object[] {
                        metadata});
            // Because the bool return takes results[0], the returned metadata is at results[1].
            // This differs from UpdateMetadata, where the metadata is results[0] because that
            // operation returns nothing.
            metadata = ((MetadataEntity)(results[1]));
            // The metadata is taken back even when the result is false. The caller's variable then
            // holds whatever entity the service sent with a failed check.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Same layout as ValidateMetadata: the bool comes first and the updated entity second.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/Publish", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Publish(ref MetadataEntity metadataEntity) {
            // The entity to publish is sent in full.
            object[] results = this.Invoke("Publish", new object[] {
                        metadataEntity});
            // The caller's reference is replaced by the entity from the reply before the bool is
            // returned.
            metadataEntity = ((MetadataEntity)(results[1]));
            // True or false is the service's verdict. Errors in transport or on the server are
            // raised as exceptions and never come back as false.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Takes no arguments; the accounts come back as a typed list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetAccounts", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountEntityList GetAccounts() {
            // An operation without parameters still needs an array, so an empty one is passed and
            // not null.
            object[] results = this.Invoke("GetAccounts", new object[0]);
            // A reply without the list element gives null here and not an empty list.
            return ((AccountEntityList)(results[0]));
        }

        /// <summary>
        /// The office id and the organization code both go into the request; the groups come back
        /// as a typed list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClientGroups", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClientGroupEntityList GetClientGroups(int officeId, string organizationCode) {
            // The argument order must match the method's parameter order.
            object[] results = this.Invoke("GetClientGroups", new object[] {
                        officeId,
                        organizationCode});
            // The cast of a null reply gives null.
            return ((ClientGroupEntityList)(results[0]));
        }

        /// <summary>
        /// The date is written by XmlSerializer, whose output depends on the DateTime's Kind. A Utc
        /// value is sent with a "Z", a Local value with the machine's offset, and an Unspecified
        /// value with no offset, so the same clock time can mean different instants to the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClientListByLastUpdatedDate", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetClientListByLastUpdatedDate(int officeId, System.DateTime lastUpdatedDate) {
            // The office id and the date go in that order.
            object[] results = this.Invoke("GetClientListByLastUpdatedDate", new object[] {
                        officeId,
                        lastUpdatedDate});
            // The list is returned as one string, not as entities. Nothing here parses it.
            return ((string)(results[0]));
        }

        /// <summary>
        /// The group guid travels as text, so no guid format check happens before the service sees
        /// it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClientsByClientGroupGuid", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClientEntityList GetClientsByClientGroupGuid(string clientGroupGuid, int officeId, string organizationCode) {
            // The three values are sent in parameter order.
            object[] results = this.Invoke("GetClientsByClientGroupGuid", new object[] {
                        clientGroupGuid,
                        officeId,
                        organizationCode});
            // The cast of a null reply gives null.
            return ((ClientEntityList)(results[0]));
        }

        /// <summary>
        /// clientName and clientId are sent as given; empty or null values go to the service
        /// unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClients", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId) {
            // The order here must match the service's parameter order for the four arguments.
            object[] results = this.Invoke("GetClients", new object[] {
                        officeId,
                        organizationCode,
                        clientName,
                        clientId});
            // The clients come back as a typed list; a null reply gives null.
            return ((ClientEntityList)(results[0]));
        }

        /// <summary>
        /// Fetches the documents of one client by its guid.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetDocuments", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocumentEntityList GetDocuments(System.Guid clientGuid) {
            // The guid is sent in its standard text form.
            object[] results = this.Invoke("GetDocuments", new object[] {
                        clientGuid});
            // The documents come back as a typed list; a null reply gives null.
            return ((DocumentEntityList)(results[0]));
        }

        /// <summary>
        /// Same as GetDocuments, with a folder code that the service uses to narrow the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetDocumentsByFolderCode", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocumentEntityList GetDocumentsByFolderCode(System.Guid clientGuid, int folderCode) {
            // The folder code is serialized as an integer.
            object[] results = this.Invoke("GetDocumentsByFolderCode", new object[] {
                        clientGuid,
                        folderCode});
            // Same return type as GetDocuments, so callers can treat both results alike.
            return ((DocumentEntityList)(results[0]));
        }

        /// <summary>
        /// checkPrivilege is passed straight to the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetMetadata", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MetadataEntity GetMetadata(System.Guid documentGuid, bool checkPrivilege) {
            // The guid and the flag go in parameter order.
            object[] results = this.Invoke("GetMetadata", new object[] {
                        documentGuid,
                        checkPrivilege});
            // A null reply gives a null entity.
            return ((MetadataEntity)(results[0]));
        }

        /// <summary>
        /// Returns the history entries recorded for one document.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetHistory", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocumentHistoryEntityList GetHistory(System.Guid documentGuid) {
            // The guid is sent in its standard text form.
            object[] results = this.Invoke("GetHistory", new object[] {
                        documentGuid});
            // The entries come back as a typed list.
            return ((DocumentHistoryEntityList)(results[0]));
        }

        /// <summary>
        /// Classes are looked up by organization code alone, with no office id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClasses", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClassEntityList GetClasses(string organizationCode) {
            // The only argument is the organization code.
            object[] results = this.Invoke("GetClasses", new object[] {
                        organizationCode});
            // A null reply gives null.
            return ((ClassEntityList)(results[0]));
        }

        /// <summary>
        /// Years are looked up by account id, not by office or organization.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetYears", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public YearEntityList GetYears(int accountId) {
            // The only argument is the account id.
            object[] results = this.Invoke("GetYears", new object[] {
                        accountId});
            // The years come back as a typed list.
            return ((YearEntityList)(results[0]));
        }

        /// <summary>
        /// Cabinets are keyed by organization code, as classes are.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetCabinets", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CabinetsEntityList GetCabinets(string organizationCode) {
            // The only argument is the organization code.
            object[] results = this.Invoke("GetCabinets", new object[] {
                        organizationCode});
            // A null reply gives null.
            return ((CabinetsEntityList)(results[0]));
        }

        /// <summary>
        /// Returns the projects that belong to one client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetProjects", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProjectEntityList GetProjects(System.Guid clientGuid) {
            // The only argument is the client guid.
            object[] results = this.Invoke("GetProjects", new object[] {
                        clientGuid});
            // The projects come back as a typed list.
            return ((ProjectEntityList)(results[0]));
        }

        /// <summary>
        /// Looks the other way from GetProjects: from a project guid to its client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClientByProject", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClientEntity GetClientByProject(System.Guid projectGuid) {
            // The only argument is the project guid.
            object[] results = this.Invoke("GetClientByProject", new object[] {
                        projectGuid});
            // A null reply gives a null client.
            return ((ClientEntity)(results[0]));
        }

        /// <summary>
        /// Looks up a single client by guid, with no office or organization in the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClient", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClientEntity GetClient(System.Guid clientGuid) {
            // The only argument is the client guid.
            object[] results = this.Invoke("GetClient", new object[] {
                        clientGuid});
            // A null reply gives a null client.
            return ((ClientEntity)(results[0]));
        }

        /// <summary>
        /// Both the client guid and the client name are sent; the template comes back as a string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetClientTemplate", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetClientTemplate(System.Guid clientGuid, string clientName) {
            // The two arguments go in parameter order.
            object[] results = this.Invoke("GetClientTemplate", new object[] {
                        clientGuid,
                        clientName});
            // The string is returned unparsed.
            return ((string)(results[0]));
        }

        /// <summary>
        /// All eight arguments are positional, so adding or reordering one means changing this
        /// array in the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetUsers", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUsers(string organizationCode, int localOfficeId, string userIdSearchText, string userNameSearchText, string officeNameSearchText, bool searchMultiOffice, string searchType, string userId) {
            // The search texts and the flag are passed as given. Empty strings are sent as empty
            // elements and nulls as absent ones.
            object[] results = this.Invoke("GetUsers", new object[] {
                        organizationCode,
                        localOfficeId,
                        userIdSearchText,
                        userNameSearchText,
                        officeNameSearchText,
                        searchMultiOffice,
                        searchType,
                        userId});
            // The users come back as a single string and are not parsed here.
            return ((string)(results[0]));
        }

        /// <summary>
        /// This is the only operation here that returns a generic List rather than a named list
        /// type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/GetFileAssignmentStatusList", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public List<FileAssignedStatus> GetFileAssignmentStatusList() {
            // An operation with no parameters still needs an empty array, not null.
            object[] results = this.Invoke("GetFileAssignmentStatusList", new object[0]);
            // XmlSerializer builds the List from the reply's elements; a missing element gives
            // null.
            return ((List<FileAssignedStatus>)(results[0]));
        }

        /// <summary>
        /// XmlSerializer writes a char as its numeric code, so an auditType of 'A' goes on the wire
        /// as 65. The service must read it the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://profxdocument/services/DocumentWebService/UpdateDocumentHistory", RequestNamespace = "http://profxdocument/services/DocumentWebService", ResponseNamespace = "http://profxdocument/services/DocumentWebService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDocumentHistory(System.Guid documentGuid, char auditType, string auditComments, string userId) {
            // Like DeleteDocument, this returns nothing: it completes when the call succeeds and
            // throws otherwise.
            this.Invoke("UpdateDocumentHistory", new object[] {
                        documentGuid,
                        auditType,
                        auditComments,
                        userId});
        }
    }
}
