// Stand-in for the document server, written from the client's calls. The portal web service of the
// web-page controls (Portal/PortalWebService.asmx) that puts new documents into a client's
// collaboration area: ValidateDocument checks the document and starts its upload, UploadFile
// appends each chunk to the file named by the document guid, AddDocument files the document in
// the store, published to its cabinet folder.
using System;
using System.IO;
using System.Linq;
using System.Web.Services;
using MELRILIX.Document.Services.Entity;
using PortalCheckInDocumentEntity = MELRILIX.Document.Entity.Document.PortalCheckInDocumentEntity;

namespace DocumentServer
{
    [WebService(Namespace = "http://tempuri.org/PDS/Service1")]
    [WebServiceBinding(Name = "WebPortalServicesSoap", Namespace = "http://tempuri.org/PDS/Service1")]
    public class PortalWebService : ServiceBase
    {
        /// <summary>
        /// CurrentDocumentName "true" when the document can be added, with the cabinet and folder
        /// it goes to in CurrentDocumentPath; otherwise "false" with the reason there.
        /// </summary>
        [WebMethod]
        public void ValidateDocument(ref PortalCheckInDocumentEntity portalCheckInDocumentInfo, string userId)
        {
            PortalCheckInDocumentEntity document = portalCheckInDocumentInfo;
            portalCheckInDocumentInfo = Run(false, (s, u) =>
            {
                CheckUser(userId, u);
                try
                {
                    MetadataEntity m = new MetadataEntity();
                    m.DocumentGuid = new Guid(document.DocumentGuid);
                    m.ClientGuid = new Guid(document.ClientGuid);
                    m.DocumentPath = document.PortalCheckInFilePath;
                    m.DisplayName = document.PortalCheckInSourceFileName;
                    m.PublishComments = document.PortalComments;
                    if (s.Documents.Any(d => d.Metadata.DocumentGuid == m.DocumentGuid))
                        throw new ApplicationException("The document " + m.DocumentGuid + " exists already.");
                    PortalUploadHandler.NewPortalDocument(m, document.CabinetCode, document.FolderCode, s, u);
                    string file = Store.VersionFile(m);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllBytes(file, new byte[0]);
                    PortalUploadHandler.Begin(m, u);
                    CabinetsEntity cabinet = s.Cabinets.First(c => c.OrganizationCode == m.OrganizationCode && c.CabinetCode == m.CabinetCode);
                    document.CurrentDocumentName = "true";
                    document.CurrentFileName = m.FileName;
                    document.CurrentDocumentPath = cabinet.CabinetName + "\\" + cabinet.Folders.First(f => f.FolderCode == m.FolderCode).FolderName;
                }
                catch (ApplicationException ex)
                {
                    document.CurrentDocumentName = "false";
                    document.CurrentDocumentPath = ex.Message;
                }
                return document;
            });
        }

        /// <summary>
        /// The first contentLength bytes of the chunk go to the end of the file.
        /// </summary>
        [WebMethod]
        public void UploadFile(byte[] documentContent, long contentLength, string filePath)
        {
            Run(false, (s, u) =>
            {
                string name = filePath.Substring(filePath.LastIndexOfAny(new[] { '/', '\\' }) + 1);
                PortalUploadHandler.Upload upload = PortalUploadHandler.Find(new Guid(Path.GetFileNameWithoutExtension(name)), u);
                if (contentLength < 0 || contentLength > documentContent.Length)
                    throw new ApplicationException("The chunk holds " + documentContent.Length + " bytes, not " + contentLength + ".");
                using (FileStream stream = new FileStream(Store.VersionFile(upload.Metadata), FileMode.Append))
                    stream.Write(documentContent, 0, (int)contentLength);
                return true;
            });
        }

        /// <summary>
        /// Files the document once all of its FileSize bytes have arrived.
        /// </summary>
        [WebMethod]
        public void AddDocument(ref PortalCheckInDocumentEntity portalCheckInDocumentInfo, string userId)
        {
            PortalCheckInDocumentEntity document = portalCheckInDocumentInfo;
            portalCheckInDocumentInfo = Run(true, (s, u) =>
            {
                CheckUser(userId, u);
                PortalUploadHandler.Upload upload = PortalUploadHandler.Find(new Guid(document.DocumentGuid), u);
                long size = new FileInfo(Store.VersionFile(upload.Metadata)).Length;
                if (size != document.FileSize)
                    throw new ApplicationException(size + " of the " + document.FileSize + " bytes of " + upload.Metadata.DisplayName + " arrived.");
                PortalUploadHandler.FileDocument(s, u, upload.Metadata, size, DocumentHistoryAuditTypes.Published, document.PortalComments);
                PortalUploadHandler.End(upload.Metadata.DocumentGuid);
                document.CurrentDocumentName = upload.Metadata.DisplayName;
                document.CurrentFileName = upload.Metadata.FileName;
                document.DocumentVersion = upload.Metadata.Version;
                return document;
            });
        }

        private static void CheckUser(string userId, User user)
        {
            if (!string.Equals(userId, user.UserId, StringComparison.OrdinalIgnoreCase))
                throw new ApplicationException("The upload is not for the signed-in user.");
        }
    }
}
