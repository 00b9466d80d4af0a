/*
 * Keeps document metadata in one XML file on the local drive and maps it to and from the entity
 * types. The file has a single Clients root in MetadataNamespace. Each Client element carries
 * ClientGuid, OrganizationCode and OfficeId attributes, ClientId, ClientName and HasPortal
 * children, and a MetadataList of Metadata records keyed by a DocumentGuid attribute. Writers load
 * the whole file as an XmlDocument through ReadXmlDocument, change it and save it back with
 * WriteXmlDocument, while most readers query a read-only XPathDocument through the inherited
 * SelectNodes helper. Several readers walk child elements by position, so they depend on the exact
 * element and attribute order that CreateClientElement and CreateMetadataXmlElement produce.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// This class holds all the methods responsible for acessing the Metadata
    /// that is stored in the Drive and populating these data into the Entities
    /// </summary>
    internal sealed class DriveDataServices : DataServices
    {
        #region Constants

        /// <summary>
        /// This is the namespace which used to identify and validate the nodes
        /// of the metadata
        /// </summary>
        public const string MetadataNamespace = "http://profxdocument/schemas/Metadata.xsd";

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of DriveDataServices.
        /// </summary>
        public DriveDataServices()
        {
        }

        #endregion

        #region Property Override Base Method Implementation

        /// <summary>
        /// Method to read the Metadata.xml file completly and returns it to the caller.
        /// This method should be closed by the caller after completion.
        /// MetadataPath is the XML file that is to be retrived.
        /// </summary>
        /// <returns>XmlDocument which represents the XML file completly in inmemory.</returns>
        protected override XmlDocument ReadXmlDocument()
        {
            // Load parses the whole file into memory. Changes made to the returned document reach
            // the disk only when the same document is passed to WriteXmlDocument.
            XmlDocument d = new XmlDocument();
            d.Load(PfxDocumentServices.UserMetaDataXML);
            return d;
        }

        /// <summary>
        /// Method to read the Metadata.xml file as XPathDocument.
        /// This method should be closed by the caller after completion.
        /// MetadataPath is the XML file that is to be retrived.
        /// </summary>
        /// <returns>Points to the File to be read.</returns>
        protected override XPathDocument ReadXPathDocument()
        {
            // XPathDocument is a read-only copy of the file built for queries, so it serves the
            // lookup methods; every change goes through ReadXmlDocument and WriteXmlDocument
            // instead.
            return new XPathDocument(PfxDocumentServices.UserMetaDataXML);
        }

        /// <summary>
        /// Writes the Document which is passed as a parameter to the file system
        /// given path as the file name.
        /// </summary>
        /// <param name="document">Input in XmlDocument format.</param>
        protected override void WriteXmlDocument(XmlDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");

            // Saving replaces the whole file with this document, so callers must pass the complete
            // document they loaded and changed, never a fragment of it.
            document.Save(PfxDocumentServices.UserMetaDataXML);
        }

        #endregion

        #region Create Functionality

        /// <summary>
        /// Creates the root element if not present for the metadata file to be
        /// stored.
        /// </summary>
        public override void CreateDocument()
        {
            // Builds a document holding only the XML declaration and an empty Clients root in the
            // metadata namespace, which AddMetadata needs so that it can append Client elements to
            // DocumentElement.
            XmlDocument d = new XmlDocument();
            XmlDeclaration x = d.CreateXmlDeclaration("1.0", "utf-8", "yes");
            d.AppendChild(x);
            XmlElement root = d.CreateElement("Clients",
                DriveDataServices.MetadataNamespace);
            d.AppendChild(root);
            // Any existing file is deleted first, so every client and record it held is lost.
            // File.Delete does nothing when the file is absent, so this also works when no file
            // exists yet.
            System.IO.File.Delete(PfxDocumentServices.UserMetaDataXML);
            d.Save(PfxDocumentServices.UserMetaDataXML);
        }

        /// <summary>
        /// Adds the metadata in to the Document Mananger project Metadata XML.
        /// The metadata is stored with respect to the client GUID.
        /// If no client GUID is specified then the metadata would be stored 
        /// under General client GUID.
        /// </summary>
        /// <param name="metadata">Metadata stored in input parameter metadata.</param>
        public void AddMetadata(MetadataEntity metadata)
        {
            // Delegates with overwrite false, so a record whose DocumentGuid already exists is
            // added a second time rather than replaced.
            AddMetadata(metadata, false);
        }
        /// <summary>
        /// Adds the metadata in to the Document Mananger project Metadata XML.
        /// The metadata is stored with respect to the client GUID.
        /// If no client GUID is specified then the metadata would be stored 
        /// under General client GUID.
        /// </summary>
        /// <param name="metadata">Metadata stored in input parameter metadata.</param>
        /// <param name="overwrite">A parameter to indicate that entries that already
        /// exists has to be overwritten. If set <c>true</c> the existing data will be 
        /// overwritten else it will be skipped to the next entry.</param>
        public void AddMetadata(MetadataEntity metadata, bool overwrite)
        {
            try
            {
                // When the loaded file has no root element, a fresh file with an empty Clients
                // root is written and read back, so the Client lookup below always has a root to
                // search and append to.
                XmlDocument document = ReadXmlDocument();
                if (document.DocumentElement == null)
                {
                    CreateDocument();
                    document = ReadXmlDocument();
                }
                // The client is matched on its ClientGuid attribute as text. Guid.ToString gives
                // the same lowercase hyphenated form that XmlConvert.ToString writes in
                // CreateClientElement, so an equal guid is found by plain string comparison.
                string xpath = string.Format(
                    "//pfxns:Clients/pfxns:Client[ @ClientGuid='{0}']",
                    metadata.ClientGuid.ToString());
                XmlNamespaceManager manager = new XmlNamespaceManager(document.NameTable);
                manager.AddNamespace("pfxns",
                    DriveDataServices.MetadataNamespace);
                XmlElement clientElement = (XmlElement)document.SelectSingleNode(
                    xpath,
                    manager);
                // A new Client is built from the entity's client fields only when none exists. An
                // existing Client keeps its attributes and its ClientId, ClientName and HasPortal,
                // even when the entity carries different values.
                if (clientElement == null)
                {
                    clientElement = CreateClientElement(document, metadata);
                    document.DocumentElement.AppendChild(clientElement);
                }
                // From here clientElement points at the MetadataList child that receives the
                // record. The indexer matches by element name, which has no prefix because the
                // file uses a default namespace.
                clientElement = clientElement["MetadataList"];
                // Building the element also rewrites DocumentPath on the caller's entity so that
                // it starts with a backslash.
                XmlElement metadataElement = CreateMetadataXmlElement(document, metadata);
                // Without overwrite, the new element is appended even when a record with the same
                // DocumentGuid exists, so duplicates are possible. With overwrite, an existing
                // record is replaced in place, or moved here when it stands under another client.
                if (overwrite)
                {
                    // The overwrite search covers the whole file, not only this client, so a
                    // record with the same DocumentGuid under another client is found as well.
                    xpath = string.Format(
                        "//pfxns:Metadata[ @DocumentGuid='{0}']",
                        metadata.DocumentGuid.ToString());
                    XmlElement checkMetadata = (XmlElement)document.SelectSingleNode(
                        xpath,
                        manager);
                    if (checkMetadata == null)
                        clientElement.AppendChild(metadataElement);
                    else if (checkMetadata.ParentNode == clientElement)
                        clientElement.ReplaceChild(metadataElement, checkMetadata);
                    else
                    {
                        // As in UpdatePartialMetadata, an old client left without records is
                        // removed.
                        XmlNode oldMetadataList = checkMetadata.ParentNode;
                        // Example: a record moves from client A, which holds only this record, to
                        // client B. After removal A's MetadataList has no children, so A's Client
                        // element, the list's parent, is removed from Clients, the grandparent.
                        oldMetadataList.RemoveChild(checkMetadata);
                        if (oldMetadataList.ChildNodes.Count == 0)
                            oldMetadataList.ParentNode.ParentNode.RemoveChild(oldMetadataList.ParentNode);
                        clientElement.AppendChild(metadataElement);
                    }
                }
                else
                    clientElement.AppendChild(metadataElement);
                // The file is written once, after all changes, so an exception thrown earlier
                // leaves it as it was; the bare catch rethrows that exception unchanged.
                WriteXmlDocument(document);
            }
            catch { throw; }
        }

        #endregion

        #region Update Methods

        /// <summary>
        /// Updates an existing Metadata record in the Drive by the document guid 
        /// which is provided in the metadata parameter.
        /// </summary>
        /// <param name="metadata">The metadata with document guid that has to be updated</param>
        public void UpdatePartialMetadata(MetadataEntity metadata)
        {
            try
            {
                // The record is looked up by DocumentGuid under any client. Its DocumentGuid
                // attribute is never changed here, and a guid with no record raises an
                // ApplicationException before anything is written.
                XmlDocument document = ReadXmlDocument();

                string xpath = string.Format(
                    "//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[ @DocumentGuid='{0}']",
                    metadata.DocumentGuid.ToString());
                XmlNamespaceManager manager = new XmlNamespaceManager(document.NameTable);
                manager.AddNamespace("pfxns",
                    DriveDataServices.MetadataNamespace);

                XmlElement metadataElement = (XmlElement)document.SelectSingleNode(
                    xpath,
                    manager);
                if (metadataElement == null)
                {
                    throw new ApplicationException("Document not found. Update failed.");
                }

                // Each named child is overwritten in place. The indexer returns null for a missing
                // child, so the record must already hold every element listed here. IsCaseware and
                // Source are not written by this method and keep their stored values.
                metadataElement["ProjectGuid"].InnerText = XmlConvert.ToString(metadata.ProjectGuid);
                metadataElement["ProjectId"].InnerText = metadata.ProjectId;
                metadataElement["ProjectName"].InnerText = metadata.ProjectName;
                // Dates are written in XmlDateTimeSerializationMode.Local, the same mode the
                // readers pass to XmlConvert.ToDateTime, so values read back as local times.
                metadataElement["ProjectBudgetEndDate"].InnerText = XmlConvert.ToString(metadata.ProjectBudgetEndDate, XmlDateTimeSerializationMode.Local);
                // Appending string.Empty turns a null DocumentPath into an empty string before
                // StartsWith is called. The stored path then always begins with a backslash, e.g.
                // Tax\Returns becomes \Tax\Returns and null becomes a lone backslash, as in
                // CreateMetadataXmlElement.
                metadataElement["DocumentPath"].InnerText = (metadata.DocumentPath + string.Empty).StartsWith("\\") ? metadata.DocumentPath : ("\\" + metadata.DocumentPath);
                metadataElement["DirectoryCode"].InnerText = XmlConvert.ToString(metadata.DirectoryCode);
                metadataElement["FileName"].InnerText = metadata.FileName;
                metadataElement["DisplayName"].InnerText = metadata.DisplayName;
                metadataElement["Version"].InnerText = XmlConvert.ToString(metadata.Version);
                metadataElement["Emails"].InnerText = metadata.Emails;
                metadataElement["ClassCode"].InnerText = XmlConvert.ToString(metadata.ClassCode);
                metadataElement["ClassName"].InnerText = metadata.ClassName;
                metadataElement["SubclassCode"].InnerText = XmlConvert.ToString(metadata.SubclassCode);
                metadataElement["SubclassName"].InnerText = metadata.SubclassName;
                metadataElement["ExpirationDate"].InnerText = XmlConvert.ToString(metadata.ExpirationDate, XmlDateTimeSerializationMode.Local);
                metadataElement["ExpectedReturn"].InnerText = XmlConvert.ToString(metadata.ExpectedReturn, XmlDateTimeSerializationMode.Local);
                metadataElement["Keywords"].InnerText = metadata.Keywords;
                metadataElement["Description"].InnerText = metadata.Description;
                metadataElement["Year"].InnerText = metadata.Year;
                // Status and State are stored as their integer values, which the readers parse and
                // cast back to the enums.
                metadataElement["Status"].InnerText = XmlConvert.ToString((int)metadata.Status);
                metadataElement["CreatedUser"].InnerText = metadata.CreatedUser;
                metadataElement["CreatedDate"].InnerText = XmlConvert.ToString(metadata.CreatedDate, XmlDateTimeSerializationMode.Local);
                metadataElement["ModifiedUser"].InnerText = metadata.ModifiedUser;
                metadataElement["LastModified"].InnerText = XmlConvert.ToString(metadata.LastModified, XmlDateTimeSerializationMode.Local);
                metadataElement["CheckedoutUser"].InnerText = metadata.CheckedoutUser;
                metadataElement["CheckedoutDate"].InnerText = XmlConvert.ToString(metadata.CheckedoutDate, XmlDateTimeSerializationMode.Local);
                metadataElement["LastDownloaded"].InnerText = XmlConvert.ToString(metadata.LastDownloaded, XmlDateTimeSerializationMode.Local);
                metadataElement["State"].InnerText = XmlConvert.ToString((int)metadata.State);
                metadataElement["UploadFlag"].InnerText = XmlConvert.ToString(metadata.UploadFlag);
                metadataElement["IsPublished"].InnerText = XmlConvert.ToString(metadata.IsPublished);
                metadataElement["PublishArea"].InnerText = metadata.PublishArea;
                metadataElement["CabinetCode"].InnerText = XmlConvert.ToString(metadata.CabinetCode);
                metadataElement["FolderCode"].InnerText = XmlConvert.ToString(metadata.FolderCode);
                metadataElement["PublishComments"].InnerText = metadata.PublishComments;
                metadataElement["Size"].InnerText = XmlConvert.ToString(metadata.Size);
                metadataElement["SourceFileName"].InnerText = metadata.SourceFileName;
                // DocumentId and the task key and code fields are written with plain ToString; the
                // readers parse them back with XmlConvert or int.Parse.
                metadataElement["DocumentId"].InnerText = metadata.DocumentId.ToString();
                metadataElement["TaskApprovedByUserId"].InnerText = metadata.TaskApprovedByUserId;
                metadataElement["TaskApprovedByUserKey"].InnerText = metadata.TaskApprovedByUserKey.ToString();
                metadataElement["TaskAssignedToUserId"].InnerText = metadata.TaskAssignedToUserId;
                metadataElement["TaskAssignedToUserKey"].InnerText = metadata.TaskAssignedToUserKey.ToString();
                metadataElement["TaskStatusCode"].InnerText = metadata.TaskStatusCode.ToString();
                metadataElement["TaskStatusName"].InnerText = metadata.TaskStatusName;

                // When the entity names another ClientGuid than the Client that holds the record,
                // the record is moved. It is first detached from its old MetadataList, then
                // appended under the target Client, which is created from the entity when it does
                // not exist yet.
                if (XmlConvert.ToGuid(metadataElement.ParentNode.ParentNode.Attributes["ClientGuid"].InnerText) != metadata.ClientGuid)
                {
                    // When the record is the only child of its MetadataList, the old Client would
                    // be left without records, so it is removed as well. oldClientElement is
                    // captured before the removal because the record's ParentNode is null
                    // afterwards.
                    if (metadataElement.ParentNode.ChildNodes.Count == 1)
                    {
                        XmlNode oldClientElement = metadataElement.ParentNode.ParentNode;
                        metadataElement.ParentNode.RemoveChild(metadataElement);
                        oldClientElement.ParentNode.RemoveChild(oldClientElement);
                    }
                    else
                        metadataElement.ParentNode.RemoveChild(metadataElement);

                    // The namespace manager built for the first query is reused, since both
                    // queries run on the same document and its name table.
                    xpath = string.Format(
                        "//pfxns:Clients/pfxns:Client[ @ClientGuid='{0}' ]",
                        metadata.ClientGuid.ToString());
                    XmlElement clientElement = (XmlElement)document.SelectSingleNode(
                        xpath,
                        manager);
                    if (clientElement == null)
                    {
                        clientElement = CreateClientElement(document, metadata);
                        document.DocumentElement.AppendChild(clientElement);
                    }

                    // The detached element still belongs to this document, so it is appended
                    // directly, with the field values written above.
                    clientElement["MetadataList"].AppendChild(metadataElement);
                }
                // One save covers both the field updates and any move between clients.
                WriteXmlDocument(document);
            }
            catch { throw; }
        }

        #endregion

        #region Delete Methods

        /// <summary>
        /// Method used to delete the Document depending upon the Document Guid.
        /// </summary>
        /// <param name="documentGuid">Document Guid of the document to be deleted</param>
        public void DeleteDocument(Guid documentGuid)
        {
            // Every failure in this block, the not-found ApplicationException included, is caught
            // below and wrapped in a new ApplicationException whose InnerException holds the
            // original, so callers see one message for all delete errors.
            try
            {
                MetadataEntity metadata = new MetadataEntity();
                XmlDocument document = ReadXmlDocument();

                string xpath = string.Format(
                    "//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[ @DocumentGuid='{0}']",
                    documentGuid.ToString());
                XmlNamespaceManager manager = new XmlNamespaceManager(document.NameTable);
                manager.AddNamespace("pfxns",
                    DriveDataServices.MetadataNamespace);

                // The record is found by its DocumentGuid under any client; the first match is the
                // one removed.
                XmlElement metadataElement = (XmlElement)document.SelectSingleNode(
                    xpath,
                    manager);
                if (metadataElement == null)
                {
                    throw new ApplicationException("Document not found. Delete failed.");
                }

                // When the record is the only one in its MetadataList, the whole Client element,
                // the record's grandparent, is removed from Clients, so no Client is left without
                // records; otherwise only the record is removed.
                if (metadataElement.ParentNode.ChildNodes.Count == 1)
                    metadataElement.ParentNode.ParentNode.ParentNode.RemoveChild(metadataElement.ParentNode.ParentNode);
                else
                    metadataElement.ParentNode.RemoveChild(metadataElement);

                // Nothing reaches the disk unless the removal succeeded, since the save is the
                // last step.
                WriteXmlDocument(document);
            }
            catch (Exception ex) { throw new ApplicationException("Delete document failed.", ex); }
        }

        #endregion

        #region Get Clients

        /// <summary>
        /// Method to get all the offices and organizations of the user
        /// </summary>
        /// <returns>Returns the OfficeIds and OrganizationCodes combination</returns>
        public string GetDistinctOfficeIds()
        {
            string distinctOffices = string.Empty;
            try
            {
                XPathDocument document = ReadXPathDocument();

                StringBuilder sb = new StringBuilder();
                // A Client is kept only when no earlier sibling Client has the same OfficeId, so
                // each office id is returned once, taken from its first Client in document order.
                string xPath = "//pfxns:Clients/pfxns:Client"
                    + "[ not ( @OfficeId = preceding-sibling::pfxns:Client/@OfficeId)]/@OfficeId";

                XPathNodeIterator iterator = SelectNodes(document, xPath, "pfxns", DriveDataServices.MetadataNamespace);

                while (iterator.MoveNext())
                {
                    // Builds an XPath predicate fragment. Example: offices 3 and 7 give "
                    // @OfficeId = '3' or @OfficeId = '7' or"; the step below removes the final
                    // "or", leaving a trailing space.
                    sb.Append(" @OfficeId = '" + iterator.Current.Value + "' or");
                }
                // With no offices the builder stays empty and the empty string is returned; any
                // non-empty result is longer than three characters, so only that case skips the
                // removal.
                if (sb.Length > 3)
                    sb.Remove(sb.Length - 2, 2);
                distinctOffices = sb.ToString();
            }
            catch { throw; }
            return distinctOffices;
        }

        /// <summary>
        /// Method to get all the unique organization codes for a given
        /// OfficeId
        /// </summary>
        /// <param name="officeId">e.g., 1,2,3</param>
        /// <returns>Returns the OrganizationCode combination e.g; @Code = 23 or @Code = 24 </returns>
        public string GetDistinctOrganizationCodes(int officeId)
        {
            string distincOrganization = string.Empty;
            try
            {
                XPathDocument document = ReadXPathDocument();

                StringBuilder sb = new StringBuilder();
                // Same first-occurrence rule as GetDistinctOfficeIds, but both the candidate
                // Client and the earlier siblings it is compared with are limited to the given
                // office, so a code seen earlier under another office does not hide it. officeId
                // goes into the expression as an unquoted number.
                string xPath = string.Format(
                    "//pfxns:Clients/pfxns:Client"
                    + "[ @OfficeId = {0} and ( not ( @OrganizationCode = preceding-sibling::pfxns:Client[ @OfficeId = {0}]/@OrganizationCode))]/@OrganizationCode",
                    officeId);

                XPathNodeIterator iterator = SelectNodes(document, xPath, "pfxns", DriveDataServices.MetadataNamespace);

                while (iterator.MoveNext())
                {
                    // Example: codes 23 and 24 give " @Code = '23' or @Code = '24' " once the
                    // trailing "or" is removed; no codes give the empty string.
                    sb.Append(" @Code = '" + iterator.Current.Value + "' or");
                }
                if (sb.Length > 3)
                    sb.Remove(sb.Length - 2, 2);
                distincOrganization = sb.ToString();
            }
            catch { throw; }
            return distincOrganization;
        }

        #endregion

        #region Search

        /// <summary>
        /// Method to get all the clients for the given organizationcode, clientname, clientid
        /// </summary>
        /// <param name="organizationCode"></param>
        /// <param name="clientName"></param>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId)
        {
            ClientEntityList clients;
            try
            {
                clients = new ClientEntityList();

                XPathDocument document = ReadXPathDocument();

                string xPath;

                // Every search is limited to the given office and organization code. Only an
                // exactly empty clientName selects the branches that ignore the name.
                if (clientName == string.Empty)
                {
                    if (clientId == string.Empty)
                    {
                        // With neither a name nor an id, every Client of the office and
                        // organization code is returned.
                        xPath = string.Format(
                            "//pfxns:Clients/pfxns:Client"
                            + "[ @OfficeId = {0} and @OrganizationCode = '{1}']",
                            officeId, organizationCode);
                    }
                    else
                    {
                        // The stored ClientId passes through DocStrExt:toupper and must contain
                        // the argument uppercased with ToUpper. The DocStrExt prefix is not bound
                        // in this method, so the expression only resolves within the XPath context
                        // that SelectNodes supplies.
                        xPath = string.Format(
                            "//pfxns:Clients/pfxns:Client[ @OfficeId = {0} and @OrganizationCode = '{1}' and contains(DocStrExt:toupper(string(pfxns:ClientId)),\"{2}\")]",
                            officeId,
                            organizationCode, clientId.ToUpper());
                    }
                }
                else
                {
                    // The literal "[^B-Z]" is a special value. It selects clients whose ClientName
                    // starts with no letter from B to Z in either case, that is names starting
                    // with A or a, a digit or any other character, and empty names.
                    if (clientName == "[^B-Z]")
                    {
                        StringBuilder str = new StringBuilder();
                        str.Append(string.Format("//pfxns:Clients/pfxns:Client[ @OfficeId = {0} and @OrganizationCode = '{1}' ",
                            officeId, organizationCode));
                        // One not(starts-with) clause is added per letter, 25 for B to Z and 25
                        // for b to z, all joined with "and" inside the one predicate that the
                        // final "]" closes.
                        for (char i = 'B'; i <= 'Z'; i++)
                        {
                            str.Append(" and (not(starts-with( pfxns:ClientName,\"" + i + "\"))) ");
                        }
                        for (char i = 'b'; i <= 'z'; i++)
                        {
                            str.Append(" and (not(starts-with( pfxns:ClientName,\"" + i + "\"))) ");
                        }
                        str.Append("]");
                        xPath = str.ToString();
                        str = null;
                    }
                    else
                    {
                        // Leading percent signs are stripped, so "%smi" and "smi" search alike,
                        // while trailing ones stay part of the search text. The rest must appear
                        // anywhere in the uppercased client name, so "smi" finds a name such as
                        // "Goldsmith".
                        clientName = clientName.TrimStart('%');
                        xPath = string.Format(
                            "//pfxns:Clients/pfxns:Client[ @OfficeId = {0} and @OrganizationCode = '{1}' and contains( DocStrExt:toupper(string(pfxns:ClientName)),\"{2}\")]",
                            officeId,
                            organizationCode, clientName.ToUpper());
                    }
                }

                // pfxns:ClientName is passed to the base SelectNodes along with the prefix and
                // namespace. Each matched Client becomes one ClientEntity, and PopulateClient
                // reads the file again for every client to build its templates.
                XPathNodeIterator iterator = SelectNodes(document, xPath,
                "pfxns:ClientName", "pfxns", DriveDataServices.MetadataNamespace);
                while (iterator.MoveNext())
                {
                    clients.Add(PopulateClient(iterator));
                }
            }
            catch { throw; }
            return clients;
        }

        #endregion

        #region GetClient

        /// <summary>
        /// Method to get the client by the clientguid.
        /// </summary>
        /// <param name="clientGuid"></param>
        /// <returns>Returns the client</returns>
        public ClientEntity GetClient(Guid clientGuid)
        {
            ClientEntity client = null;
            try
            {
                // Returns null when no Client has the guid; when several match, only the first one
                // that SelectNodes returns is used.
                string xPath = string.Format(
                            "//pfxns:Clients/pfxns:Client[ @ClientGuid = '{0}' ]",
                            clientGuid.ToString());
                XPathDocument document = ReadXPathDocument();
                XPathNodeIterator iterator = SelectNodes(document, xPath,
                "pfxns:ClientName", "pfxns", DriveDataServices.MetadataNamespace);
                if (iterator != null)
                    if (iterator.MoveNext())
                    {
                        client = PopulateClient(iterator);
                    }
            }
            catch { throw; }
            return client;
        }

        /// <summary>
        /// Method to get the client by the given projectGuid.
        /// </summary>
        /// <param name="projectGuid">Project guid whose client to be retrived</param>
        /// <returns>Client of the given project guid.</returns>
        public ClientEntity GetClientByProject(Guid projectGuid)
        {
            ClientEntity client = null;
            try
            {
                string xPath;
                // A Client matches when any of its records has this ProjectGuid. When the
                // project's records sit under several clients, the first match wins, and null is
                // returned when none matches.
                xPath = xPath = string.Format(
                            "//pfxns:Clients/pfxns:Client[ pfxns:MetadataList/pfxns:Metadata/pfxns:ProjectGuid = '{0}' ]",
                            projectGuid.ToString());
                XPathDocument document = ReadXPathDocument();
                XPathNodeIterator iterator = SelectNodes(document, xPath,
                    "pfxns:ClientName", "pfxns", DriveDataServices.MetadataNamespace);
                if (iterator != null)
                    if (iterator.MoveNext())
                    {
                        client = PopulateClient(iterator);
                    }
            }
            catch { throw; }
            return client;
        }

        /// <summary>
        /// Methos to popluate the clientGuid, clientId, clientname, hasportal
        /// </summary>
        /// <param name="nodeIterator">XPathNodeIterator which has the xmlnode conatining the
        /// clientguid</param>
        /// <returns>ClientEntity having the clientGuid, ClientId, ClientName, HasPortal</returns>
        private ClientEntity PopulateClient(XPathNodeIterator nodeIterator)
        {
            try
            {
                ClientEntity client = new ClientEntity();
                // The current node is cloned so that moving this navigator leaves the caller's
                // iterator in place.
                XPathNavigator nodes = nodeIterator.Current.Clone();
                // Attribute order matters here: the attribute after ClientGuid is read as
                // OrganizationCode, which holds for Clients written by CreateClientElement in the
                // order ClientGuid, OrganizationCode, OfficeId.
                nodes.MoveToAttribute("ClientGuid", string.Empty);
                client.ClientGuid = XmlConvert.ToGuid(nodes.Value);
                nodes.MoveToNextAttribute();
                client.OrganizationCode = nodes.Value;
                // Back on the Client element, its first three children are read by position as
                // ClientId, ClientName and HasPortal, the order CreateClientElement writes.
                // HasPortal must be "true", "false", "1" or "0" for XmlConvert.ToBoolean.
                nodes.MoveToParent();
                nodes.MoveToFirstChild();
                client.ClientId = nodes.Value;
                nodes.MoveToNext();
                client.ClientName = nodes.Value;
                nodes.MoveToNext();
                client.HasPortal = XmlConvert.ToBoolean(nodes.Value);
                // GetClientTemplates loads the file again and builds this client's folder tree
                // from the DocumentPath of its records.
                client.ClientTemplates = GetClientTemplates(client.ClientGuid, client.ClientName);
                return client;
            }
            catch { throw; }
        }

        #endregion

        #region Get Clients Count

        /// <summary>
        /// Method will return the total number of clients for the given user
        /// </summary>
        /// <param name="organizationCode">OrganizationCode of the user e.g; 23,44</param>
        /// <returns>The total client count</returns>
        public int GetTotalClients(int officeId, string organizationCode)
        {
            int count = 0;
            try
            {
                // count() makes the expression return a number, a double, instead of a node set;
                // Convert.ToInt32 turns it into the result. No matching Client gives 0.
                string xpath = string.Format(
                    "count(//pfxns:Clients/pfxns:Client[ @OfficeId = {0} and @OrganizationCode = '{1}'])",
                    officeId,
                    organizationCode);

                XPathNavigator navigator = ReadXPathDocument().CreateNavigator();
                // The prefix must be bound on the compiled expression through SetContext before
                // Evaluate; otherwise pfxns is an undefined prefix and evaluation fails.
                XmlNamespaceManager nsManager = new XmlNamespaceManager(navigator.NameTable);
                nsManager.AddNamespace("pfxns", DriveDataServices.MetadataNamespace);
                XPathExpression expr = navigator.Compile(xpath);
                expr.SetContext(nsManager);
                count = Convert.ToInt32(navigator.Evaluate(expr));
            }
            catch { throw; }
            return count;
        }

        #endregion

        #region GetDocuments

        /// <summary>
        /// This method will get all Partial DocumentEntity's associated with given client guid
        /// </summary>
        /// <param name="clientGuid">The client guif</param>
        /// <returns>Returns the document list</returns>
        public DocumentEntityList GetDocuments(Guid clientGuid)
        {
            DocumentEntityList documents = null;
            try
            {
                XPathDocument document = ReadXPathDocument();
                documents = new DocumentEntityList();
                string xPath;
                // A record is skipped when its State has the Purged bit set. floor(State div N)
                // mod 2 = 1 tests the bit worth N when N is a power of two. Example with N = 8:
                // State 10 gives floor(1.25) = 1, which is odd, so the record is excluded; State 6
                // gives 0 and is kept.
                xPath = string.Format(
                    "//pfxns:Clients/pfxns:Client[ @ClientGuid='{0}']/pfxns:MetadataList/pfxns:Metadata[( not (floor(pfxns:State div {1}) mod 2 = 1) ) ]",
                    clientGuid.ToString(),
                    (int)DocumentState.Purged);

                #region Populate Metadata

                // Each match is one Metadata element; DisplayName is passed to the base
                // SelectNodes along with the prefix and namespace.
                XPathNodeIterator itrDocs = SelectNodes(document, xPath, "pfxns:DisplayName", "pfxns", DriveDataServices.MetadataNamespace);
                while (itrDocs.MoveNext())
                {
                    // Only the fields a document list needs are filled. ClientGuid comes from the
                    // argument, and DocumentMode is always Local for entries read from this file.
                    DocumentEntity d = new DocumentEntity();
                    d.ClientGuid = clientGuid;
                    d.DocumentMode = DocumentMode.Local;
                    XPathNavigator itr = itrDocs.Current.Clone();
                    itr.MoveToAttribute("DocumentGuid", string.Empty);
                    d.DocumentGuid = XmlConvert.ToGuid(itr.Value);
                    itr.MoveToParent();
                    // Children are matched by name rather than position, so their order does not
                    // matter here, and elements not listed in the switch are ignored. Names come
                    // without a prefix because the file uses a default namespace.
                    itr.MoveToFirstChild();
                    do
                    {
                        switch (itr.Name)
                        {
                            case "FileName":
                                d.FileName = itr.Value;
                                break;
                            case "State":
                                d.State = (DocumentState)XmlConvert.ToInt32(itr.Value);
                                break;
                            case "Status":
                                d.Status = (DocumentStatus)XmlConvert.ToInt32(itr.Value);
                                break;
                            case "LastModified":
                                d.LastModified = XmlConvert.ToDateTime(itr.Value, XmlDateTimeSerializationMode.Local);
                                break;
                            case "LastDownloaded":
                                // An empty LastDownloaded is skipped and the entity keeps its
                                // default, because XmlConvert.ToDateTime cannot parse an empty
                                // string.
                                if (itr.Value.Length > 0)
                                    d.LastDownloaded = XmlConvert.ToDateTime(itr.Value, XmlDateTimeSerializationMode.Local);
                                break;
                            case "Version":
                                d.Version = XmlConvert.ToInt16(itr.Value);
                                break;
                            case "CreatedUser":
                                d.CreatedUser = itr.Value;
                                break;
                            case "ModifiedUser":
                                d.ModifiedUser = itr.Value;
                                break;
                            case "CheckedoutUser":
                                d.CheckedOutUser = itr.Value;
                                break;
                            case "DisplayName":
                                d.DisplayName = itr.Value;
                                break;
                            case "IsPublished":
                                d.IsPublished = XmlConvert.ToBoolean(itr.Value);
                                break;
                            case "Size":
                                // Stored bytes are reported in whole kilobytes, rounded up: 1500
                                // bytes gives 1500 / 1024, about 1.46, and the ceiling makes it 2;
                                // 0 stays 0.
                                d.Size = Convert.ToInt32(Math.Ceiling((double)XmlConvert.ToInt32(itr.Value) / 1024));
                                break;
                            case "IsCaseware":
                                d.IsCaseware = XmlConvert.ToBoolean(itr.Value);
                                break;
                            case "DocumentPath":
                                d.DocumentPath = itr.Value;
                                break;
                            case "ProjectGuid":
                                d.ProjectGuid = new Guid(itr.Value);
                                break;
                            case "DocumentId":
                                d.DocumentId = int.Parse(itr.Value);
                                break;
                            default:
                                break;
                        }
                    } while (itr.MoveToNext());
                    // After the loop the navigator is on the record's last child. Three steps up
                    // reach Metadata, MetadataList and then Client, whose OfficeId attribute is
                    // read.
                    itr.MoveToParent();
                    itr.MoveToParent();
                    itr.MoveToParent();
                    itr.MoveToAttribute("OfficeId", string.Empty);
                    d.OfficeId = XmlConvert.ToInt32(itr.Value);

                    #endregion

                    documents.Add(d);
                }
            }
            catch { throw; }
            return documents;
        }

        /// <summary>
        /// This method will get all Partial DocumentEntity's associated with given client guid
        /// </summary>
        /// <param name="clientGuid">The client guif</param>
        /// <returns>Returns the document list</returns>
        public DocumentEntityList GetDocuments(Guid clientGuid, int folderCode)
        {
            DocumentEntityList documents = null;
            try
            {
                XPathDocument document = ReadXPathDocument();
                documents = new DocumentEntityList();
                string xPath;
                // Same query as the single-argument overload with one added condition: the
                // record's DirectoryCode must equal folderCode as a number. Purged records are
                // skipped by the same bit test.
                xPath = string.Format(
                    "//pfxns:Clients/pfxns:Client[ @ClientGuid='{0}']/pfxns:MetadataList/pfxns:Metadata[pfxns:DirectoryCode={1} and ( not (floor(pfxns:State div {2}) mod 2 = 1) ) ]",
                    clientGuid.ToString(),
                    folderCode,
                    (int)DocumentState.Purged);

                #region Populate Metadata

                XPathNodeIterator itrDocs = SelectNodes(document, xPath, "pfxns:DisplayName", "pfxns", DriveDataServices.MetadataNamespace);
                while (itrDocs.MoveNext())
                {
                    DocumentEntity d = new DocumentEntity();
                    d.ClientGuid = clientGuid;
                    d.DocumentMode = DocumentMode.Local;
                    // As in the other overload, the clone keeps the iterator in place while the
                    // record's attribute and children are read.
                    XPathNavigator itr = itrDocs.Current.Clone();
                    itr.MoveToAttribute("DocumentGuid", string.Empty);
                    d.DocumentGuid = XmlConvert.ToGuid(itr.Value);
                    itr.MoveToParent();
                    itr.MoveToFirstChild();
                    do
                    {
                        switch (itr.Name)
                        {
                            case "FileName":
                                d.FileName = itr.Value;
                                break;
                            case "State":
                                d.State = (DocumentState)XmlConvert.ToInt32(itr.Value);
                                break;
                            case "Status":
                                d.Status = (DocumentStatus)XmlConvert.ToInt32(itr.Value);
                                break;
                            case "LastModified":
                                d.LastModified = XmlConvert.ToDateTime(itr.Value, XmlDateTimeSerializationMode.Local);
                                break;
                            case "LastDownloaded":
                                // An empty LastDownloaded text is not parsed, leaving the default
                                // date on the entity.
                                if (itr.Value.Length > 0)
                                    d.LastDownloaded = XmlConvert.ToDateTime(itr.Value, XmlDateTimeSerializationMode.Local);
                                break;
                            case "Version":
                                d.Version = XmlConvert.ToInt16(itr.Value);
                                break;
                            case "CreatedUser":
                                d.CreatedUser = itr.Value;
                                break;
                            case "ModifiedUser":
                                d.ModifiedUser = itr.Value;
                                break;
                            case "CheckedoutUser":
                                d.CheckedOutUser = itr.Value;
                                break;
                            case "DisplayName":
                                d.DisplayName = itr.Value;
                                break;
                            case "IsPublished":
                                d.IsPublished = XmlConvert.ToBoolean(itr.Value);
                                break;
                            case "Size":
                                // Size is rounded up to whole kilobytes, e.g. 2049 bytes become 3.
                                d.Size = Convert.ToInt32(Math.Ceiling((double)XmlConvert.ToInt32(itr.Value) / 1024));
                                break;
                            case "IsCaseware":
                                d.IsCaseware = XmlConvert.ToBoolean(itr.Value);
                                break;
                            case "DocumentPath":
                                d.DocumentPath = itr.Value;
                                break;
                            case "ProjectGuid":
                                d.ProjectGuid = new Guid(itr.Value);
                                break;
                            case "DocumentId":
                                d.DocumentId = int.Parse(itr.Value);
                                break;
                            default:
                                break;
                        }
                    } while (itr.MoveToNext());
                    // From the last child, three steps up land on the Client element, the source
                    // of OfficeId.
                    itr.MoveToParent();
                    itr.MoveToParent();
                    itr.MoveToParent();
                    itr.MoveToAttribute("OfficeId", string.Empty);
                    d.OfficeId = XmlConvert.ToInt32(itr.Value);

                    #endregion

                    documents.Add(d);
                }
            }
            catch { throw; }
            return documents;
        }

        #endregion

        #region Get Total Documents

        /// <summary>
        /// Method will return the total number of documents that are not purged
        /// </summary>
        /// <returns>The total document count</returns>
        public int GetTotalDocuments()
        {
            int count = 0;
            try
            {
                // Counts records across all clients whose State lacks the Purged bit, using the
                // same floor and mod test as GetDocuments; the double from count() is converted to
                // an int.
                string xpath = string.Format(
                   "count(//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[not (floor(pfxns:State div {0}) mod 2 = 1)])",
                    (int)DocumentState.Purged
                    );
                XPathNavigator navigator = ReadXPathDocument().CreateNavigator();
                XmlNamespaceManager nsManager = new XmlNamespaceManager(navigator.NameTable);
                nsManager.AddNamespace("pfxns", DriveDataServices.MetadataNamespace);
                XPathExpression expr = navigator.Compile(xpath);
                expr.SetContext(nsManager);
                count = Convert.ToInt32(navigator.Evaluate(expr));
            }
            catch { throw; }
            return count;
        }

        #endregion

        #region GetMetadata

        /// <summary>
        /// Methos returns  all data present in the xml for a particular document as a MetadataEntity.
        /// </summary>
        /// <param name="fileName">Reads the xml and does a look up to get
        /// the metadata for the given file name.In Document Manager Document its the document guid.</param>
        /// <returns>Returns the metadata entity which contains all the data that is
        /// entered in the property window</returns>
        public MetadataEntity GetPartialMetadata(string sourcefileName)
        {
            MetadataEntity metadata = null;
            try
            {
                XPathDocument document = ReadXPathDocument();
                string xPath;
                // Records are chosen by passing the stored SourceFileName and the argument to the
                // DocStrExt:compare extension function. The argument is placed inside double
                // quotes in the expression.
                xPath = string.Format("//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[ DocStrExt:compare(string(pfxns:SourceFileName),\"{0}\")]",
                        sourcefileName);

                XPathNodeIterator iterator = SelectNodes(document, xPath,
                    "pfxns:SourceFileName", "pfxns", DriveDataServices.MetadataNamespace);
                // No match returns null. One match is read by ReadMetadata, which takes
                // DocumentGuid from the attribute because Guid.Empty is passed. A second match
                // raises an ApplicationException, so an ambiguous name never yields a record.
                if (iterator.MoveNext())
                {
                    metadata = ReadMetadata(iterator, Guid.Empty);
                    if (iterator.MoveNext())
                    {
                        throw new ApplicationException("More than one documents exists in the same name. Please save the document to the exact location.");
                    }
                }
                document = null;
            }
            catch { throw; }
            return metadata;
        }

        /// <summary>
        /// Methos returns  all data present in the xml for a particular document as a MetadataEntity.
        /// </summary>
        /// <param name="fileName">Reads the xml and does a look up to get
        /// the metadata for the given file name.In Document Manager Document its the document guid.
        public MetadataEntity GetPartialMetadata(Guid documentGuid)
        {
            MetadataEntity metadata = null;
            try
            {
                XPathDocument document = ReadXPathDocument();
                string xPath;
                xPath = string.Format(
                    "//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[ @DocumentGuid='{0}']",
                    documentGuid.ToString());

                // Only the first record with this DocumentGuid is read; null is returned when
                // there is none.
                XPathNodeIterator iterator = SelectNodes(document, xPath,
                    "pfxns:DisplayName", "pfxns", DriveDataServices.MetadataNamespace);
                if (iterator.MoveNext())
                {
                    // The known guid is passed on, so ReadMetadata sets it directly instead of
                    // reading the DocumentGuid attribute.
                    metadata = ReadMetadata(iterator, documentGuid);
                }
                document = null;
            }
            catch { throw; }
            return metadata;
        }

        /// <summary>
        /// Method returns all data present in the xml for a particular document as a MetadataEntity.
        /// </summary>
        /// <param name="fileName">Reads the xml and does a look up to get
        /// the metadata for the given file name.In Document Manager Document its the document guid.</param>
        /// <returns>Returns the metadata entity which contains all the data that is
        /// entered in the property window</returns>
        public MetadataEntity GetMetadata(string sourcefileName)
        {
            MetadataEntity metadata = null;
            try
            {
                // The record read from the file is then passed to
                // OrganizationDataServices.GetMetadata, which receives this same entity object.
                // When no record matches, null is returned without that step.
                metadata = GetPartialMetadata(sourcefileName);
                if (metadata != null)
                {
                    OrganizationDataServices organizationServices = new OrganizationDataServices();
                    organizationServices.GetMetadata(metadata);
                    organizationServices = null;
                }
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException, such as the duplicate-name error from
                // GetPartialMetadata, reaches the caller with its own message; any other exception
                // is wrapped below with the original kept as InnerException.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to get the metadata.", ex);
            }
            return metadata;
        }

        /// <summary>
        /// Method returns all data present in the xml for a particular document as a MetadataEntity.
        /// </summary>
        /// <param name="documentGuid">Reads the xml and does a look up to get
        /// the metadata for the given document guid.</param>
        /// <returns>Returns the metadata entity which contains all the data that is
        /// entered in the property window</returns>
        public MetadataEntity GetMetadata(Guid documentGuid)
        {
            MetadataEntity metadata = null;
            try
            {
                metadata = GetPartialMetadata(documentGuid);
                if (metadata != null)
                {
                    OrganizationDataServices organizationServices = new OrganizationDataServices();
                    organizationServices.GetMetadata(metadata);
                    organizationServices = null;
                }
            }
            catch (Exception ex)
            {
                // Unlike the string overload, every exception, ApplicationException included, is
                // wrapped in a new ApplicationException.
                throw new ApplicationException("can not able to get the metadata", ex);
            }
            return metadata;
        }

        #endregion

        #region Get Projects

        /// <summary>
        /// Method to get all the projects for the given client
        /// </summary>
        /// <param name="clientGuid">Client whose projects are to be fetched</param>
        /// <param name="projectId">Part of the project id to search for, or empty for all projects</param>
        /// <returns>ProjectEntityList contains the project guid and projectname</returns>
        public ProjectEntityList GetProjects(Guid clientGuid, string projectId)
        {
            ProjectEntityList projects;
            try
            {
                projects = new ProjectEntityList();
                string xpath;
                // An empty projectId lists every record of the client whose ProjectGuid is not the
                // empty Guid. Otherwise it lists records whose ProjectId, passed through
                // DocStrExt:toupper, contains the uppercased argument, with no ProjectGuid filter.
                // Each matching record yields one ProjectEntity, so a project shared by several
                // documents appears once per document.
                if (projectId == string.Empty)
                {
                    xpath = string.Format(
                        "//pfxns:Clients/pfxns:Client[@ClientGuid='{0}']/pfxns:MetadataList/pfxns:Metadata[ not (pfxns:ProjectGuid = '00000000-0000-0000-0000-000000000000') ]",
                        clientGuid);
                }
                else
                {
                    xpath = string.Format(
                        "//pfxns:Clients/pfxns:Client[@ClientGuid='{0}']/pfxns:MetadataList/pfxns:Metadata[contains(DocStrExt:toupper(string(pfxns:ProjectId)),\"{1}\")]",
                        clientGuid,
                        projectId.ToUpper());
                }
                XPathDocument document = ReadXPathDocument();
                XPathNodeIterator iterator = SelectNodes(document, xpath, "pfxns:ProjectName", "pfxns", DriveDataServices.MetadataNamespace);
                while (iterator.MoveNext())
                {
                    ProjectEntity project = new ProjectEntity();
                    project.ClientGuid = clientGuid;
                    XPathNavigator nodes = iterator.Current.Clone();
                    // The first four children of a record are read by position as ProjectGuid,
                    // ProjectId, ProjectName and ProjectBudgetEndDate, the order
                    // CreateMetadataXmlElement writes them.
                    nodes.MoveToFirstChild();
                    project.ProjectGuid = XmlConvert.ToGuid(nodes.Value);
                    nodes.MoveToNext();
                    project.ProjectId = nodes.Value;
                    nodes.MoveToNext();
                    project.ProjectName = nodes.Value;
                    nodes.MoveToNext();
                    project.BudgetEndDate = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
                    projects.Add(project);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error in one record, ends the whole fetch with
                // this ApplicationException, and the original is kept as InnerException.
                throw new ApplicationException("Projects fetch failed.", ex);
            }
            return projects;
        }

        #endregion

        #region Sync

        /// <summary>
        /// Method to get the downloaded documents for the given office and organization
        /// </summary>
        /// <returns>Returns the MetadataEntityList list of metadatas</returns>
        public MetadataEntityList GetDownloadedDocuments(int officeId, string organizationCode)
        {
            MetadataEntityList documentList;
            try
            {
                XmlDocument document = ReadXmlDocument();
                documentList = new MetadataEntityList();

                // Selects the records of Clients in the given office and organization whose State
                // has the Downloaded bit set, using the same floor and mod bit test that other
                // queries use for Purged. Purged records are not filtered out here.
                string xpath = string.Format(
                    "//pfxns:Clients/pfxns:Client[ @OfficeId = {0} and @OrganizationCode = '{1}']/pfxns:MetadataList/pfxns:Metadata[ (  floor(pfxns:State div {2}) mod 2 = 1 )]",
                    officeId,
                    organizationCode,
                    (int)DocumentState.Downloaded);

                XmlNamespaceManager nsManager = new XmlNamespaceManager(document.NameTable);
                nsManager.AddNamespace("pfxns", DriveDataServices.MetadataNamespace);
                // This method queries an XmlDocument, so each record can be read through the
                // element indexer by name. A missing child makes the indexer return null and
                // reading that record fails.
                XmlNodeList nodeListClient = document.SelectNodes(xpath, nsManager);
                IEnumerator enumerator = nodeListClient.GetEnumerator();
                // One OrganizationDataServices instance serves every record in the loop.
                OrganizationDataServices organizationServices = new OrganizationDataServices();
                while (enumerator.MoveNext())
                {
                    XmlElement element = (XmlElement)enumerator.Current;
                    MetadataEntity metadata = new MetadataEntity();
                    // Fields are read by element name, so their order does not matter, but every
                    // element must exist and parse: dates with XmlConvert in Local mode, numbers
                    // with XmlConvert, and Source by enum member name.
                    metadata.DocumentGuid = XmlConvert.ToGuid(element.Attributes["DocumentGuid"].InnerText);
                    metadata.ProjectGuid = XmlConvert.ToGuid(element["ProjectGuid"].InnerText);
                    metadata.ProjectId = element["ProjectId"].InnerText;
                    metadata.ProjectName = element["ProjectName"].InnerText;
                    metadata.ProjectBudgetEndDate = XmlConvert.ToDateTime(element["ProjectBudgetEndDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.DocumentPath = element["DocumentPath"].InnerText;
                    metadata.DirectoryCode = XmlConvert.ToInt32(element["DirectoryCode"].InnerText);
                    metadata.FileName = element["FileName"].InnerText;
                    metadata.DisplayName = element["DisplayName"].InnerText;
                    metadata.Version = XmlConvert.ToInt16(element["Version"].InnerText);
                    metadata.Emails = element["Emails"].InnerText;
                    metadata.ClassCode = XmlConvert.ToInt32(element["ClassCode"].InnerText);
                    metadata.ClassName = element["ClassName"].InnerText;
                    metadata.SubclassCode = XmlConvert.ToInt32(element["SubclassCode"].InnerText);
                    metadata.SubclassName = element["SubclassName"].InnerText;
                    metadata.ExpirationDate = XmlConvert.ToDateTime(element["ExpirationDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.ExpectedReturn = XmlConvert.ToDateTime(element["ExpectedReturn"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.Keywords = element["Keywords"].InnerText;
                    metadata.Description = element["Description"].InnerText;
                    metadata.Year = element["Year"].InnerText;
                    // Status is parsed as a 16-bit integer before the cast, so stored values
                    // outside the Int16 range fail here.
                    metadata.Status = (DocumentStatus)XmlConvert.ToInt16(element["Status"].InnerText);
                    metadata.CreatedUser = element["CreatedUser"].InnerText;
                    metadata.CreatedDate = XmlConvert.ToDateTime(element["CreatedDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.ModifiedUser = element["ModifiedUser"].InnerText;
                    metadata.LastModified = XmlConvert.ToDateTime(element["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.CheckedoutUser = element["CheckedoutUser"].InnerText;
                    metadata.CheckedoutDate = XmlConvert.ToDateTime(element["CheckedoutDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.LastDownloaded = XmlConvert.ToDateTime(element["LastDownloaded"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.State = (DocumentState)XmlConvert.ToInt32(element["State"].InnerText);
                    metadata.UploadFlag = XmlConvert.ToBoolean(element["UploadFlag"].InnerText);
                    metadata.IsPublished = XmlConvert.ToBoolean(element["IsPublished"].InnerText);
                    metadata.PublishArea = element["PublishArea"].InnerText;
                    metadata.CabinetCode = XmlConvert.ToInt32(element["CabinetCode"].InnerText);
                    metadata.FolderCode = XmlConvert.ToInt32(element["FolderCode"].InnerText);
                    metadata.PublishComments = element["PublishComments"].InnerText;
                    // Change size to KB
                    metadata.Size = Convert.ToInt32(Math.Ceiling((double)XmlConvert.ToInt32(element["Size"].InnerText) / 1024));
                    metadata.SourceFileName = element["SourceFileName"].InnerText;
                    metadata.IsCaseware = XmlConvert.ToBoolean(element["IsCaseware"].InnerText);
                    // Source was written with Enum.ToString, so it holds the member name;
                    // ignoreCase true also accepts other casings of it.
                    metadata.Source = (DocumentSource)Enum.Parse(typeof(DocumentSource), element["Source"].InnerText, true);

                    metadata.DocumentId = XmlConvert.ToInt32(element["DocumentId"].InnerText);
                    metadata.TaskApprovedByUserId = element["TaskApprovedByUserId"].InnerText;
                    metadata.TaskApprovedByUserKey = XmlConvert.ToInt32(element["TaskApprovedByUserKey"].InnerText);
                    metadata.TaskAssignedToUserId = element["TaskAssignedToUserId"].InnerText;
                    metadata.TaskAssignedToUserKey = XmlConvert.ToInt32(element["TaskAssignedToUserKey"].InnerText);
                    metadata.TaskStatusCode = XmlConvert.ToByte(element["TaskStatusCode"].InnerText);
                    metadata.TaskStatusName = element["TaskStatusName"].InnerText;

                    // Client fields come from the record's grandparent Client element. HasPortal
                    // is lowercased first because XmlConvert.ToBoolean accepts only "true",
                    // "false", "1" and "0".
                    metadata.ClientId = element.ParentNode.ParentNode["ClientId"].InnerText;
                    metadata.ClientName = element.ParentNode.ParentNode["ClientName"].InnerText;
                    metadata.HasPortal = XmlConvert.ToBoolean(
                        element.ParentNode.ParentNode["HasPortal"].InnerText.ToLower());
                    metadata.ClientGuid = XmlConvert.ToGuid(element.ParentNode.ParentNode.Attributes["ClientGuid"].InnerText);

                    // OfficeId and OrganizationCode come from the arguments, which the query has
                    // already required the record's Client to match.
                    metadata.OfficeId = officeId;
                    metadata.OrganizationCode = organizationCode;

                    // Each entity is passed to OrganizationDataServices.GetMetadata before it is
                    // added to the list.
                    organizationServices.GetMetadata(metadata);

                    documentList.Add(metadata);
                }
                organizationServices = null;
            }
            catch { throw; }
            return documentList;
        }

        /// <summary>
        /// Method to get documents that are available for sync
        /// </summary>
        /// <returns>Returns the MetadataEntityList list of metadatas</returns>
        public MetadataEntityList GetSyncronizableDocuments()
        {
            MetadataEntityList documentList;
            try
            {
                XmlDocument document = ReadXmlDocument();
                documentList = new MetadataEntityList();
                string xpath;
                // The predicate selects records whose State lacks the Purged bit and that match
                // any of three cases: Status 0 with the State bit worth 1 set and UploadFlag
                // "true"; Status 1 with the bit worth 2 set; or Status 1 with the bit worth 8 set.
                // Example: Status 1 and State 10 match through both the 2 bit (floor(10/2) = 5,
                // odd) and the 8 bit (floor(10/8) = 1, odd), provided the Purged bit is clear.
                xpath = string.Format(@"//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[
			(( ( pfxns:Status = {0} and (floor(pfxns:State div {2}) mod 2 = 1 ) ) and (pfxns:UploadFlag = 'true')) or 
			 ( pfxns:Status = {1} and (floor(pfxns:State div {3}) mod 2 = 1 ) ) or 
			 ( pfxns:Status = {1} and (floor(pfxns:State div {4}) mod 2 = 1 )))
			 and (not (floor(pfxns:State div {5}) mod 2 = 1))
			]",
                    0,
                    1,
                    1,
                    2,
                    8,
                    (int)DocumentState.Purged);
                XmlNamespaceManager nsManager = new XmlNamespaceManager(document.NameTable);
                nsManager.AddNamespace("pfxns", DriveDataServices.MetadataNamespace);
                XmlNodeList nodeListClient = document.SelectNodes(xpath, nsManager);
                IEnumerator enumerator = nodeListClient.GetEnumerator();
                OrganizationDataServices organizationServices = new OrganizationDataServices();
                while (enumerator.MoveNext())
                {
                    XmlElement element = (XmlElement)enumerator.Current;
                    MetadataEntity metadata = new MetadataEntity();
                    metadata.DocumentGuid = XmlConvert.ToGuid(element.Attributes["DocumentGuid"].InnerText);
                    metadata.ProjectGuid = XmlConvert.ToGuid(element["ProjectGuid"].InnerText);
                    metadata.ProjectId = element["ProjectId"].InnerText;
                    metadata.ProjectName = element["ProjectName"].InnerText;
                    metadata.ProjectBudgetEndDate = XmlConvert.ToDateTime(element["ProjectBudgetEndDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.DocumentPath = element["DocumentPath"].InnerText;
                    metadata.DirectoryCode = XmlConvert.ToInt32(element["DirectoryCode"].InnerText);
                    metadata.FileName = element["FileName"].InnerText;
                    metadata.DisplayName = element["DisplayName"].InnerText;
                    metadata.Version = XmlConvert.ToInt16(element["Version"].InnerText);
                    metadata.Emails = element["Emails"].InnerText;
                    metadata.ClassCode = XmlConvert.ToInt32(element["ClassCode"].InnerText);
                    metadata.ClassName = element["ClassName"].InnerText;
                    metadata.SubclassCode = XmlConvert.ToInt32(element["SubclassCode"].InnerText);
                    metadata.SubclassName = element["SubclassName"].InnerText;
                    metadata.ExpirationDate = XmlConvert.ToDateTime(element["ExpirationDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.ExpectedReturn = XmlConvert.ToDateTime(element["ExpectedReturn"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.Keywords = element["Keywords"].InnerText;
                    metadata.Description = element["Description"].InnerText;
                    metadata.Year = element["Year"].InnerText;
                    // Status is parsed as a 32-bit integer here, unlike the Int16 parse in
                    // GetDownloadedDocuments.
                    metadata.Status = (DocumentStatus)XmlConvert.ToInt32(element["Status"].InnerText);
                    metadata.CreatedUser = element["CreatedUser"].InnerText;
                    metadata.CreatedDate = XmlConvert.ToDateTime(element["CreatedDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.ModifiedUser = element["ModifiedUser"].InnerText;
                    metadata.LastModified = XmlConvert.ToDateTime(element["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.CheckedoutUser = element["CheckedoutUser"].InnerText;
                    metadata.CheckedoutDate = XmlConvert.ToDateTime(element["CheckedoutDate"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.LastDownloaded = XmlConvert.ToDateTime(element["LastDownloaded"].InnerText, XmlDateTimeSerializationMode.Local);
                    metadata.State = (DocumentState)XmlConvert.ToInt32(element["State"].InnerText);
                    // UploadFlag and IsPublished are lowercased before parsing here, so
                    // capitalised values such as "True" are accepted.
                    metadata.UploadFlag = XmlConvert.ToBoolean(element["UploadFlag"].InnerText.ToLower());
                    metadata.IsPublished = XmlConvert.ToBoolean(element["IsPublished"].InnerText.ToLower());
                    metadata.PublishArea = element["PublishArea"].InnerText;
                    metadata.CabinetCode = XmlConvert.ToInt32(element["CabinetCode"].InnerText);
                    metadata.FolderCode = XmlConvert.ToInt32(element["FolderCode"].InnerText);
                    metadata.PublishComments = element["PublishComments"].InnerText;
                    // Size stays in bytes here, whereas GetDownloadedDocuments and GetDocuments
                    // round it up to kilobytes.
                    metadata.Size = XmlConvert.ToInt32(element["Size"].InnerText);
                    metadata.SourceFileName = element["SourceFileName"].InnerText;
                    metadata.IsCaseware = XmlConvert.ToBoolean(element["IsCaseware"].InnerText);
                    metadata.Source = (DocumentSource)Enum.Parse(typeof(DocumentSource), element["Source"].InnerText, true);

                    metadata.DocumentId = XmlConvert.ToInt32(element["DocumentId"].InnerText);
                    metadata.TaskApprovedByUserId = element["TaskApprovedByUserId"].InnerText;
                    metadata.TaskApprovedByUserKey = XmlConvert.ToInt32(element["TaskApprovedByUserKey"].InnerText);
                    metadata.TaskAssignedToUserId = element["TaskAssignedToUserId"].InnerText;
                    metadata.TaskAssignedToUserKey = XmlConvert.ToInt32(element["TaskAssignedToUserKey"].InnerText);
                    metadata.TaskStatusCode = XmlConvert.ToByte(element["TaskStatusCode"].InnerText);
                    metadata.TaskStatusName = element["TaskStatusName"].InnerText;

                    metadata.ClientId = element.ParentNode.ParentNode["ClientId"].InnerText;
                    metadata.ClientName = element.ParentNode.ParentNode["ClientName"].InnerText;
                    metadata.HasPortal = XmlConvert.ToBoolean(
                        element.ParentNode.ParentNode["HasPortal"].InnerText.ToLower());
                    metadata.ClientGuid = XmlConvert.ToGuid(element.ParentNode.ParentNode.Attributes["ClientGuid"].InnerText);
                    // Office and organization come from the Client's attributes, since this query
                    // spans all clients.
                    metadata.OfficeId = XmlConvert.ToInt32(element.ParentNode.ParentNode.Attributes["OfficeId"].InnerText);
                    metadata.OrganizationCode = element.ParentNode.ParentNode.Attributes["OrganizationCode"].InnerText;

                    organizationServices.GetMetadata(metadata);

                    documentList.Add(metadata);
                }
                organizationServices = null;
            }
            catch { throw; }
            return documentList;
        }

        #endregion

        #region Checked Out

        /// <summary>
        /// A method that finds whether that the document with given file name
        /// has already been checked out. 
        /// </summary>
        /// <param name="fileName">As a file guid name with its extension Example :somfilegiud.doc</param>
        /// <returns>MetadataEntity</returns>
        public MetadataEntityList GetCheckedOutDocuments(string fileName)
        {
            // A null or empty name is rejected before the file is read.
            if (fileName == null || fileName == string.Empty)
                throw new ArgumentException("filename may be null or empty", "fileName");
            MetadataEntityList metadatas = null;
            try
            {
                metadatas = new MetadataEntityList();
                string xpath = string.Empty;
                try
                {
                    // The name without its extension is tried as a Guid. If it parses, as for a
                    // guid followed by ".doc", records are matched on FileName; otherwise the
                    // FormatException branch matches DisplayName against the full name. Either way
                    // only records whose Status equals DocumentStatus.CheckedOut are returned.
                    new Guid(System.IO.Path.GetFileNameWithoutExtension(fileName));
                    xpath = string.Format(
                        @"//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[ pfxns:FileName=""{0}"" and pfxns:Status = {1}]",
                        fileName,
                        (short)DocumentStatus.CheckedOut);
                }
                catch (FormatException ex)
                {
                    // Example: "Report.doc" is not a guid, so records whose DisplayName is exactly
                    // "Report.doc", extension included, are matched.
                    xpath = string.Format(
                        @"//pfxns:Clients/pfxns:Client/pfxns:MetadataList/pfxns:Metadata[ pfxns:DisplayName=""{0}""  and pfxns:Status = {1} ]",
                        fileName,
                        (short)DocumentStatus.CheckedOut);
                    string message = ex.Message;
                }
                XPathDocument document = ReadXPathDocument();

                XPathNodeIterator iterator = SelectNodes(document, xpath,
                    "pfxns:DisplayName", "pfxns", DriveDataServices.MetadataNamespace);
                while (iterator.MoveNext())
                {
                    // Each match is read in full by ReadMetadata, which takes DocumentGuid from
                    // its attribute; no match gives an empty list.
                    metadatas.Add(ReadMetadata(iterator, Guid.Empty));
                }
            }
            catch { throw; }
            return metadatas;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reads the metadata from the given xpathnode iterator and selects
        /// the given document guid
        /// </summary>
        /// <param name="xpathNodeIterator">An XPathNodeIterator object containing
        /// metadata</param>
        /// <param name="documentGuid">The document</param>
        /// <returns>Returns the MetadataEntity</returns>
        private MetadataEntity ReadMetadata(XPathNodeIterator xPathNodeIterator, Guid documentGuid)
        {
            // The entity is filled by walking one Metadata record and then its Client; the
            // navigator must start on the Metadata element.
            MetadataEntity towait = new MetadataEntity();

            // The clone keeps the caller's iterator in place. Every child from ProjectGuid to
            // TaskStatusName is then read by position with MoveToNext, so the record must hold
            // exactly the children CreateMetadataXmlElement writes, in that order; a missing or
            // extra element shifts every later field and usually makes a parse fail.
            XPathNavigator nodes = xPathNodeIterator.Current.Clone();
            // With Guid.Empty the DocumentGuid is read from the attribute and the navigator
            // returns to the element; otherwise the given guid is used and the navigator is
            // already on the element.
            if (documentGuid == Guid.Empty)
            {
                nodes.MoveToAttribute("DocumentGuid", string.Empty);
                towait.DocumentGuid = new Guid(nodes.Value);
                nodes.MoveToParent();
            }
            else
            {
                towait.DocumentGuid = documentGuid;
            }
            nodes.MoveToFirstChild();
            towait.ProjectGuid = XmlConvert.ToGuid(nodes.Value);
            nodes.MoveToNext();
            towait.ProjectId = nodes.Value;
            nodes.MoveToNext();
            towait.ProjectName = nodes.Value;
            nodes.MoveToNext();
            towait.ProjectBudgetEndDate = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
            nodes.MoveToNext();
            towait.DocumentPath = nodes.Value;
            nodes.MoveToNext();
            towait.DirectoryCode = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.FileName = nodes.Value;
            nodes.MoveToNext();
            towait.DisplayName = nodes.Value;
            nodes.MoveToNext();
            towait.Version = XmlConvert.ToInt16(nodes.Value);
            nodes.MoveToNext();
            towait.Emails = nodes.Value;
            nodes.MoveToNext();
            towait.ClassCode = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.ClassName = nodes.Value;
            nodes.MoveToNext();
            towait.SubclassCode = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.SubclassName = nodes.Value;
            nodes.MoveToNext();
            towait.ExpirationDate = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
            nodes.MoveToNext();
            towait.ExpectedReturn = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
            nodes.MoveToNext();
            towait.Keywords = nodes.Value;
            nodes.MoveToNext();
            towait.Description = nodes.Value;
            nodes.MoveToNext();
            towait.Year = nodes.Value;
            nodes.MoveToNext();
            towait.Status = (DocumentStatus)XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.CreatedUser = nodes.Value;
            nodes.MoveToNext();
            towait.CreatedDate = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
            nodes.MoveToNext();
            towait.ModifiedUser = nodes.Value;
            nodes.MoveToNext();
            towait.LastModified = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
            nodes.MoveToNext();
            towait.CheckedoutUser = nodes.Value;
            nodes.MoveToNext();
            towait.CheckedoutDate = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
            nodes.MoveToNext();
            towait.LastDownloaded = XmlConvert.ToDateTime(nodes.Value, XmlDateTimeSerializationMode.Local);
            nodes.MoveToNext();
            towait.State = (DocumentState)XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.UploadFlag = XmlConvert.ToBoolean(nodes.Value);
            nodes.MoveToNext();
            towait.IsPublished = XmlConvert.ToBoolean(nodes.Value);
            nodes.MoveToNext();
            towait.PublishArea = nodes.Value;
            nodes.MoveToNext();
            towait.CabinetCode = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.FolderCode = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.PublishComments = nodes.Value;
            nodes.MoveToNext();
            // Size is stored in bytes and is kept in bytes here.
            towait.Size = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.SourceFileName = nodes.Value;
            nodes.MoveToNext();
            towait.IsCaseware = XmlConvert.ToBoolean(nodes.Value);
            nodes.MoveToNext();
            towait.Source = (DocumentSource)Enum.Parse(typeof(DocumentSource), nodes.Value, true);
            nodes.MoveToNext();
            towait.DocumentId = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.TaskApprovedByUserId = nodes.Value;
            nodes.MoveToNext();
            towait.TaskApprovedByUserKey = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.TaskAssignedToUserId = nodes.Value;
            nodes.MoveToNext();
            towait.TaskAssignedToUserKey = XmlConvert.ToInt32(nodes.Value);
            nodes.MoveToNext();
            towait.TaskStatusCode = XmlConvert.ToByte(nodes.Value);
            nodes.MoveToNext();
            towait.TaskStatusName = nodes.Value;
            // In a record written by CreateMetadataXmlElement, TaskStatusName is the last child,
            // so this MoveToNext returns false and the navigator stays on it. The three
            // MoveToParent calls then climb to Metadata, MetadataList and Client.
            nodes.MoveToNext();
            nodes.MoveToParent();
            nodes.MoveToParent();
            nodes.MoveToParent();
            // Client attributes are matched by name, so their order does not matter here, unlike
            // in PopulateClient; attributes with other names are ignored.
            nodes.MoveToFirstAttribute();
            do
            {
                switch (nodes.Name)
                {
                    case "ClientGuid":
                        towait.ClientGuid = XmlConvert.ToGuid(nodes.Value);
                        break;
                    case "OrganizationCode":
                        towait.OrganizationCode = nodes.Value;
                        break;
                    case "OfficeId":
                        towait.OfficeId = XmlConvert.ToInt32(nodes.Value);
                        break;
                }
            } while (nodes.MoveToNextAttribute());
            // From the attribute back to the Client element, its first three children are read by
            // position as ClientId, ClientName and HasPortal.
            nodes.MoveToParent();
            nodes.MoveToFirstChild();
            towait.ClientId = nodes.Value;
            nodes.MoveToNext();
            towait.ClientName = nodes.Value;
            nodes.MoveToNext();

            //Set the hasportal property for the metadata
            towait.HasPortal = XmlConvert.ToBoolean(nodes.Value);
            return towait;
        }

        /// <summary>
        /// Method to get the client template for offline generation. This method
        /// probably needs to be relocated to some place.
        /// </summary>
        /// <param name="clientGuid">Client whose template needs to be generated.</param>
        /// <param name="clientName">Name of the client, used as the template root name.</param>
        /// <returns>Returns xml representing the directory tree structure to be as template.</returns>
        public string GetClientTemplates(Guid clientGuid, string clientName)
        {
            string xml = string.Empty;
            try
            {
                // Builds a separate template document whose root cl element, named after the
                // client, gets one nested d element per directory level of each record's
                // DocumentPath. Only the root's outer XML is returned.
                XmlDocument metadataDocument = ReadXmlDocument();
                XmlNamespaceManager nsManager = new XmlNamespaceManager(metadataDocument.NameTable);
                nsManager.AddNamespace("pfxns", DriveDataServices.MetadataNamespace);
                XmlDocument templateDocument = new XmlDocument();
                XmlElement rootElement = templateDocument.CreateElement("cl");
                rootElement.SetAttribute("n", clientName);
                string xpath = string.Format(
                    "//pfxns:Clients/pfxns:Client[ @ClientGuid = '{0}']/pfxns:MetadataList/pfxns:Metadata",
                    clientGuid.ToString());
                // Records are taken in document order. A client with no records gives just the cl
                // element carrying its name.
                XmlNodeList metadataList = metadataDocument.SelectNodes(xpath, nsManager);
                string documentPath;
                foreach (XmlNode metadataElement in metadataList)
                {
                    documentPath = metadataElement["DocumentPath"].InnerText;
                    // A path of one backslash is the client's root folder and adds no directory.
                    // Other paths lose one leading backslash before splitting, e.g. \Tax\Returns
                    // becomes Tax\Returns. Paths written by CreateMetadataXmlElement or
                    // UpdatePartialMetadata always start with a backslash.
                    if (documentPath != "\\")//Check added for root metadata entries
                    {
                        if (documentPath[0] == '\\')
                        {
                            documentPath = documentPath.Substring(1);
                        }
                        // Top-level directories start with parentCaseware false; the record's
                        // IsCaseware flag applies to its innermost directory.
                        Addnodes(
                            rootElement,
                            documentPath,
                            metadataElement["DirectoryCode"].InnerText,
                            false,
                            XmlConvert.ToBoolean(metadataElement["IsCaseware"].InnerText),
                            templateDocument);
                    }
                }
                xml = rootElement.OuterXml;
                rootElement = null;
                templateDocument = null;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing DocumentPath or an unparsable IsCaseware, ends
                // the whole build with this ApplicationException, and the original is kept as
                // InnerException.
                throw new ApplicationException("Client template generation failed.", ex);
            }
            return xml;
        }

        /// <summary>
        /// Adds the directory nodes of the given path below the given element of the
        /// client template.
        /// </summary>
        /// <param name="rootElement">Element under which the directories are added.</param>
        /// <param name="directoryName">Directory path separated by backslashes.</param>
        /// <param name="directoryCode">Code of the innermost directory.</param>
        /// <param name="parentCaseware">Whether the parent directory is a Caseware directory.</param>
        /// <param name="caseWare">Whether the innermost directory is a Caseware directory.</param>
        /// <param name="document">Template document used to create the elements.</param>
        private void Addnodes(XmlNode rootElement, string directoryName, string directoryCode, bool parentCaseware,
            bool caseWare, XmlDocument document)
        {
            // Splits off only the first path segment: "Tax\Returns\Final" gives "Tax" and
            // "Returns\Final", while "Tax" gives a single element.
            string[] nodes = directoryName.Split(new char[] { '\\' }, 2);
            // Looks for an existing child d element of that name, so directories shared by several
            // records are merged. The name is placed inside double quotes in the query.
            XmlNode directoryElement = rootElement.SelectSingleNode("d[@n=\"" + nodes[0] + "\"]");
            if (directoryElement == null)
            {
                XmlElement element = document.CreateElement("d");
                element.SetAttribute("n", nodes[0]);
                // A missing directory with more path below it: the whole chain is built at once.
                // The first and intermediate levels get cw equal to parentCaseware and no code;
                // only the innermost gets c. Example: "Tax\Returns\Final" under an empty root
                // creates Tax, Returns and Final, with Final carrying the code.
                if (nodes.Length > 1)
                {
                    element.SetAttribute("cw", parentCaseware.ToString());
                    XmlElement innerelement = element;
                    string[] targetnodes = nodes[1].Split(new char[] { '\\' });
                    // Creates every segment of the remainder except the last, each nested inside
                    // the one before.
                    for (int index = 0; index < (targetnodes.Length - 1); index++)
                    {
                        XmlElement tempInnerDirectoryElement = document.CreateElement("d");
                        tempInnerDirectoryElement.SetAttribute("n", targetnodes[index]);
                        tempInnerDirectoryElement.SetAttribute("cw", parentCaseware.ToString());
                        innerelement.AppendChild(tempInnerDirectoryElement);
                        innerelement = tempInnerDirectoryElement;
                    }
                    XmlElement innerdirectoryElement = document.CreateElement("d");
                    innerdirectoryElement.SetAttribute("n", targetnodes[targetnodes.Length - 1]);
                    // parentCaseware ? parentCaseware : caseWare gives the same result as
                    // parentCaseware || caseWare, so a Caseware parent marks the innermost
                    // directory too.
                    innerdirectoryElement.SetAttribute("cw", (parentCaseware ? parentCaseware : caseWare).ToString());
                    innerelement.AppendChild(innerdirectoryElement);
                    innerelement = innerdirectoryElement;
                    innerelement.SetAttribute("c", directoryCode);
                }
                else
                {
                    // A single segment not yet present is the innermost directory itself, so it
                    // takes the code and the Caseware flag.
                    element.SetAttribute("c", directoryCode);
                    element.SetAttribute("cw", (parentCaseware ? parentCaseware : caseWare).ToString());
                }
                // The new branch is attached to the parent only after it is fully built.
                rootElement.AppendChild(element);
            }
            else
            {
                // An existing directory with more path below it: recurse into it, passing its
                // stored cw as the new parentCaseware, so a Caseware flag spreads downward. An
                // existing directory with no remainder is left as it is, so its first code wins.
                // Example: "Tax" with code 5, then "Tax\Returns" with code 9, adds Returns under
                // Tax with c 9.
                if (nodes.Length > 1)
                    Addnodes(directoryElement, nodes[1], directoryCode,
                        Convert.ToBoolean(directoryElement.Attributes["cw"].InnerText), caseWare, document);
            }
        }

        /// <summary>
        /// Creates the client element with empty child elements and returns it.
        /// </summary>
        /// <param name="document">Input in XmlDocument to be used for creating
        /// an Xmlelement.</param>
        /// <returns>Returns an Xml element thats empty with the child named as 
        /// MetadataList</returns>
        private XmlElement CreateClientElement(XmlDocument document)
        {
            // Builds a Client skeleton with empty ClientGuid, OrganizationCode and OfficeId
            // attributes and empty ClientId, ClientName, HasPortal and MetadataList children, in
            // the same order as the filled overload.
            XmlAttribute attribute;
            XmlElement clientElement = document.CreateElement("Client", DriveDataServices.MetadataNamespace);
            // Attributes are created without a namespace, so XPath matches them as @ClientGuid
            // with no prefix, while the elements need pfxns.
            attribute = document.CreateAttribute("ClientGuid");
            clientElement.Attributes.Append(attribute);
            attribute = document.CreateAttribute("OrganizationCode");
            clientElement.Attributes.Append(attribute);
            attribute = document.CreateAttribute("OfficeId");
            clientElement.Attributes.Append(attribute);

            XmlElement element = document.CreateElement("ClientId", DriveDataServices.MetadataNamespace);
            clientElement.AppendChild(element);
            element = document.CreateElement("ClientName", DriveDataServices.MetadataNamespace);
            clientElement.AppendChild(element);
            element = document.CreateElement("HasPortal", DriveDataServices.MetadataNamespace);
            clientElement.AppendChild(element);

            element = document.CreateElement("MetadataList", DriveDataServices.MetadataNamespace);
            clientElement.AppendChild(element);

            return clientElement;
        }

        /// <summary>
        /// Creates the client element with empty child elements and returns it.
        /// </summary>
        /// <param name="document">Input in XmlDocument to be used for creating </param>
        /// <param name="metadata">Xmlelement.</param>
        /// <returns>Returns an Xml element thats empty with the child named as 
        /// MetadataList</returns>
        private XmlElement CreateClientElement(XmlDocument document, MetadataEntity metadata)
        {
            XmlAttribute attribute;
            // Fills the same layout from the entity's client fields. PopulateClient reads the
            // attribute after ClientGuid as OrganizationCode, and both PopulateClient and
            // ReadMetadata read ClientId, ClientName and HasPortal by position, so this order must
            // be kept.
            XmlElement clientElement = document.CreateElement("Client", DriveDataServices.MetadataNamespace);
            attribute = document.CreateAttribute("ClientGuid");
            // XmlConvert.ToString writes the guid in the lowercase hyphenated form that the lookup
            // queries compare against.
            attribute.InnerText = XmlConvert.ToString(metadata.ClientGuid);
            clientElement.Attributes.Append(attribute);

            attribute = document.CreateAttribute("OrganizationCode");
            attribute.InnerText = metadata.OrganizationCode;
            clientElement.Attributes.Append(attribute);

            attribute = document.CreateAttribute("OfficeId");
            attribute.InnerText = XmlConvert.ToString(metadata.OfficeId);
            clientElement.Attributes.Append(attribute);

            XmlElement element = document.CreateElement("ClientId", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.ClientId;
            clientElement.AppendChild(element);

            element = document.CreateElement("ClientName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.ClientName;
            clientElement.AppendChild(element);

            element = document.CreateElement("HasPortal", DriveDataServices.MetadataNamespace);
            // HasPortal is written as lowercase "true" or "false", the form XmlConvert.ToBoolean
            // reads back.
            element.InnerText = XmlConvert.ToString(metadata.HasPortal);
            clientElement.AppendChild(element);

            // The MetadataList starts empty; AddMetadata and UpdatePartialMetadata append records
            // to it.
            element = document.CreateElement("MetadataList", DriveDataServices.MetadataNamespace);
            clientElement.AppendChild(element);

            return clientElement;
        }

        /// <summary>
        /// Creates an empty metadata node container within a report.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private XmlElement CreateMetadataXmlElement(XmlDocument document)
        {
            // Builds an empty Metadata record: an unset DocumentGuid attribute and one empty child
            // per field, in the same order as the filled overload.
            XmlElement metadataElement = document.CreateElement("Metadata", DriveDataServices.MetadataNamespace);
            XmlAttribute attributeDocumentGuid = document.CreateAttribute("DocumentGuid");
            metadataElement.Attributes.Append(attributeDocumentGuid);
            metadataElement.AppendChild(document.CreateElement("ProjectGuid", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ProjectId", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ProjectName", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ProjectBudgetEndDate", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("DocumentPath", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("DirectoryCode", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("FileName", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("DisplayName", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Version", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Emails", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ClassCode", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ClassName", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("SubclassCode", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("SubclassName", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ExpirationDate", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ExpectedReturn", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Keywords", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Description", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Year", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Status", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("CreatedUser", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("CreatedDate", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("ModifiedUser", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("LastModified", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("CheckedoutUser", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("CheckedoutDate", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("LastDownloaded", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("State", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("UploadFlag", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("IsPublished", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("PublishArea", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("CabinetCode", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("FolderCode", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("PublishComments", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Size", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("SourceFileName", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("IsCaseware", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("Source", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("DocumentId", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("TaskApprovedByUserId", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("TaskApprovedByUserKey", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("TaskAssignedToUserId", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("TaskAssignedToUserKey", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("TaskStatusCode", DriveDataServices.MetadataNamespace));
            metadataElement.AppendChild(document.CreateElement("TaskStatusName", DriveDataServices.MetadataNamespace));
            return metadataElement;
        }

        /// <summary>
        /// Creates an metadata node container within a report.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        private XmlElement CreateMetadataXmlElement(XmlDocument document, MetadataEntity metadata)
        {
            XmlAttribute attributeDocumentGuid;
            // Child order here defines the record layout that ReadMetadata and GetProjects read by
            // position. Adding, removing or reordering an element means changing those readers and
            // the empty overload to match.
            XmlElement metadataElement = document.CreateElement("Metadata", DriveDataServices.MetadataNamespace);
            attributeDocumentGuid = document.CreateAttribute("DocumentGuid");
            // The DocumentGuid attribute is the key that the update, delete, overwrite and lookup
            // queries match on.
            attributeDocumentGuid.Value = XmlConvert.ToString(metadata.DocumentGuid);

            metadataElement.Attributes.Append(attributeDocumentGuid);

            XmlElement element = document.CreateElement("ProjectGuid", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.ProjectGuid);
            metadataElement.AppendChild(element);

            element = document.CreateElement("ProjectId", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.ProjectId;
            metadataElement.AppendChild(element);

            element = document.CreateElement("ProjectName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.ProjectName;
            metadataElement.AppendChild(element);

            element = document.CreateElement("ProjectBudgetEndDate", DriveDataServices.MetadataNamespace);
            // Dates are written in Local serialization mode, the mode every reader in this class
            // uses to parse them.
            element.InnerText = XmlConvert.ToString(metadata.ProjectBudgetEndDate, XmlDateTimeSerializationMode.Local);
            metadataElement.AppendChild(element);

            element = document.CreateElement("DocumentPath", DriveDataServices.MetadataNamespace);
            // Appending string.Empty replaces a null DocumentPath with an empty string, and the
            // next line adds a leading backslash when it is missing. Both changes are written back
            // to the caller's entity, not only to the XML: "Tax" becomes "\Tax" and null becomes
            // "\".
            metadata.DocumentPath += string.Empty;
            metadata.DocumentPath = metadata.DocumentPath.StartsWith("\\") ? metadata.DocumentPath : ("\\" + metadata.DocumentPath);
            element.InnerText = metadata.DocumentPath;
            metadataElement.AppendChild(element);

            element = document.CreateElement("DirectoryCode", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.DirectoryCode);
            metadataElement.AppendChild(element);

            element = document.CreateElement("FileName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.FileName;
            metadataElement.AppendChild(element);

            element = document.CreateElement("DisplayName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.DisplayName;
            metadataElement.AppendChild(element);

            element = document.CreateElement("Version", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.Version);
            metadataElement.AppendChild(element);

            element = document.CreateElement("Emails", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.Emails;
            metadataElement.AppendChild(element);

            element = document.CreateElement("ClassCode", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.ClassCode);
            metadataElement.AppendChild(element);

            element = document.CreateElement("ClassName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.ClassName;
            metadataElement.AppendChild(element);

            element = document.CreateElement("SubclassCode", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.SubclassCode);
            metadataElement.AppendChild(element);

            element = document.CreateElement("SubclassName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.SubclassName;
            metadataElement.AppendChild(element);

            element = document.CreateElement("ExpirationDate", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.ExpirationDate, XmlDateTimeSerializationMode.Local);
            metadataElement.AppendChild(element);

            element = document.CreateElement("ExpectedReturn", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.ExpectedReturn, XmlDateTimeSerializationMode.Local);
            metadataElement.AppendChild(element);

            element = document.CreateElement("Keywords", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.Keywords;
            metadataElement.AppendChild(element);

            element = document.CreateElement("Description", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.Description;
            metadataElement.AppendChild(element);

            element = document.CreateElement("Year", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.Year;
            metadataElement.AppendChild(element);

            element = document.CreateElement("Status", DriveDataServices.MetadataNamespace);
            // Status and State are stored as integers; the readers parse them and cast them back
            // to the enums.
            element.InnerText = XmlConvert.ToString((int)metadata.Status);
            metadataElement.AppendChild(element);

            element = document.CreateElement("CreatedUser", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.CreatedUser;
            metadataElement.AppendChild(element);

            element = document.CreateElement("CreatedDate", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.CreatedDate, XmlDateTimeSerializationMode.Local);
            metadataElement.AppendChild(element);

            element = document.CreateElement("ModifiedUser", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.ModifiedUser;
            metadataElement.AppendChild(element);

            element = document.CreateElement("LastModified", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.LastModified, XmlDateTimeSerializationMode.Local);
            metadataElement.AppendChild(element);

            element = document.CreateElement("CheckedoutUser", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.CheckedoutUser;
            metadataElement.AppendChild(element);

            element = document.CreateElement("CheckedoutDate", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.CheckedoutDate, XmlDateTimeSerializationMode.Local);
            metadataElement.AppendChild(element);

            element = document.CreateElement("LastDownloaded", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.LastDownloaded, XmlDateTimeSerializationMode.Local);
            metadataElement.AppendChild(element);

            element = document.CreateElement("State", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString((int)metadata.State);
            metadataElement.AppendChild(element);

            element = document.CreateElement("UploadFlag", DriveDataServices.MetadataNamespace);
            // Booleans are written as lowercase "true" or "false"; the sync query compares
            // UploadFlag with the exact text "true".
            element.InnerText = XmlConvert.ToString(metadata.UploadFlag);
            metadataElement.AppendChild(element);

            element = document.CreateElement("IsPublished", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.IsPublished);
            metadataElement.AppendChild(element);

            element = document.CreateElement("PublishArea", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.PublishArea;
            metadataElement.AppendChild(element);

            element = document.CreateElement("CabinetCode", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.CabinetCode);
            metadataElement.AppendChild(element);

            element = document.CreateElement("FolderCode", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.FolderCode);
            metadataElement.AppendChild(element);

            element = document.CreateElement("PublishComments", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.PublishComments;
            metadataElement.AppendChild(element);

            element = document.CreateElement("Size", DriveDataServices.MetadataNamespace);
            // Size is stored as given, in bytes; some readers convert it to kilobytes.
            element.InnerText = XmlConvert.ToString(metadata.Size);
            metadataElement.AppendChild(element);

            element = document.CreateElement("SourceFileName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.SourceFileName;
            metadataElement.AppendChild(element);

            element = document.CreateElement("IsCaseware", DriveDataServices.MetadataNamespace);
            element.InnerText = XmlConvert.ToString(metadata.IsCaseware);
            metadataElement.AppendChild(element);

            element = document.CreateElement("Source", DriveDataServices.MetadataNamespace);
            // Source is stored by enum member name, which the readers parse back with Enum.Parse
            // ignoring case.
            element.InnerText = metadata.Source.ToString();
            metadataElement.AppendChild(element);

            element = document.CreateElement("DocumentId", DriveDataServices.MetadataNamespace);
            // DocumentId is written with ToString and parsed back with XmlConvert.ToInt32 or
            // int.Parse.
            element.InnerText = metadata.DocumentId.ToString();
            metadataElement.AppendChild(element);

            element = document.CreateElement("TaskApprovedByUserId", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.TaskApprovedByUserId;
            metadataElement.AppendChild(element);

            element = document.CreateElement("TaskApprovedByUserKey", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.TaskApprovedByUserKey.ToString();
            metadataElement.AppendChild(element);

            element = document.CreateElement("TaskAssignedToUserId", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.TaskAssignedToUserId;
            metadataElement.AppendChild(element);

            element = document.CreateElement("TaskAssignedToUserKey", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.TaskAssignedToUserKey.ToString();
            metadataElement.AppendChild(element);

            element = document.CreateElement("TaskStatusCode", DriveDataServices.MetadataNamespace);
            // TaskStatusCode is read back with XmlConvert.ToByte, so the stored text must lie
            // between 0 and 255.
            element.InnerText = metadata.TaskStatusCode.ToString();
            metadataElement.AppendChild(element);

            element = document.CreateElement("TaskStatusName", DriveDataServices.MetadataNamespace);
            element.InnerText = metadata.TaskStatusName;
            metadataElement.AppendChild(element);

            return metadataElement;
        }
        #endregion

        #region Organization
        /// <summary>
        /// Gets the client template for the given organization code
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="organizationCode"></param>
        /// <returns></returns>
        public string GetOrganizationTemplates(int officeId, string organizationCode)
        {
            StringBuilder templates = null;
            try
            {
                XPathDocument document = ReadXPathDocument();
                templates = new StringBuilder();

                // Selects the ClientName elements of all clients in the given organization and
                // office; the values are read in the order that SelectNodes returns them.
                string xPath = string.Format(
                    "//pfxns:Clients/pfxns:Client[ @OrganizationCode = '{0}' and @OfficeId = {1} ]/pfxns:ClientName",
                    organizationCode,
                    officeId);
                XPathNodeIterator iterator = SelectNodes(document, xPath, "pfxns", DriveDataServices.MetadataNamespace);
                // letter starts as '\0', which equals no letter, so the first name always adds an
                // entry.
                char letter = '\0';
                while (iterator.MoveNext())
                {
                    // Each name contributes its first character, with non-letters counted as 'A',
                    // and an entry is added only when it differs, ignoring case, from the previous
                    // entry. Example: names Alpha, apple, Beta, 9x give ",A,B,A": apple repeats A,
                    // and 9x counts as A after B. The order of names therefore matters, and a
                    // letter repeats when names are not grouped by initial.
                    char letterToCompareWith = iterator.Current.Value[0];
                    if (!char.IsLetter(letterToCompareWith))
                        letterToCompareWith = 'A';
                    if (char.ToUpper(letter) != char.ToUpper(letterToCompareWith))
                    {
                        // The stored letter keeps the case of the name that introduced it, e.g.
                        // "b" when a run starts with "beta".
                        letter = letterToCompareWith;
                        templates.Append("," + letter);
                    }
                }
                // Drops the leading comma, giving e.g. "A,B"; with no clients the result is the
                // empty string.
                if (templates.Length > 0)
                {
                    templates.Remove(0, 1);
                }

            }
            catch { throw; }
            return templates.ToString();
        }
        #endregion
    }
}
