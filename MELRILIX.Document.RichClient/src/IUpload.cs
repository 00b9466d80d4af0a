/*
 * Declares a file uploader's late-bound COM surface: IUpload holds the commands and properties a
 * host calls, and IUploadComEventSource holds the events raised back to that host. Setter methods
 * take document, portal and cookie details, while the three sending methods each take a target URL
 * and a chunk size.
 */
namespace MELRILIX.Document.RichClient {
    using System;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("B25EE3FC-6428-475a-883A-268411E84C74")]
    public interface IUpload {
 
        void UploadFiles(string handlerURL, int chunkSize);

        void DeleteFiles(string filePaths);

        void SetDocumentInfo(int accountId, int officeId, string organizationCode, string organizationName, string clientGuid, string clientName, string staticPath, string folderCode, int userKey, string userId);

        void SetPortalDocumentInfo(bool isClientArea, string portalOrganizationCode, string clientId, int portalId);

        /// <summary>
        /// Takes each of the two cookies as a separate value and path, matching CookieInfo's four
        /// fields.
        /// </summary>
        void SetCookieInfo(string browIdValue, string browIdPath, string secureAuth2Value, string secureAuth2Path);

        void AddToClientArea(string remoteHostingURL, int chunkSize);

        void AddToCollaborationArea(string portalWebServiceURL, int chunkSize);

        string MetaData { 
            get; 
            set;
        }

        bool LogErrors { get; set; }
        
        string FileUploadStatus { get; set; }

        bool NeedCookies { get; set; }
    }

    [Guid("59505CFA-3D26-4493-BF40-30B20362417D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IUploadComEventSource {
        /// <summary>
        /// Fixed DispIds give each event a stable dispatch number for late-bound hosts.
        /// </summary>
        [DispId(1610743809)]
        void FileSelected(string filePath, string fileName);

        [DispId(1610743810)]
        void UploadStarted();

        [DispId(1610743811)]
        void GetMetaData(int fileIndex, string filePath);

        /// <summary>
        /// File counts arrive as integers, but byte sizes arrive as strings.
        /// </summary>
        [DispId(1610743812)]
        void ShowUploadStatus(int totalFileCount, int currentFileIndex, string totalFileSize, string uploadedFileSize);

        [DispId(1610743813)]
        void UploadCompleted();
    }
}
