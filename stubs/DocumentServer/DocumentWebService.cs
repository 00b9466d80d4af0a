// Stand-in for the document server, written from the client's calls. The document web service of
// an office (DocumentWebservice/DocumentWebService.asmx): the operations of the client's proxy, with
// the same names, parameters and entity types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;
using System.Xml.Serialization;
using MELRILIX.Document.Services.Entity;

namespace DocumentServer
{
    /// <summary>
    /// Answers the office's document operations from the shared store: each web method hands a
    /// lambda to Run, which receives the store and the calling user, passing true for the
    /// operations that change a document and false for the reads. Lookups through FindOffice,
    /// FindClient or FindDocument come before a result is built, and most list reads keep only rows
    /// of the caller's account, the office named or the client named. The changing operations call
    /// Store.CheckNotHeld before editing, except UnLock and UpdateDocumentHistory, and each adds a
    /// history entry through AddHistory, while ValidateMetadata, UpdateMetadata and Publish return
    /// their result through the ref parameter.
    /// </summary>
    [WebService(Namespace = "http://profxdocument/services/DocumentWebService")]
    [WebServiceBinding(Name = "DocumentWebServiceSoap", Namespace = "http://profxdocument/services/DocumentWebService")]
    public class DocumentWebService : ServiceBase
    {
        #region Organization
        [WebMethod]
        public string GetAccountOfficeInfo(string userId)
        {
            return Run(false, (s, u) =>
            {
                if (!string.Equals(userId, u.UserId, StringComparison.OrdinalIgnoreCase))
                    throw new ApplicationException("The office information of another user cannot be read.");
                return s.OrganizationsXml(u);
            });
        }

        [WebMethod]
        public void GetClientsCountTemplate(int officeId, string organizationCode, ref int clientsCount, ref string templates)
        {
            int count = 0;
            templates = Run(false, (s, u) =>
            {
                s.FindOrganization(s.FindOffice(officeId, u), organizationCode);
                count = s.ClientsOf(officeId, organizationCode).Count();
                return s.OrganizationTemplates(officeId, organizationCode);
            });
            clientsCount = count;
        }

        [WebMethod]
        public AccountEntityList GetAccounts()
        {
            return Run(false, (s, u) => { AccountEntityList list = new AccountEntityList(); list.AddRange(s.Accounts.Where(a => a.AccountId == u.AccountId)); return list; });
        }

        [WebMethod]
        public ClassEntityList GetClasses(string organizationCode)
        {
            return Run(false, (s, u) => { ClassEntityList list = new ClassEntityList(); list.AddRange(s.Classes.Where(c => c.OrganizationCode == organizationCode && c.AccountId == u.AccountId)); return list; });
        }

        [WebMethod]
        public YearEntityList GetYears(int accountId)
        {
            return Run(false, (s, u) => { YearEntityList list = new YearEntityList(); list.AddRange(s.Years.Where(y => y.AccountId == accountId && accountId == u.AccountId)); return list; });
        }

        [WebMethod]
        public CabinetsEntityList GetCabinets(string organizationCode)
        {
            return Run(false, (s, u) => { CabinetsEntityList list = new CabinetsEntityList(); list.AddRange(s.Cabinets.Where(c => c.OrganizationCode == organizationCode && c.AccountId == u.AccountId)); return list; });
        }

        [WebMethod]
        public List<FileAssignedStatus> GetFileAssignmentStatusList()
        {
            return Run(false, (s, u) => s.FileAssignedStatuses);
        }

        /// <summary>
        /// Users of the office (or of every office of the account when searchMultiOffice), whose id,
        /// name and office name contain the texts given; searchType "T" leaves out the caller
        /// (task assignment to someone else). The XML: Users/User[@FirstName,@LastName,@UserID,
        /// @UserKey,@OfficeId,@OfficeName].
        /// </summary>
        [WebMethod]
        public string GetUsers(string organizationCode, int localOfficeId, string userIdSearchText, string userNameSearchText, string officeNameSearchText, bool searchMultiOffice, string searchType, string userId)
        {
            return Run(false, (s, u) => new XElement("Users",
                from user in s.Users
                let office = s.Offices.FirstOrDefault(o => o.OfficeId == user.OfficeId)
                where office != null && user.AccountId == u.AccountId && (searchMultiOffice || user.OfficeId == localOfficeId)
                    && Store.Like(user.UserId, "%" + userIdSearchText) && Store.Like(user.FirstName + " " + user.LastName, "%" + userNameSearchText)
                    && Store.Like(office.Name, "%" + officeNameSearchText)
                    && !(searchType == "T" && string.Equals(user.UserId, userId, StringComparison.OrdinalIgnoreCase))
                orderby user.LastName, user.FirstName
                select new XElement("User", new XAttribute("FirstName", user.FirstName), new XAttribute("LastName", user.LastName),
                    new XAttribute("UserID", user.UserId), new XAttribute("UserKey", user.UserKey),
                    new XAttribute("OfficeId", user.OfficeId), new XAttribute("OfficeName", office.Name))).ToString(SaveOptions.DisableFormatting));
        }
        #endregion

        #region Clients
        [WebMethod]
        public ClientGroupEntityList GetClientGroups(int officeId, string organizationCode)
        {
            return Run(false, (s, u) =>
            {
                s.FindOffice(officeId, u);
                ClientGroupEntityList list = new ClientGroupEntityList();
                list.AddRange(s.ClientGroups.Where(g => g.OfficeId == officeId && g.OrganizationCode == organizationCode).OrderBy(g => g.ClientGroupName));
                return list;
            });
        }

        /// <summary>
        /// The clients of the office added, changed or removed after the given time, as
        /// Clients/ClientEntity with no namespace.
        /// </summary>
        [WebMethod]
        public string GetClientListByLastUpdatedDate(int officeId, DateTime lastUpdatedDate)
        {
            return Run(false, (s, u) =>
            {
                s.FindOffice(officeId, u);
                ClientEntityList list = new ClientEntityList();
                list.AddRange(s.Clients.Where(c => c.OfficeId == officeId && c.Updated > lastUpdatedDate).Select(c => s.ToEntity(c, lastUpdatedDate)));
                StringWriter writer = new StringWriter();
                new XmlSerializer(typeof(ClientEntityList), new XmlRootAttribute("Clients")).Serialize(writer, list);
                return writer.ToString();
            });
        }

        [WebMethod]
        public ClientEntityList GetClientsByClientGroupGuid(string clientGroupGuid, int officeId, string organizationCode)
        {
            return Run(false, (s, u) =>
            {
                s.FindOffice(officeId, u);
                ClientEntityList list = new ClientEntityList();
                list.AddRange(s.ClientsOf(officeId, organizationCode).Where(c => c.ClientGroupGuid == new Guid(clientGroupGuid)).Select(c => s.ToEntity(c, DateTime.MinValue)));
                return list;
            });
        }

        /// <summary>
        /// clientName is a LIKE pattern ("A" starts with A, "%ab" contains ab, "[^B-Z]" neither
        /// B to Z); clientId matches anywhere in the id.
        /// </summary>
        [WebMethod]
        public ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId)
        {
            return Run(false, (s, u) =>
            {
                s.FindOrganization(s.FindOffice(officeId, u), organizationCode);
                ClientEntityList list = new ClientEntityList();
                list.AddRange(s.ClientsOf(officeId, organizationCode).Where(c => Store.Like(c.ClientName, clientName) && Store.Like(c.ClientId, "%" + clientId)).Select(c => s.ToEntity(c, DateTime.MinValue)));
                return list;
            });
        }

        [WebMethod]
        public ClientEntity GetClient(Guid clientGuid)
        {
            return Run(false, (s, u) => s.ToEntity(s.FindClient(clientGuid, u), DateTime.MinValue));
        }

        [WebMethod]
        public ClientEntity GetClientByProject(Guid projectGuid)
        {
            return Run(false, (s, u) =>
            {
                ProjectEntity project = s.Projects.FirstOrDefault(p => p.ProjectGuid == projectGuid);
                if (project == null)
                    throw new ApplicationException("Project not found.");
                return s.ToEntity(s.FindClient(project.ClientGuid, u), DateTime.MinValue);
            });
        }

        [WebMethod]
        public string GetClientTemplate(Guid clientGuid, string clientName)
        {
            return Run(false, (s, u) => s.ClientTemplate(s.FindClient(clientGuid, u), clientName));
        }

        [WebMethod]
        public ProjectEntityList GetProjects(Guid clientGuid)
        {
            return Run(false, (s, u) =>
            {
                s.FindClient(clientGuid, u);
                ProjectEntityList list = new ProjectEntityList();
                list.AddRange(s.Projects.Where(p => p.ClientGuid == clientGuid).OrderBy(p => p.ProjectId));
                return list;
            });
        }
        #endregion

        #region Documents
        [WebMethod]
        public DocumentEntityList GetDocuments(Guid clientGuid)
        {
            return GetDocumentsByFolderCode(clientGuid, -1);
        }

        /// <summary>
        /// The documents of one client directory; -1 (from GetDocuments) takes them all.
        /// </summary>
        [WebMethod]
        public DocumentEntityList GetDocumentsByFolderCode(Guid clientGuid, int folderCode)
        {
            return Run(false, (s, u) =>
            {
                s.FindClient(clientGuid, u);
                DocumentEntityList list = new DocumentEntityList();
                list.AddRange(s.Documents.Select(d => d.Metadata)
                    .Where(m => m.ClientGuid == clientGuid && m.Status != DocumentStatus.Deleted && (folderCode < 0 || m.DirectoryCode == folderCode))
                    .OrderBy(m => m.DisplayName, StringComparer.OrdinalIgnoreCase).Select(Store.ToEntity));
                return list;
            });
        }

        /// <summary>
        /// With checkPrivilege the caller must also have the right to the document's client (of an
        /// office of the caller's account). The lists ask so for each document they show, locked
        /// and checked-out ones too; the commands that change a document check that it is free.
        /// </summary>
        [WebMethod]
        public MetadataEntity GetMetadata(Guid documentGuid, bool checkPrivilege)
        {
            return Run(false, (s, u) =>
            {
                Document document = s.FindDocument(documentGuid, u);
                if (checkPrivilege)
                    s.FindClient(document.Metadata.ClientGuid, u);
                return document.Metadata;
            });
        }

        [WebMethod]
        public DocumentHistoryEntityList GetHistory(Guid documentGuid)
        {
            return Run(false, (s, u) =>
            {
                DocumentHistoryEntityList list = new DocumentHistoryEntityList();
                list.AddRange(s.FindDocument(documentGuid, u).History.OrderByDescending(h => h.AuditDate));
                return list;
            });
        }

        [WebMethod]
        public void UpdateDocumentHistory(Guid documentGuid, char auditType, string auditComments, string userId)
        {
            Run(true, (s, u) =>
            {
                if (!Enum.IsDefined(typeof(DocumentHistoryAuditTypes), (int)auditType))
                    throw new ApplicationException("Unknown audit type " + auditType + ".");
                s.AddHistory(s.FindDocument(documentGuid, u), (DocumentHistoryAuditTypes)auditType, auditComments, u.UserId);
                return true;
            });
        }

        /// <summary>
        /// Fills the names of the codes; false when another document of the client's directory
        /// already has this name.
        /// </summary>
        [WebMethod]
        public bool ValidateMetadata(ref MetadataEntity metadata)
        {
            MetadataEntity checkedMetadata = Store.Copy(metadata);
            bool valid = Run(false, (s, u) =>
            {
                s.Complete(checkedMetadata, u, false);
                return !s.Documents.Select(d => d.Metadata).Any(m => m.ClientGuid == checkedMetadata.ClientGuid && m.Status != DocumentStatus.Deleted
                    && m.DocumentGuid != checkedMetadata.DocumentGuid && m.DocumentPath == checkedMetadata.DocumentPath
                    && string.Equals(m.DisplayName, checkedMetadata.DisplayName, StringComparison.OrdinalIgnoreCase));
            });
            metadata = checkedMetadata;
            return valid;
        }

        /// <summary>
        /// Takes over the properties the user edits: client, class, subclass, year, project,
        /// directory, expiration, keywords, description, e-mails, Caseware and task assignment.
        /// </summary>
        [WebMethod]
        public void UpdateMetadata(ref MetadataEntity metadata)
        {
            MetadataEntity changes = metadata;
            metadata = Run(true, (s, u) =>
            {
                Document document = s.FindDocument(changes.DocumentGuid, u);
                Store.CheckNotHeld(document, u);
                MetadataEntity m = Store.Copy(document.Metadata);
                m.ClientGuid = changes.ClientGuid;
                m.ClassCode = changes.ClassCode;
                m.SubclassCode = changes.SubclassCode;
                m.Year = changes.Year;
                m.ProjectGuid = changes.ProjectGuid;
                m.DocumentPath = changes.DocumentPath;
                m.ExpirationDate = changes.ExpirationDate;
                m.Keywords = changes.Keywords;
                m.Description = changes.Description;
                m.Emails = changes.Emails;
                m.IsCaseware = changes.IsCaseware;
                m.TaskAssignedToUserId = changes.TaskAssignedToUserId;
                m.TaskAssignedToUserKey = changes.TaskAssignedToUserKey;
                m.TaskApprovedByUserId = changes.TaskApprovedByUserId;
                m.TaskApprovedByUserKey = changes.TaskApprovedByUserKey;
                m.TaskStatusCode = changes.TaskStatusCode;
                FileAssignedStatus status = s.FileAssignedStatuses.FirstOrDefault(f => f.Code == changes.TaskStatusCode);
                m.TaskStatusName = status == null ? null : status.Name;
                s.Complete(m, u, true);
                m.ModifiedUser = u.UserId;
                m.LastModified = DateTime.Now;
                document.Metadata = m;
                s.AddHistory(document, DocumentHistoryAuditTypes.PropertyChanged, changes.Description, u.UserId);
                return m;
            });
        }

        [WebMethod]
        public MetadataEntity RenameDocument(Guid documentGuid, string documentNewName, string comments)
        {
            return Run(true, (s, u) =>
            {
                Document document = s.FindDocument(documentGuid, u);
                Store.CheckNotHeld(document, u);
                documentNewName = (documentNewName ?? string.Empty).Trim();
                if (documentNewName.Length == 0 || documentNewName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || documentNewName.Contains("\\"))
                    throw new ApplicationException("\"" + documentNewName + "\" is not a valid document name.");
                string oldName = document.Metadata.DisplayName;
                document.Metadata.DisplayName = documentNewName;
                document.Metadata.ModifiedUser = u.UserId;
                document.Metadata.LastModified = DateTime.Now;
                s.AddHistory(document, DocumentHistoryAuditTypes.Renamed, string.IsNullOrEmpty(comments) ? oldName + " -> " + documentNewName : comments, u.UserId);
                return document.Metadata;
            });
        }

        /// <summary>
        /// The document leaves the lists; its versions and history stay on the server.
        /// </summary>
        [WebMethod]
        public void DeleteDocument(Guid documentGuid, bool deletePortalDocument)
        {
            Run(true, (s, u) =>
            {
                Document document = s.FindDocument(documentGuid, u);
                Store.CheckNotHeld(document, u);
                document.Metadata.Status = DocumentStatus.Deleted;
                document.Metadata.State = DocumentState.Deleted;
                if (deletePortalDocument)
                    document.Metadata.IsPublished = false;
                s.AddHistory(document, DocumentHistoryAuditTypes.Deleted, null, u.UserId);
                return true;
            });
        }

        [WebMethod]
        public MetadataEntity CancelCheckOutDocument(Guid documentGuid, string comments, string email)
        {
            return Run(true, (s, u) =>
            {
                Document document = s.FindDocument(documentGuid, u);
                MetadataEntity m = document.Metadata;
                if (m.Status != DocumentStatus.CheckedOut)
                    throw new ApplicationException("The document " + m.DisplayName + " is not checked out.");
                Store.CheckNotHeld(document, u);
                m.Status = DocumentStatus.CheckedIn;
                m.State = DocumentState.CheckedIn;
                m.CheckedoutUser = null;
                m.CheckedoutDate = DateTime.MinValue;
                m.ExpectedReturn = DateTime.MinValue;
                m.Emails = email;
                s.AddHistory(document, DocumentHistoryAuditTypes.CancelCheckedOut, comments, u.UserId);
                return m;
            });
        }

        [WebMethod]
        public MetadataEntity Lock(Guid documentGuid, string comments)
        {
            return Run(true, (s, u) =>
            {
                Document document = s.FindDocument(documentGuid, u);
                Store.CheckNotHeld(document, u);
                if (document.Metadata.Status == DocumentStatus.CheckedOut)
                    throw new ApplicationException("Check the document " + document.Metadata.DisplayName + " in before locking it.");
                document.Metadata.Status = DocumentStatus.Locked;
                s.AddHistory(document, DocumentHistoryAuditTypes.Locked, comments, u.UserId);
                return document.Metadata;
            });
        }

        [WebMethod]
        public MetadataEntity UnLock(Guid documentGuid, string comments)
        {
            return Run(true, (s, u) =>
            {
                Document document = s.FindDocument(documentGuid, u);
                if (document.Metadata.Status != DocumentStatus.Locked)
                    throw new ApplicationException("The document " + document.Metadata.DisplayName + " is not locked.");
                document.Metadata.Status = DocumentStatus.CheckedIn;
                s.AddHistory(document, DocumentHistoryAuditTypes.UnLocked, comments, u.UserId);
                return document.Metadata;
            });
        }

        /// <summary>
        /// Publishes to the cabinet folder named in the metadata.
        /// </summary>
        [WebMethod]
        public bool Publish(ref MetadataEntity metadataEntity)
        {
            MetadataEntity request = metadataEntity;
            metadataEntity = Run(true, (s, u) =>
            {
                Document document = s.FindDocument(request.DocumentGuid, u);
                Store.CheckNotHeld(document, u);
                CabinetsEntity cabinet = s.Cabinets.FirstOrDefault(c => c.OrganizationCode == document.Metadata.OrganizationCode && c.CabinetCode == request.CabinetCode);
                if (cabinet == null || cabinet.Folders == null || !cabinet.Folders.Any(f => f.FolderCode == request.FolderCode))
                    throw new ApplicationException("Cabinet " + request.CabinetCode + " / folder " + request.FolderCode + " not found.");
                MetadataEntity m = document.Metadata;
                m.IsPublished = true;
                m.CabinetCode = request.CabinetCode;
                m.FolderCode = request.FolderCode;
                m.PublishArea = string.IsNullOrEmpty(request.PublishArea) ? cabinet.PublishArea.ToString() : request.PublishArea;
                m.PublishComments = request.PublishComments;
                s.AddHistory(document, DocumentHistoryAuditTypes.Published, request.PublishComments, u.UserId);
                return m;
            });
            return true;
        }
        #endregion
    }
}
