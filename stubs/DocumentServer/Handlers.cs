// Stand-in for the document server, written from the client's calls. The HTTP handlers at the
// office's DocumentUrl: checkin.ashx (add and check in, two steps), checkout.ashx, download.ashx
// scan.ashx and client.ashx (the office's own upkeep of its clients). Metadata travels in headers
// as Base64 UTF-8 XML of the entity; files travel as a zip of one entry. A failure answers 500
// with the DocumentWebException XML the client reads.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.Utility.Zip;

namespace DocumentServer
{
    public abstract class HandlerBase : IHttpHandler
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            try
            {
                lock (Store.Sync)
                {
                    User user = Store.CheckSession(context.Request.QueryString["DskTSSOAuth"]);
                    try
                    {
                        Process(context, Store.Data, user);
                        Store.Save();
                    }
                    catch
                    {
                        Store.Load();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                context.Response.ClearHeaders();
                context.Response.ClearContent();
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/xml";
                context.Response.Write(DocumentWebException.GetExceptionXML(ex));
            }
        }

        protected abstract void Process(HttpContext context, Store store, User user);

        protected static object Decode(HttpRequest request, string header, Type type)
        {
            if (string.IsNullOrEmpty(request.Headers[header]))
                throw new ApplicationException("The request has no " + header + " header.");
            return MetadataSerializer.Deserialize(Encoding.UTF8.GetString(Convert.FromBase64String(request.Headers[header])), type);
        }

        protected static string Encode(object entity)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(MetadataSerializer.Serialize(entity, entity.GetType())));
        }

        protected static bool Flag(HttpRequest request, string header)
        {
            bool value;
            return bool.TryParse(request.Headers[header], out value) && value;
        }

        /// <summary>
        /// The uploaded file: the first entry of the zip body, or the body itself.
        /// </summary>
        protected static byte[] ReadBody(HttpRequest request)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            return Flag(request, Tags.IsCompressed) ? new MemoryUnZip(body.ToArray()).UnZip(1) : body.ToArray();
        }

        /// <summary>
        /// Answers with the metadata header and the file of its version, zipped when asked.
        /// </summary>
        protected static void SendDocument(HttpContext context, MetadataEntity metadata)
        {
            byte[] content = File.ReadAllBytes(Store.VersionFile(metadata));
            bool compress = Flag(context.Request, Tags.ShouldCompress);
            if (compress)
            {
                MemoryZip zip = new MemoryZip();
                zip.AddByteArray(content, metadata.DisplayName, metadata.LastModified);
                content = zip.CloseMemoryZip();
            }
            context.Response.AddHeader(Tags.Metadata, Encode(metadata));
            context.Response.AddHeader(Tags.IsCompressed, compress.ToString());
            context.Response.ContentType = "application/octet-stream";
            context.Response.BinaryWrite(content);
        }
    }

    /// <summary>
    /// flags 100: checks the metadata and answers with the metadata the document will get and the
    /// document's present metadata (documentmetadata). flags 011: takes the zipped file with both
    /// back and stores it as the next version, or as version 1 of a new document; keepcheckedout
    /// leaves a checked-in document checked out to the caller.
    /// </summary>
    public class CheckInHandler : HandlerBase
    {
        protected override void Process(HttpContext context, Store store, User user)
        {
            string flags = context.Request.Headers[Tags.Flags];
            bool keepCheckedOut = Flag(context.Request, Tags.KeepCheckedOut);
            MetadataEntity request = (MetadataEntity)Decode(context.Request, Tags.Metadata, typeof(MetadataEntity));
            Document document = store.Documents.FirstOrDefault(d => d.Metadata.DocumentGuid == request.DocumentGuid);
            MetadataEntity metadata = Prepare(store, user, document, request, keepCheckedOut, flags == "011");
            if (flags == "100")
            {
                context.Response.AddHeader(Tags.Metadata, Encode(metadata));
                context.Response.AddHeader(Tags.DocumentMetadata, Encode(document == null ? metadata : document.Metadata));
                return;
            }
            if (flags != "011")
                throw new ApplicationException("Unknown check-in step " + flags + ".");
            MetadataEntity present = (MetadataEntity)Decode(context.Request, Tags.DocumentMetadata, typeof(MetadataEntity));
            if (document != null && present.Version != document.Metadata.Version)
                throw new ApplicationException("The document " + metadata.DisplayName + " changed on the server meanwhile; please try again.");

            byte[] content = ReadBody(context.Request);
            string file = Store.VersionFile(metadata);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, content);
            metadata.Size = content.Length;
            if (document == null)
            {
                document = new Document();
                store.Documents.Add(document);
            }
            document.Metadata = metadata;
            store.AddHistory(document, DocumentHistoryAuditTypes.CheckedIn, metadata.Description, user.UserId);
            context.Response.AddHeader(Tags.Metadata, Encode(metadata));
        }

        private static MetadataEntity Prepare(Store store, User user, Document document, MetadataEntity request, bool keepCheckedOut, bool addDirectory)
        {
            MetadataEntity metadata;
            if (document == null)
            {
                if (request.DocumentGuid == Guid.Empty || string.IsNullOrEmpty(request.DisplayName))
                    throw new ApplicationException("A new document needs its guid and name.");
                metadata = Store.Copy(request);
                store.Complete(metadata, user, addDirectory);
                metadata.Version = 1;
                metadata.FileName = metadata.DocumentGuid.ToString().ToUpper() + Path.GetExtension(string.IsNullOrEmpty(request.FileName) ? request.DisplayName : request.FileName);
                metadata.SourceFileName = string.IsNullOrEmpty(request.SourceFileName) ? request.DisplayName : request.SourceFileName;
                metadata.CreatedUser = user.UserId;
                metadata.CreatedDate = DateTime.Now;
                metadata.DocumentId = store.Documents.Select(d => d.Metadata.DocumentId).DefaultIfEmpty(0).Max() + 1;
                metadata.IsPublished = false;
                if (string.IsNullOrEmpty(metadata.Year))
                    metadata.Year = DateTime.Today.Year.ToString();
            }
            else
            {
                if (document.Metadata.Status != DocumentStatus.CheckedOut || !string.Equals(document.Metadata.CheckedoutUser, user.UserId, StringComparison.OrdinalIgnoreCase))
                    throw new ApplicationException("The document " + document.Metadata.DisplayName + " is not checked out to you.");
                metadata = Store.Copy(document.Metadata);
                metadata.Version = (short)(metadata.Version + 1);
                metadata.Description = request.Description;
                metadata.Emails = request.Emails;
            }
            metadata.Size = request.Size;
            metadata.ModifiedUser = user.UserId;
            metadata.LastModified = DateTime.Now;
            metadata.LastDownloaded = DateTime.MinValue;
            metadata.UploadFlag = true;
            metadata.Status = keepCheckedOut ? DocumentStatus.CheckedOut : DocumentStatus.CheckedIn;
            metadata.State = keepCheckedOut ? DocumentState.Normal : DocumentState.CheckedIn;
            metadata.CheckedoutUser = keepCheckedOut ? user.UserId : null;
            metadata.CheckedoutDate = keepCheckedOut ? DateTime.Now : DateTime.MinValue;
            if (!keepCheckedOut)
                metadata.ExpectedReturn = DateTime.MinValue;
            return metadata;
        }
    }

    /// <summary>
    /// Checks the document out to the caller (for direct edit when directedit is set) and sends
    /// its latest version.
    /// </summary>
    public class CheckOutHandler : HandlerBase
    {
        protected override void Process(HttpContext context, Store store, User user)
        {
            MetadataEntity request = (MetadataEntity)Decode(context.Request, Tags.Metadata, typeof(MetadataEntity));
            Document document = store.FindDocument(request.DocumentGuid, user);
            Store.CheckNotHeld(document, user);
            bool directEdit = Flag(context.Request, Tags.IsDirectEdit);
            MetadataEntity m = document.Metadata;
            m.Status = DocumentStatus.CheckedOut;
            // as the client keeps a document checked out to its user (it marks a direct edit itself)
            m.State = DocumentState.Normal;
            m.CheckedoutUser = user.UserId;
            m.CheckedoutDate = DateTime.Now;
            m.ExpectedReturn = request.ExpectedReturn;
            m.Emails = request.Emails;
            store.AddHistory(document, directEdit ? DocumentHistoryAuditTypes.DirectEdit : DocumentHistoryAuditTypes.CheckedOut, request.Description, user.UserId);
            SendDocument(context, m);
        }
    }

    /// <summary>
    /// Sends a copy of the document: its latest version, or the earlier version the metadata
    /// names.
    /// </summary>
    public class DownloadHandler : HandlerBase
    {
        protected override void Process(HttpContext context, Store store, User user)
        {
            MetadataEntity request = (MetadataEntity)Decode(context.Request, Tags.Metadata, typeof(MetadataEntity));
            Document document = store.FindDocument(request.DocumentGuid, user);
            MetadataEntity m = Store.Copy(document.Metadata);
            bool older = request.Version > 0 && request.Version < m.Version;
            if (older)
                m.Version = request.Version;
            m.LastDownloaded = DateTime.Now;
            store.AddHistory(document, older ? DocumentHistoryAuditTypes.VersionDocumentDownloaded : DocumentHistoryAuditTypes.Download, older ? "Version " + m.Version : null, user.UserId);
            SendDocument(context, m);
        }
    }

    /// <summary>
    /// Scanned documents go to the caller's scan area on the server. flags 100 checks that the
    /// name is free (or overwritescandoc is set), flags 011 stores the zipped file; both answer
    /// with the status header 200.
    /// </summary>
    public class ScanHandler : HandlerBase
    {
        protected override void Process(HttpContext context, Store store, User user)
        {
            if (context.Request.Headers[Tags.DocumentType] != "s")
                throw new ApplicationException("Only scan documents (doctype s) are taken here.");
            ScanEntity scan = (ScanEntity)Decode(context.Request, Tags.ScanMetadata, typeof(ScanEntity));
            string file = Store.ScanFile(user.UserId, scan.Name);
            if (File.Exists(file) && !Flag(context.Request, Tags.OverwriteScanDoc))
                throw new ApplicationException("A scan document named " + scan.Name + " already exists.");
            string flags = context.Request.Headers[Tags.Flags];
            if (flags == "011")
            {
                byte[] content = ReadBody(context.Request);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, content);
            }
            else if (flags != "100")
                throw new ApplicationException("Unknown scan step " + flags + ".");
            context.Response.AddHeader("status", "200");
        }
    }

    /// <summary>
    /// Not called by the client: the office's own upkeep of its client list, as an administrator
    /// does it on the server. A POST of ClientId, ClientName and OrganizationCode adds the client
    /// to the caller's office, or changes the one with that id; IsActive=false removes it from
    /// the lists. Answers the client's guid.
    /// </summary>
    public class ClientHandler : HandlerBase
    {
        protected override void Process(HttpContext context, Store store, User user)
        {
            HttpRequest request = context.Request;
            Office office = store.FindOffice(user.OfficeId, user);
            if (string.IsNullOrEmpty(request.Form["ClientId"]))
                throw new ApplicationException("The request names no ClientId.");
            Client client = store.Clients.FirstOrDefault(c => c.OfficeId == office.OfficeId && c.ClientId == request.Form["ClientId"]);
            if (client == null)
            {
                client = new Client { ClientGuid = Guid.NewGuid(), ClientId = request.Form["ClientId"], OfficeId = office.OfficeId, Created = DateTime.Now };
                store.Clients.Add(client);
            }
            client.ClientName = request.Form["ClientName"] ?? client.ClientName;
            client.OrganizationCode = store.FindOrganization(office, request.Form["OrganizationCode"] ?? client.OrganizationCode).Code;
            client.IsActive = request.Form["IsActive"] != "false";
            client.Updated = DateTime.Now;
            context.Response.Write(client.ClientGuid);
        }
    }
}
