// Stand-in for the document server, written from the client's calls. The upload handler of the
// web-page controls (Portal/upload.ashx). A file comes in three POSTs told apart by the flags
// header: 100 carries the metadata (Base64 UTF-8 XML, doc_metadata or, for the client's portal
// area, cp_metadata) and is answered with the same XML completed (do_documentguid, do_title,
// UploadStatus or PublishStatus true, or false with the reason in do_description); 010 sends the
// file with that answer as its metadata; 001 files the document and answers the same way.
// documentstatus A adds a new document, C checks a new version in over the document named by
// do_documentguid. The session comes as the DskTSSOAuth query value or, from a page that sends its
// cookies, as the SecureAuth2 cookie. What arrives goes into the store like any other document.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Linq;
using MELRILIX.Document.Services.Entity;

namespace DocumentServer
{
    public class PortalUploadHandler : IHttpHandler
    {
        /// <summary>
        /// An upload between its first and last step (here and in the portal web service).
        /// </summary>
        internal class Upload
        {
            public MetadataEntity Metadata;
            public string UserId;
            public bool Received;
        }

        private static readonly Dictionary<Guid, Upload> _uploads = new Dictionary<Guid, Upload>();

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            XElement packet = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(request.Headers[Tags.Metadata] ?? string.Empty)));
            string status = packet.Name == "cp_metadata" ? "PublishStatus" : "UploadStatus";
            try
            {
                lock (Store.Sync)
                {
                    HttpCookie cookie = request.Cookies["SecureAuth2"];
                    User user = Store.CheckSession(request.QueryString["DskTSSOAuth"] ?? (cookie == null ? null : cookie.Value));
                    try
                    {
                        Process(request, packet, Store.Data, user);
                        Store.Save();
                    }
                    catch
                    {
                        Store.Load();
                        throw;
                    }
                }
                packet.SetElementValue(status, true);
            }
            catch (Exception ex)
            {
                packet.SetElementValue(status, false);
                packet.SetElementValue("do_description", ex.Message);
            }
            context.Response.AddHeader(Tags.Metadata, Convert.ToBase64String(Encoding.UTF8.GetBytes(packet.ToString(SaveOptions.DisableFormatting))));
        }

        private static void Process(HttpRequest request, XElement packet, Store store, User user)
        {
            string flags = request.Headers[Tags.Flags];
            if (flags == "100")
            {
                MetadataEntity metadata = packet.Name == "cp_metadata" ? ClientArea(request, packet, store, user)
                    : request.Headers[Tags.DocumentStatus] == "C" ? CheckIn(request, packet, store, user) : Add(packet, store, user);
                Begin(metadata, user);
                packet.SetElementValue("do_documentguid", metadata.DocumentGuid);
                packet.SetElementValue("do_title", metadata.DisplayName);
                packet.SetElementValue("do_description", metadata.Description ?? string.Empty);
                return;
            }
            Upload upload = Find(new Guid((string)packet.Element("do_documentguid")), user);
            string file = Store.VersionFile(upload.Metadata);
            if (flags == "010")
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (FileStream stream = File.Create(file))
                    request.InputStream.CopyTo(stream);
                upload.Received = true;
            }
            else if (flags == "001")
            {
                if (!upload.Received)
                    throw new ApplicationException("The file of " + upload.Metadata.DisplayName + " did not arrive.");
                Document document = store.Documents.FirstOrDefault(d => d.Metadata.DocumentGuid == upload.Metadata.DocumentGuid);
                if (document != null && document.Metadata.Version + 1 != upload.Metadata.Version)
                    throw new ApplicationException("The document " + document.Metadata.DisplayName + " changed on the server meanwhile; please try again.");
                FileDocument(store, user, upload.Metadata, new FileInfo(file).Length,
                    upload.Metadata.IsPublished ? DocumentHistoryAuditTypes.Published : DocumentHistoryAuditTypes.CheckedIn, upload.Metadata.Description);
                _uploads.Remove(upload.Metadata.DocumentGuid);
                packet.SetElementValue("do_description", upload.Metadata.Description ?? string.Empty);
            }
            else
                throw new ApplicationException("Unknown upload step " + flags + ".");
        }

        /// <summary>
        /// doc_metadata of a new document, as the upload control builds it from the page's
        /// metadata: its name is the source file name.
        /// </summary>
        private static MetadataEntity Add(XElement p, Store store, User user)
        {
            MetadataEntity m = new MetadataEntity();
            m.ClientGuid = new Guid((string)p.Element("do_clientguid"));
            Guid project;
            if (Guid.TryParse((string)p.Element("do_projectguid"), out project))
                m.ProjectGuid = project;
            DateTime expiry;
            if (DateTime.TryParse((string)p.Element("do_expirydate"), out expiry))
                m.ExpirationDate = expiry;
            m.DocumentPath = (string)p.Element("do_staticpath");
            m.DisplayName = (string)p.Element("do_sourcefilename");
            m.Keywords = (string)p.Element("do_keyword");
            m.ClassCode = (int)p.Element("do_classcode");
            m.SubclassCode = (int)p.Element("do_subclasscode");
            m.Year = (string)p.Element("do_taxyear");
            m.IsCaseware = (bool)p.Element("do_caseware");
            return NewDocument(m, store, user, false);
        }

        /// <summary>
        /// cp_metadata: a new document for the client's portal area, into the cabinet folder given.
        /// </summary>
        private static MetadataEntity ClientArea(HttpRequest request, XElement p, Store store, User user)
        {
            if (!string.Equals(request.Headers["UserId"], user.UserId, StringComparison.OrdinalIgnoreCase))
                throw new ApplicationException("The upload is not for the signed-in user.");
            MetadataEntity m = new MetadataEntity();
            m.ClientGuid = new Guid((string)p.Element("do_clientguid"));
            m.DocumentPath = (string)p.Element("do_staticpath");
            m.DisplayName = (string)p.Element("do_title");
            m.Keywords = (string)p.Element("do_keyword");
            return NewPortalDocument(m, (int)p.Element("do_cabinetcode"), (int)p.Element("do_foldercode"), store, user);
        }

        /// <summary>
        /// The next version of a document that is free for the caller: checked in, or kept checked
        /// out to the caller when keepcheckedout is set; the comments become its description.
        /// </summary>
        private static MetadataEntity CheckIn(HttpRequest request, XElement p, Store store, User user)
        {
            Document document = store.FindDocument(new Guid((string)p.Element("do_documentguid")), user);
            Store.CheckNotHeld(document, user);
            bool keepCheckedOut = string.Equals(request.Headers[Tags.KeepCheckedOut], "True", StringComparison.OrdinalIgnoreCase);
            MetadataEntity m = Store.Copy(document.Metadata);
            m.Version = (short)(m.Version + 1);
            m.Description = (string)p.Element("do_description");
            m.Emails = string.Join(";", new[] { Tags.TOMailAddress, Tags.CCMailAddress }
                .Select(h => Encoding.UTF8.GetString(Convert.FromBase64String(request.Headers[h] ?? string.Empty))).Where(a => a.Length > 0));
            m.Status = keepCheckedOut ? DocumentStatus.CheckedOut : DocumentStatus.CheckedIn;
            m.State = keepCheckedOut ? DocumentState.CheckedOut : DocumentState.CheckedIn;
            m.CheckedoutUser = keepCheckedOut ? user.UserId : null;
            m.CheckedoutDate = keepCheckedOut ? DateTime.Now : DateTime.MinValue;
            m.ModifiedUser = user.UserId;
            m.LastModified = DateTime.Now;
            return m;
        }

        #region Shared with the portal web service
        internal static void Begin(MetadataEntity metadata, User user)
        {
            _uploads[metadata.DocumentGuid] = new Upload { Metadata = metadata, UserId = user.UserId };
        }

        internal static Upload Find(Guid documentGuid, User user)
        {
            Upload upload;
            if (!_uploads.TryGetValue(documentGuid, out upload) || upload.UserId != user.UserId)
                throw new ApplicationException("No upload of this document was started.");
            return upload;
        }

        internal static void End(Guid documentGuid)
        {
            _uploads.Remove(documentGuid);
        }

        /// <summary>
        /// Checks a new document's name, client, class and directory, and fills in what the
        /// server gives it; no other document of the client's directory may have its name.
        /// </summary>
        internal static MetadataEntity NewDocument(MetadataEntity m, Store store, User user, bool addDirectory)
        {
            if (string.IsNullOrEmpty(m.DisplayName) || m.DisplayName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || m.DisplayName.Contains("\\"))
                throw new ApplicationException("\"" + m.DisplayName + "\" is not a valid document name.");
            store.Complete(m, user, addDirectory);
            if (store.Documents.Select(d => d.Metadata).Any(d => d.ClientGuid == m.ClientGuid && d.Status != DocumentStatus.Deleted && d.DocumentGuid != m.DocumentGuid
                && d.DocumentPath == m.DocumentPath && string.Equals(d.DisplayName, m.DisplayName, StringComparison.OrdinalIgnoreCase)))
                throw new ApplicationException("A document named " + m.DisplayName + " already exists in " + m.ClientName + m.DocumentPath + ".");
            if (m.DocumentGuid == Guid.Empty)
                m.DocumentGuid = Guid.NewGuid();
            m.FileName = m.DocumentGuid.ToString().ToUpper() + Path.GetExtension(m.DisplayName);
            m.SourceFileName = m.DisplayName;
            m.Version = 1;
            m.Status = DocumentStatus.CheckedIn;
            m.State = DocumentState.CheckedIn;
            m.CreatedUser = m.ModifiedUser = user.UserId;
            m.CreatedDate = m.LastModified = DateTime.Now;
            m.UploadFlag = true;
            if (string.IsNullOrEmpty(m.Year))
                m.Year = DateTime.Today.Year.ToString();
            return m;
        }

        /// <summary>
        /// A new document published to a cabinet folder of a client that has a portal; it takes
        /// the company's default class and subclass.
        /// </summary>
        internal static MetadataEntity NewPortalDocument(MetadataEntity m, int cabinetCode, int folderCode, Store store, User user)
        {
            Client client = store.FindClient(m.ClientGuid, user);
            if (!client.HasPortal)
                throw new ApplicationException("The client " + client.ClientName + " has no portal.");
            CabinetsEntity cabinet = store.Cabinets.FirstOrDefault(c => c.OrganizationCode == client.OrganizationCode && c.CabinetCode == cabinetCode);
            if (cabinet == null || cabinet.Folders == null || !cabinet.Folders.Any(f => f.FolderCode == folderCode))
                throw new ApplicationException("Cabinet " + cabinetCode + " / folder " + folderCode + " not found.");
            Organization organization = store.FindOrganization(store.FindOffice(client.OfficeId, user), client.OrganizationCode);
            m.ClassCode = int.Parse(organization.Configs.First(c => c.Name == "SYSDEFCLASS").Value);
            m.SubclassCode = int.Parse(organization.Configs.First(c => c.Name == "SYSDEFSUBCLASS").Value);
            m.IsPublished = true;
            m.CabinetCode = cabinetCode;
            m.FolderCode = folderCode;
            m.PublishArea = cabinet.PublishArea.ToString();
            return NewDocument(m, store, user, false);
        }

        /// <summary>
        /// Files an upload whose file has arrived: a new document (checked once more, its
        /// directory added to the client when new) or the next version of its document.
        /// </summary>
        internal static void FileDocument(Store store, User user, MetadataEntity m, long size, DocumentHistoryAuditTypes type, string comments)
        {
            Document document = store.Documents.FirstOrDefault(d => d.Metadata.DocumentGuid == m.DocumentGuid);
            if (document == null)
            {
                NewDocument(m, store, user, true);
                m.DocumentId = store.Documents.Select(d => d.Metadata.DocumentId).DefaultIfEmpty(0).Max() + 1;
                document = new Document();
                store.Documents.Add(document);
            }
            m.Size = (int)size;
            document.Metadata = m;
            store.AddHistory(document, type, comments, user.UserId);
        }
        #endregion
    }
}
