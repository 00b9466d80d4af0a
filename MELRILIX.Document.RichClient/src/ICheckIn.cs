namespace MELRILIX.Document.RichClient {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Only IDispatch is exposed, so script hosts bind members by name at run time; the Guid must
    /// stay fixed for registered containers to find the interface.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("0541EE51-B338-4b86-8E4C-38B3E4EA2A42")]
    public interface ICheckIn {
        void CheckIn();

        bool LogErrors { get; set; }

        bool NeedCookies { get; set; }

        /// <summary>
        /// These four cookie properties carry the same values as the fields of CookieInfo.
        /// </summary>
        string Cookie_BROWID_Value { get; set;}

        string Cookie_BROWID_Path { get; set;}

        string Cookie_SecureAuth2_Value { get; set;}

        string Cookie_SecureAuth2_Path { get; set;}

        // Upload Related
        string FileUploadHandlerURL { get; set; }
        string XMLDocumentInfo { get; set; }
        int FileChunkSize { get; set; }
        int FileSizeThreshold { get; set; }

        // Client Area and Collaboration Area Related
        string EmailToAddress { get; set; }
        string EmailCCAddress { get; set; }
        bool IsAttachment { get; set; }
        bool UploadStatus { get; set; }
        string UploadStatusMessage { get; set; }

        // Other
        string Comments { get; set; }
        int CheckInType { get; set; }
    }

    /// <summary>
    /// Script handlers attach to these events by DispId, so the numbers must not change.
    /// </summary>
    [Guid("2E54719A-2586-4a36-9EE4-42DF5E0B1A34"),InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICheckInComEventSource {

        // ======================================================================
        // Uploader Events
        // ======================================================================
        
        /// <summary>
        /// This event is raised after the upload process is completed.
        /// </summary>
        [DispId(1610743826)]
        void UploadCompleted();
        
        /// <summary>
        /// This event is raised just before the uploading files begins.
        /// </summary>
        [DispId(1610743827)]
        void UploadStarted();
        
        /// <summary>
        /// This event is raised to show the progress of the upload process. 
        /// This progress includes the total number of bytes of the file and the number of bytes of the file that are uploaded. 
        /// The container can utilize this event to display the progress to the user.
        /// </summary>
        /// <param name="totalFileSize">Its the size of the file being uploaded.</param>
        /// <param name="uploadedFileSize">Its bytes of the file being uploaded.</param>
        [DispId(1610743812)]
        void ShowUploadStatus(string totalFileSize, string uploadedFileSize);
    }
}
