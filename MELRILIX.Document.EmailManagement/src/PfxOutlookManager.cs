/*
 * Connects Outlook mail items with the document service. It exports selected messages and their
 * attachments as temporary files, builds upload metadata for them and keeps the results in
 * ConnectedMailItems. UploadToDocument then shows the AddDocument form. The form's Load handler
 * fills its grid from that list, and its events reach back through FindOutlookMessageByID to
 * re-save messages, add HTML notices, remove attachments or move messages to Deleted Items.
 * ConvertOutlookSelectionForUpload must therefore run first, and ReleaseMessages empties the list
 * once the form closes. A separate queue path appends metadata to a shared XML file with
 * QueueForUploadOldLogic, and UploadMessageQueue later matches those entries to Sent Items by a
 * user property and adds them; SendAsAttachment goes the other way, copying stored documents into
 * a temp folder and attaching them to a new draft.
 */
using System;
using DevExpress.XtraEditors;
using AddinExpress.OL;
using Outlook = Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;

namespace MELRILIX.Document.EmailManagement
{

    /// <summary>
    /// Per-instance state lives in the fields below. The conversion call and the form handlers must
    /// run on the same instance, because ConnectedMailItems is only shared within it.
    /// </summary>
    public class PfxOutlookManager
    {
        /// <summary>
        /// Raised through OnBuildClientList with this instance as sender.
        /// </summary>
        public event MELRILIX.Document.EmailManagement.BuildClientListEventHandler BuildClientList;
        /// <summary>
        /// Raised through OnAddRecentFolder with this instance as sender.
        /// </summary>
        public event MELRILIX.Document.EmailManagement.AddRecentFolderEventHandler AddRecentFolder;
        /// <summary>
        /// Mail items whose COM references ClearMessageCache releases before it empties the list.
        /// </summary>
        private System.Collections.Generic.List<Outlook.MailItem> messageCache = new System.Collections.Generic.List<Outlook.MailItem>();
        /// <summary>
        /// Emptied by ClearClientInfoCache.
        /// </summary>
        private System.Collections.Generic.List<string[]> clientInfoCache = new System.Collections.Generic.List<string[]>();
        /// <summary>
        /// Holds one entry per exported message: its entry ID, the explorer's store ID, the message
        /// metadata and one metadata entry per attachment that was saved.
        /// ConvertOutlookSelectionForUpload fills it, the form handlers read it and ReleaseMessages
        /// empties it.
        /// </summary>
        private System.Collections.Generic.List<MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection> ConnectedMailItems = new System.Collections.Generic.List<MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection>();
        private System.Xml.XmlDocument ClientList;
        private delegate void WebViewHostMounter();

        /// <summary>
        /// Every field gets its value from an initializer, so the constructor has nothing to set.
        /// </summary>
        public PfxOutlookManager()
        {
        }
        /// <summary>
        /// Exports each selected item in the active explorer to a .msg file, saves each of its
        /// attachments to the user's temp folder, and records one ContainerFileMetadataCollection
        /// per message in ConnectedMailItems. Without a current user it only calls Login and
        /// exports nothing, so the caller has to invoke it again after signing in. Failures are
        /// handled per item: a failed attachment is logged and left out, a failed message is logged
        /// and not recorded, and any other error is swallowed.
        /// </summary>
        public void ConvertOutlookSelectionForUpload(MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo clientInfo)
        {
            if (ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
            {
                Outlook.Application app = (Outlook.Application)ADXAddinModule.CurrentInstance.HostApplication;
                
                // Selection is 1-based, like all Outlook collections, and its Count is read again
                // on each pass.
                for (int i = 1; i <= (app.ActiveExplorer().Selection.Count); i++)
                {
                    try
                    {
                        // A selected item that is not a MailItem makes this cast throw, and the
                        // empty catch at the end of the loop skips it without logging.
                        Outlook.MailItem message = (Outlook.MailItem)app.ActiveExplorer().Selection.Item(i);
                        MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection containerMetadataCollection = new MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection();
                        // The entry ID becomes ParentFileID, the key that FindOutlookMessageByID
                        // and the form handlers later use to find the message again.
                        containerMetadataCollection.ParentFileID = message.EntryID;
                        // The store ID is taken from the explorer's current folder, not from the
                        // message itself.
                        containerMetadataCollection.OutlookStoreID = app.ActiveExplorer().CurrentFolder.StoreID;

                        string subject = string.Empty;
                        if (message.Subject != null)
                        {
                            // Replace is case-sensitive and removes each listed token anywhere in
                            // the subject, not only at the start. "Re: Fwd: Plan" loses "Fwd:" and
                            // then "Re:", leaving "  Plan" with both spaces. A token such as "fW:"
                            // is not in the list and stays.
                            subject = message.Subject.Replace("FW:", string.Empty).Replace("Fw:", string.Empty).Replace("fw:", string.Empty).Replace("FWD:", string.Empty).Replace("Fwd:", string.Empty).Replace("fwd:", string.Empty).Replace("RE:", string.Empty).Replace("Re:", string.Empty).Replace("re:", string.Empty);
                        }
                        else
                        {
                            // A missing subject falls back to the sender name with "@" written as
                            // "(at)", so "x@y" becomes "x(at)y". If the sender name is null as
                            // well, the exception is swallowed by the outer catch and the item is
                            // skipped.
                            subject = message.SenderName.Replace("@", "(at)");
                        }

                        var TotalLength = subject.Length + MELRILIX.Document.PfxDocument.Classes.PfxDocumentServices.ApplicationDataPath.Length;
                        // Adds the subject length, the application data path length, the timestamp
                        // text length and 1 for the dash. With a 40-character subject, a
                        // 60-character path and a 20-character timestamp the sum is 121, so the
                        // branch below is skipped.
                        int maximumLength = TotalLength + message.CreationTime.ToUniversalTime().ToString().Length + 1;
                        if (maximumLength > 255)
                        {
                            // adjust for user paths
                            maximumLength = maximumLength - MELRILIX.Document.PfxDocument.Classes.PfxDocumentServices.ApplicationDataPath.Length;
                            //cut out timestamps
                            maximumLength = maximumLength - message.CreationTime.ToUniversalTime().ToString().Length;
                            maximumLength = maximumLength - 5; // legacy 
                            subject.Remove(maximumLength);
                        }
                        // Caps the subject at 64 characters before the timestamp is appended; a
                        // 100-character subject keeps characters 0 through 63.
                        if (subject.Length > 64)
                        {
                            subject = subject.Remove(64);
                        }
                        // The UTC creation time is formatted with the current culture, so its
                        // separators vary; any that are invalid in file names become dashes in the
                        // loop below. Two messages with the same cleaned subject and the same
                        // creation second get the same file name.
                        subject = subject + "-" + message.CreationTime.ToUniversalTime().ToString();
                        System.Collections.Generic.List<char> badChars = new System.Collections.Generic.List<char>();
                        // Both lists are merged, so a character counts as bad if either Path
                        // method reports it.
                        badChars.AddRange(System.IO.Path.GetInvalidFileNameChars());
                        badChars.AddRange(System.IO.Path.GetInvalidPathChars());

                        for (int j = 0; j < badChars.Count; j++)
                        {
                            subject = subject.Replace(badChars[j], '-');
                        }
                        subject = subject + ".msg";
                        try
                        {
                            // Builds Documents\UserSettingsFolder\UserId\UserTempFolder\name from
                            // the UserSettingsMonitor values. The attachments later go into this
                            // same folder, which is why it is created here before anything is
                            // saved.
                            string localPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+ System.IO.Path.DirectorySeparatorChar + MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.UserSettingsFolder + System.IO.Path.DirectorySeparatorChar + ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.UserTempFolder + System.IO.Path.DirectorySeparatorChar + subject;
                            System.IO.DirectoryInfo parent = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(localPath));
                            if (!parent.Exists)
                            {
                                parent.Create();
                            }

                            // olMSG writes the whole item, attachments included, as a single
                            // Outlook message file.
                            message.SaveAs(localPath, Outlook.OlSaveAsType.olMSG);

                            MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.TempFilesToDelete.Add(localPath);
                            // CreateEmailMetadata calls the document service. If it throws, the
                            // catch below logs the error and this message never reaches
                            // ConnectedMailItems.
                            containerMetadataCollection.ParentFileMetadata = this.CreateEmailMetadata(message, clientInfo, localPath);
                            
                            // Attachment indexes are 1-based, like Selection.
                            for (int k = 1; k <= message.Attachments.Count; k++)
                            {
                                Outlook.Attachment messageAttachment = message.Attachments.Item(k);
                                try
                                {
                                    string attachmentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+ System.IO.Path.DirectorySeparatorChar + MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.UserSettingsFolder + System.IO.Path.DirectorySeparatorChar + ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.UserTempFolder;
                                    string attachmentPath = attachmentFolder + System.IO.Path.DirectorySeparatorChar + messageAttachment.FileName;
                                    // When a file of that name already exists, the attachment goes
                                    // into a fresh subfolder named by a GUID in "N" format (32 hex
                                    // digits, no dashes). This way two attachments both called
                                    // report.pdf from different messages do not overwrite each
                                    // other.
                                    if (System.IO.File.Exists(attachmentPath))
                                    {
                                        attachmentFolder = attachmentFolder + System.IO.Path.DirectorySeparatorChar + Guid.NewGuid().ToString("N");
                                        System.IO.Directory.CreateDirectory(attachmentFolder);
                                        attachmentPath = attachmentFolder + System.IO.Path.DirectorySeparatorChar + messageAttachment.FileName;
                                    }
                                    // The resolved path must stay inside the chosen folder. A file
                                    // name such as "..\x.txt" resolves one level up and fails the
                                    // check; the IOException is then logged by the catch below, so
                                    // only that attachment is skipped.
                                    if (!IsInsideFolder(attachmentFolder, attachmentPath))
                                    {
                                        throw new System.IO.IOException("The attachment file name is not valid: " + messageAttachment.FileName);
                                    }
                                    messageAttachment.SaveAsFile(attachmentPath);
                                    // The attachment is saved before its metadata is built, and
                                    // its path goes into TempFilesToDelete only after both steps
                                    // succeed.
                                    containerMetadataCollection.ChildrenMetadataList.Add(this.CreateAttachmentMetadata(messageAttachment, clientInfo, attachmentPath));
                                    MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.TempFilesToDelete.Add(attachmentPath);
                                }
                                catch (Exception ex)
                                {
                                    MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(ex, false);
                                }
                                // Sits after the try/catch, so the attachment's COM reference is
                                // released whether or not it was saved.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(messageAttachment);
                            }
                            // Added only after the message file and every attachment attempt, so
                            // the collection can have fewer children than the message has
                            // attachments.
                            ConnectedMailItems.Add(containerMetadataCollection);
                        }
                        catch (Exception exc)
                        {
                            MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(exc, false);
                        }
                        // Runs after the inner try/catch, so the message wrapper is released
                        // whether or not its export succeeded.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(message);
                    }
                    catch { }
                }
            }
            else
            {
                ClientLogic.Classes.UserSessionManager.CurrentInstance.Login();
            }
        }

        /// <summary>
        /// Exports one given mail item to a .msg file in the same temp folder as the selection
        /// overload, with the same subject cleaning, 64-character cap and timestamp suffix. It does
        /// not create the folder, export attachments or add a ConnectedMailItems entry. The folder
        /// must already exist and a user must be signed in, since CurrentUser is dereferenced
        /// without a check. Errors from SaveAs reach the caller.
        /// </summary>
        public void ConvertOutlookSelectionForUpload(MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo clientInfo, Outlook.MailItem mailItem)
        {
                string subject = string.Empty;
                if (mailItem.Subject != null)
                {
                    subject = mailItem.Subject.Replace("FW:", string.Empty).Replace("Fw:", string.Empty).Replace("fw:", string.Empty).Replace("FWD:", string.Empty).Replace("Fwd:", string.Empty).Replace("fwd:", string.Empty).Replace("RE:", string.Empty).Replace("Re:", string.Empty).Replace("re:", string.Empty);
                }
                else
                {
                    subject = mailItem.SenderName.Replace("@", "(at)");
                }

                if (subject.Length > 64)
                {
                    subject = subject.Remove(64);
                }

                subject = subject + "-" + mailItem.CreationTime.ToUniversalTime().ToString();

                System.Collections.Generic.List<char> badChars = new System.Collections.Generic.List<char>();
                badChars.AddRange(System.IO.Path.GetInvalidFileNameChars());
                badChars.AddRange(System.IO.Path.GetInvalidPathChars());

                for (int j = 0; j < badChars.Count; j++)
                {
                    subject = subject.Replace(badChars[j], '-');
                }

                subject = subject + ".msg";

                string localPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.UserSettingsFolder
                    + System.IO.Path.DirectorySeparatorChar + ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + 
                    MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.UserTempFolder + System.IO.Path.DirectorySeparatorChar + subject;

                mailItem.SaveAs(localPath, Outlook.OlSaveAsType.olMSG);

                 // Add the saved document path to the UserSetting.
                try
                {
                    // Only a failure to record the path is caught here, and it is shown to the
                    // user rather than logged.
                    MELRILIX.Document.ClientLogic.Classes.UserSettingsMonitor.TempFilesToDelete.Add(localPath);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
        }

        /// <summary>
        /// Empties ConnectedMailItems from the last index down, so each Remove leaves the indexes
        /// still to visit unchanged. Afterwards no form handler finds a collection whose
        /// ParentFileID matches, so this must run only after the form is done with the messages.
        /// </summary>
        public void ReleaseMessages()
        {
            for (int i = ConnectedMailItems.Count - 1; i >= 0; i--)
            {
                object mail = ConnectedMailItems[i].ParentFile;
                Outlook.MailItem m = (Outlook.MailItem)mail;
                
                ConnectedMailItems.Remove(ConnectedMailItems[i]);
            }
        }
        /// <summary>
        /// Releases every cached MailItem before clearing, so the list never holds wrappers that
        /// were already released.
        /// </summary>
        private void ClearMessageCache()
        {
            foreach (Outlook.MailItem i in messageCache)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(i);
            }
            messageCache.Clear();
        }
        private void ClearClientInfoCache()
        {
            clientInfoCache.Clear();
        }
        /// <summary>
        /// Tests whether path resolves to somewhere under folder. The folder gets exactly one
        /// trailing separator before the prefix test, so for folder C:\T the path C:\T\a.txt passes
        /// while C:\T2\a.txt does not. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string folderFull = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(path).StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Builds metadata for an exported message file. It validates the session, then looks up
        /// the current user's account by AccountId. Client fields come from GetClient; if that
        /// lookup throws, a warning is logged and the metadata keeps OfficeId but has no client
        /// fields. DisplayName and FileName are both the file part of filePath, SourceFileName is
        /// the full path, and CreatedDate is the message's own creation time.
        /// </summary>
        private MELRILIX.Document.Services.Entity.MetadataEntity CreateEmailMetadata(Outlook.MailItem message, MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo clientInfo, string filePath)
        {
            MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ValidateSession();
            var accounts = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.GetAccounts();
            MELRILIX.Document.Services.Entity.AccountEntity account = accounts[MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.AccountId];

            MELRILIX.Document.Services.Entity.MetadataEntity m = new MELRILIX.Document.Services.Entity.MetadataEntity();
            m.AccountId = account.AccountId;
            try
            {
                MELRILIX.Document.Services.Entity.ClientEntity clientEntity = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.GetClient(clientInfo.OfficeId, clientInfo.ClientGuid);
                m.ClientGuid = clientEntity.ClientGuid;
                m.ClientId = clientEntity.ClientId;
                m.ClientName = clientEntity.ClientName;
                m.OrganizationCode = clientEntity.OrganizationCode;
            }
            catch
            {
                MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLogW("Metadata was created without a specific client:");
            }
            m.OfficeId = clientInfo.OfficeId;
            m.CreatedDate = message.CreationTime;
            m.CreatedUser = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId;
            m.DisplayName = System.IO.Path.GetFileName(filePath);
            m.FileName = System.IO.Path.GetFileName(filePath);
            m.FirmName = account.FirmName;
            m.SourceFileName = filePath;
            return m;
        }
        /// <summary>
        /// Follows the same steps as CreateEmailMetadata for a saved attachment, with two
        /// differences: FolderCode is copied from clientInfo, and CreatedDate is the start of the
        /// current day rather than a time taken from the attachment. For example, the file
        /// C:\T\abc\report.pdf yields DisplayName and FileName "report.pdf", with the full path as
        /// SourceFileName.
        /// </summary>
        public MELRILIX.Document.Services.Entity.MetadataEntity CreateAttachmentMetadata(Outlook.Attachment messageAttachment, MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo clientInfo, string filePath)
        {
            MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ValidateSession();
            MELRILIX.Document.Services.Entity.AccountEntityList accounts = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.GetAccounts();
            MELRILIX.Document.Services.Entity.AccountEntity account = accounts[MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.AccountId];

            MELRILIX.Document.Services.Entity.MetadataEntity m = new MELRILIX.Document.Services.Entity.MetadataEntity();
            m.AccountId = account.AccountId;
            
                try
                {
                    MELRILIX.Document.Services.Entity.ClientEntity clientEntity = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.GetClient(clientInfo.OfficeId, clientInfo.ClientGuid);
                    m.ClientGuid = clientEntity.ClientGuid;
                    m.ClientId = clientEntity.ClientId;
                    m.ClientName = clientEntity.ClientName;
                    m.OrganizationCode = clientEntity.OrganizationCode;
                }
                catch 
                {
                    MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLogW("File was uploaded without a specific client:");
                }
                // Today is local midnight, and ToUniversalTime shifts it by the local offset. West
                // of UTC the stored time falls later on the same day; east of UTC it falls on the
                // previous day.
                m.CreatedDate = System.DateTime.Today.ToUniversalTime();
                m.CreatedUser = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId;
                m.DisplayName = System.IO.Path.GetFileName(filePath);
                m.FileName = System.IO.Path.GetFileName(filePath);
                m.FirmName = account.FirmName;
                m.FolderCode = clientInfo.FolderCode;
                m.OfficeId = clientInfo.OfficeId;
                m.SourceFileName = filePath;
            return m;
        }
        /// <summary>
        /// Resolves an entry ID with GetItemFromID in the MAPI namespace, passing null for the
        /// store, and casts the result to MailItem; an item that is not mail makes the cast throw.
        /// The caller owns the returned wrapper, and every handler below releases it with
        /// ReleaseComObject.
        /// </summary>
        internal Microsoft.Office.Interop.Outlook.MailItem FindOutlookMessageByID(string EntryID, string ParentStoreID)
        {
            Microsoft.Office.Interop.Outlook.Application app = (Microsoft.Office.Interop.Outlook.Application)ADXAddinModule.CurrentInstance.HostApplication;
            Microsoft.Office.Interop.Outlook.NameSpace nSpace = app.GetNamespace("MAPI");
            Microsoft.Office.Interop.Outlook.MailItem im = (Microsoft.Office.Interop.Outlook.MailItem)app.GetNamespace("MAPI").GetItemFromID(EntryID, null);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(nSpace);
            return im;
        }
        //*************************SPOOL TO XML FILE*************************************
        public void QueueForUpload(MELRILIX.Document.Services.Entity.MetadataEntity mailItemMetadata, MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo clientInfo, string filePath, string EntryID)
        {
            //Determine file path
            string mailItemMetadataCacheFolder = string.Format("{0}{1}{2}{1}{3}{1}MailItemMetadataCache", Environment.GetFolderPath(Environment.SpecialFolder.Personal), System.IO.Path.DirectorySeparatorChar, UserSettings.Default.UserSettingsFolder, MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);
            if (!System.IO.Directory.Exists(mailItemMetadataCacheFolder))
            {
                System.IO.Directory.CreateDirectory(mailItemMetadataCacheFolder);
            }
            // MetadataEntity now uses a GUID instead of a string EntryId.
            string mailItemMetadataCachePath = System.IO.Path.Combine(mailItemMetadataCacheFolder, mailItemMetadata.DocumentGuid + ".xml");
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            xDoc.CreateDocumentType("EmailManagementMetadataCache", "http://docstore.example/schemas/Metadata.xsd", null, null);
            // EmCache is the root element; ConvertMetadataEntityToXml receives the document by ref
            // and adds the metadata node to it.
            System.Xml.XmlElement root = xDoc.CreateElement("EmCache");
            xDoc.AppendChild(root);
 
            // SourceFileName is set before the conversion so that the saved XML carries filePath.
            mailItemMetadata.SourceFileName = filePath; // Moved here because we use XML now.
            //Add node
            MELRILIX.Document.ClientLogic.Classes.DocumentFunctions.ConvertMetadataEntityToXml(mailItemMetadata, ref xDoc);

            //Serialize
            xDoc.Save(mailItemMetadataCachePath);
        }
        //****************** SPOOL TO CONFIG XML FILE ******************************************                                                  
        public void QueueForUploadOldLogic(MELRILIX.Document.Services.Entity.MetadataEntity mailItemMetadata, MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo clientInfo, string filePath, string EntryID)
        {
            //OldLogic
            string mailItemMetadataCachePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + System.IO.Path.DirectorySeparatorChar + MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + "MailItemMetadataCache.xml";
            // Appends metadata to the single shared file MailItemMetadataCache.xml, which
            // UploadMessageQueue reads, and queues EntryID in
            // UserSettings.Default.SaveToDocumentQueue. UploadMessageQueue compares each queue
            // entry with a user property on sent items and, lowercased, with the DocumentGuid text
            // of the Metadata nodes, so EntryID has to match both.
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
 
            mailItemMetadata.SourceFileName = filePath; // Moved here because we use XML now.
            System.IO.DirectoryInfo metadataCachePathChecker = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(mailItemMetadataCachePath));
            if (!metadataCachePathChecker.Exists)
            {
                metadataCachePathChecker.Create();
            }
            /* If the file doesn't exist, create one */
            if (System.IO.File.Exists(mailItemMetadataCachePath))
            {
                // An existing file is loaded so that earlier entries are kept and the new node
                // joins them. A file that is not valid XML makes Load throw, and then nothing is
                // queued.
                xDoc.Load(mailItemMetadataCachePath);
            }
            else
            {
                xDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                xDoc.CreateDocumentType("EmailManagementMetadataCache", "http://docstore.example/schemas/Metadata.xsd", null, null);
                System.Xml.XmlElement root = xDoc.CreateElement("EmCache");
                xDoc.AppendChild(root);                
            }

            MELRILIX.Document.ClientLogic.Classes.DocumentFunctions.ConvertMetadataEntityToXml(mailItemMetadata, ref xDoc);

            // Writes the whole document back as indented UTF-8, replacing the previous file.
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(mailItemMetadataCachePath, System.Text.Encoding.UTF8);
            writer.Formatting = System.Xml.Formatting.Indented;
            xDoc.WriteTo(writer);
            writer.Close();
            
            // The queue entry is added only after the XML has been written, so an error while
            // writing never leaves a queue entry without its node. The settings are saved
            // immediately so that the entry persists.
            UserSettings.Default.SaveToDocumentQueue.Add(EntryID);
            UserSettings.Default.Save();    
        }
        //************************SEND AS ATTACHMENT***************************************
        public bool SendAsAttachment(MELRILIX.Document.Services.Entity.DocumentEntity[] selectedDocuments)
        {
            //Initiate the tempFiles Cache
            System.Collections.Specialized.StringCollection tempFilesCache = new System.Collections.Specialized.StringCollection();
            // Downloads each selected document, copies it into the user's temp folder and attaches
            // the copy to a new mail draft, which is then displayed. Every return in this method
            // returns true. A download failure is logged with the flag set to true and ends the
            // call at once, so the draft is never shown and the settings are not saved in that
            // call. An empty array produces an empty draft with no subject.
            if (UserSettings.Default.TempFilesToDelete != null)
            {
                // Starts from the stored collection when there is one, so new temp paths join
                // those already recorded and are saved with them at the end.
                tempFilesCache = UserSettings.Default.TempFilesToDelete;
            }

            // The draft is created before the loop so each copy can be attached to it as soon as
            // it is made.
            Outlook.MailItem message = (Outlook.MailItem)((Outlook.Application)ADXAddinModule.CurrentInstance.HostApplication).CreateItem(Outlook.OlItemType.olMailItem);
            int attachmentPosition = 1;
 
            for (int i = 0; i < selectedDocuments.Length; i++)
            {
                //Download the selected documents locally so that we can attach them.
                try
                {
                    MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.Download(selectedDocuments[i].OfficeId, selectedDocuments[i].DocumentGuid.ToString());
                }
                catch (System.Runtime.InteropServices.COMException noDL)
                {
                    // All three catch blocks wrap the error in the same permission message,
                    // whatever its actual cause, and end the method.
                    Exception ex = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", noDL);
                    MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(ex, true);
                    return true;
                }
                catch (ApplicationException noDL)
                {
                    Exception ex = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", noDL);
                    MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(ex, true);
                    return true;
                }
                catch (Exception ex)
                {
                    Exception internalException = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", ex);
                    MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(internalException, true);
                    return true;
                }

                System.IO.FileInfo downloadedFile = new System.IO.FileInfo(MELRILIX.Document.ClientLogic.Classes.GeneralFunctions.GetDocumentLocation(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus, selectedDocuments[i].DocumentGuid.ToString(), selectedDocuments[i].DisplayName, selectedDocuments[i].Status, selectedDocuments[i].State, ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId));
                // Replace is case-sensitive: "...\CheckOut\a.docx" becomes "...\Download\a.docx",
                // while a path containing "\checkout\" is left unchanged.
                System.IO.FileInfo localFile = new System.IO.FileInfo(downloadedFile.FullName.Replace(@"\CheckIn\", @"\Download\").Replace(@"\CheckOut\", @"\Download\"));
                // The temp destination is built from UserSettings.Default values, not from the
                // UserSettingsMonitor ones used by the export methods.
                string destination = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+ System.IO.Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + System.IO.Path.DirectorySeparatorChar + ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + UserSettings.Default.UserTempFolder + System.IO.Path.DirectorySeparatorChar + localFile.Name;
                System.IO.FileInfo tempFile = new System.IO.FileInfo(destination);
                System.IO.DirectoryInfo tempDirectory = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(destination));
                if (!tempDirectory.Exists)
                {
                    tempDirectory.Create();
                }

                // Making copies
                //Delete the file if it exists already.
                try
                {
                    // The attributes are reset to Normal first so that a read-only copy left by an
                    // earlier run can be deleted. A failed delete is only logged, because CopyTo
                    // below is called with overwrite set anyway.
                    if (tempFile.Exists)
                    {
                        tempFile.Attributes = System.IO.FileAttributes.Normal;
                        tempFile.Delete();
                    }
                }
                catch (Exception ex)
                {
                    MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(ex, true);
                }

                localFile.CopyTo(destination, true);

                tempFilesCache.Add(destination);
                try
                {
                    // Removes the service's local copy once the temp copy exists; a failure here
                    // is only logged.
                    MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(selectedDocuments[i].OfficeId, selectedDocuments[i].DocumentGuid, false);
                }
                catch (Exception ex)
                {
                    MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(ex, false);
                }
                MELRILIX.Document.ClientLogic.DataSets.clientListCache.ClientRow cRow;
                try
                {
                    // The client row is looked up for the first document only, with a filter
                    // string built from its ClientGuid. If no row matches, [0] throws, the empty
                    // catch swallows it, and the subject stays empty.
                    cRow = (MELRILIX.Document.ClientLogic.DataSets.clientListCache.ClientRow)ClientLogic.Classes.UserSessionManager.ClientList.Client.Select("ClientGuid  = '" + selectedDocuments[0].ClientGuid + "'")[0];
                    if (attachmentPosition == 1)
                    {
                        message.Subject = cRow.ClientName + " - " + selectedDocuments[0].DisplayName;
                    }
                }
                catch { }
                // Attachments.Add receives the source path, the default type, the position and a
                // display name, here the file name of the temp copy.
                message.Attachments.Add(destination, System.Type.Missing, attachmentPosition, System.IO.Path.GetFileName(destination));
                tempFilesCache.Add(destination);
                MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(selectedDocuments[i].OfficeId, selectedDocuments[i].DocumentGuid, false);
            }
            // The settings are written once, after all documents are handled, and then the draft
            // is shown. ReleaseComObject afterwards drops only this method's reference to it.
            UserSettings.Default.TempFilesToDelete = tempFilesCache;
            UserSettings.Default.Save();
            message.Display(new object());
            System.Runtime.InteropServices.Marshal.ReleaseComObject(message);
            return true;
        }// end of send as attachment
        //******************UPLOAD MESSAGE QUEUE*********************************************                                                  
        public void UploadMessageQueue()
        {
            // Turns queued entries into stored documents once their messages have been sent. For
            // each entry in SaveToDocumentQueue it scans Sent Items for a sent message whose user
            // property holds the same value. It saves that message to the SourceFileName recorded
            // in the shared XML file, adds it to the document service, optionally publishes it,
            // and then drops the entry and its XML node. Entries with no sent match stay queued
            // for a later call, and both the XML file and the settings are written back at the
            // end.
            if (UserSettings.Default.SaveToDocumentQueue.Count > 0)
            {
                AddinModule mm = (AddinModule)ADXAddinModule.CurrentInstance;

                string mailItemMetadataCachePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + System.IO.Path.DirectorySeparatorChar + MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + "MailItemMetadataCache.xml";
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                try
                {
                    // If the shared file is missing or unreadable, every queued entry is discarded
                    // and the settings are saved, since nothing is left to describe those entries.
                    xDoc.Load(mailItemMetadataCachePath);
                }
                catch
                {
                    UserSettings.Default.SaveToDocumentQueue.Clear();
                    UserSettings.Default.Save();
                    return;
                }
                Outlook.MAPIFolder f = mm.OutlookApp.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail);
                // i indexes the queue, which shrinks as entries are handled; see the i--
                // adjustment below.
                for (int i = 0; i < UserSettings.Default.SaveToDocumentQueue.Count; i++)
                {
                    for (int j = 1; j <= f.Items.Count; j++)
                    {
                        try
                        {
                            // Items that are not mail fail this cast and are skipped by the empty
                            // catch at the bottom of the loop.
                            Outlook._MailItem mItem = (Outlook._MailItem)f.Items.Item(j);
                            // A message without the property yields null and is passed over.
                            object mail = mItem.UserProperties.Find("CCHUID", true);
                            Outlook.UserProperty prop = (Outlook.UserProperty)mail;
                            //Check if the sent message we just encountered has a match 
                            if (prop != null)
                            {
                                // Unsent messages are skipped even when they carry the property.
                                if (!mItem.Sent) continue;//Throw out and unsent messages
                                
                                if (prop.Value as string == UserSettings.Default.SaveToDocumentQueue[i])
                                {
                                    // The node is found by DocumentGuid text equal to the
                                    // lowercased queue entry, and XPath equality is
                                    // case-sensitive, so the XML must store that value in lower
                                    // case.
                                    System.Xml.XmlNode node = xDoc.SelectSingleNode("//Metadata[DocumentGuid='" + UserSettings.Default.SaveToDocumentQueue[i].ToLower() + "']");
                                    MELRILIX.Document.Services.Entity.MetadataEntity messageQueueMetadata = MELRILIX.Document.ClientLogic.Classes.DocumentFunctions.ConvertXmlToMetadataEntity(node);
                                    System.IO.DirectoryInfo informant = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(messageQueueMetadata.SourceFileName));
                                    if (!informant.Exists)
                                    {
                                        informant.Create();
                                    }
                                    // An error up to this point, such as a failing SaveAs, is
                                    // caught by the outer empty catch; the entry then stays queued
                                    // and is tried again on a later call.
                                    mItem.SaveAs(messageQueueMetadata.SourceFileName, Outlook.OlSaveAsType.olMSG);
                                    try
                                    {
                                        // IsPublished is captured before it is cleared for the
                                        // add, so the message can still be published afterwards.
                                        bool isPublished = messageQueueMetadata.IsPublished;
                                        messageQueueMetadata.UploadFlag = true;
                                        messageQueueMetadata.IsPublished = false;

                                        // Because MetadataEntity now uses GUIDs instead of strings
                                        MELRILIX.Document.Services.Entity.MetadataEntity temp = messageQueueMetadata;
                                        // DocumentGuid is set to Guid.Empty before
                                        // ValidateMetadata and AddDocument run.
                                        temp.DocumentGuid = Guid.Empty;

                                        MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ValidateMetadata(ref temp);
                                        MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.AddDocument(ref temp, temp.SourceFileName);

                                        //add notice text
                                        if (!UserSettings.Default.EmailDeletedFromInbox)
                                        {
                                            // The notice is placed in front of the existing HTML
                                            // body and saved to the sent message. The .msg file
                                            // written above was saved before this and does not
                                            // contain it.
                                            string noticeText = "<div style=\"border-bottom:1px solid #444444;border-top:1px solid #444444; background-color:#ecece6; font-family:arial, sans-serif\">";
                                            noticeText += "This message was saved to the client: " + temp.ClientName + "<br />";
                                            noticeText += "in the company: " + temp.OrganizationName + "<br />";
                                            noticeText += "ProSystem fx Document on " + System.DateTime.Now + "<br />";
                                            noticeText += "</div><br /><br />";
                                            mItem.HTMLBody = noticeText + mItem.HTMLBody;
                                            mItem.Save();
                                        }

                                        // Publishing ORs PublishAllVersion into State and copies
                                        // the publish area, cabinet code and folder code from the
                                        // original metadata. A publish failure is logged, but the
                                        // entry still counts as handled.
                                        if (isPublished)
                                        {
                                            try
                                            {
                                                temp.State = temp.State | MELRILIX.Document.Services.Entity.DocumentState.PublishAllVersion;
                                                temp.PublishArea = messageQueueMetadata.PublishArea;
                                                temp.CabinetCode = messageQueueMetadata.CabinetCode;
                                                temp.FolderCode = messageQueueMetadata.FolderCode;
                                                MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.Publish(ref temp);
                                            }
                                            catch (Exception ex)
                                            {
                                                string internalMessage = "Message \"" + mItem.Subject + "\" could not be published from the \"Sent Items\" folder: " + ex.Message;
                                                Exception internalException = new Exception(internalMessage, ex);
                                                MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(internalException, true);
                                            }
                                        }

                                        // Success and failure both remove the entry and its node,
                                        // so a failed add is not retried. With queue [A, B, C] and
                                        // A handled at i = 0, the list becomes [B, C]; i-- makes i
                                        // = -1, and the loop's i++ brings it back to 0, so B is
                                        // scanned next. The break ends the Sent Items scan for A.
                                        UserSettings.Default.TempFilesToDelete.Add(messageQueueMetadata.SourceFileName);
                                        UserSettings.Default.SaveToDocumentQueue.Remove(UserSettings.Default.SaveToDocumentQueue[i]);
                                        xDoc.DocumentElement.RemoveChild(node);
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(mail);
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(mItem);
                                        i--;
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Performs the same cleanup as the success path, plus a
                                        // log entry naming the message subject.
                                        UserSettings.Default.TempFilesToDelete.Add(messageQueueMetadata.SourceFileName);
                                        UserSettings.Default.SaveToDocumentQueue.Remove(UserSettings.Default.SaveToDocumentQueue[i]);
                                        xDoc.DocumentElement.RemoveChild(node);
                                        string internalMessage = "Message \"" + mItem.Subject + "\" could not be added from the \"Sent Items\" folder: " + ex.Message;
                                        Exception internalException = new Exception(internalMessage, ex);
                                        MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(internalException, true);
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(mail);
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(mItem);
                                        i--;
                                        break;
                                    }
                                }
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(mItem);
                        }
                        catch
                        {
                        }
                    }
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(f);
                // The rewritten file no longer holds nodes for handled entries. Saving the
                // settings persists the shorter queue and the temp paths added above.
                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(mailItemMetadataCachePath, System.Text.Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;
                xDoc.WriteTo(writer);
                writer.Close();
                UserSettings.Default.Save();
            }
        }  
        /// <summary>
        /// Shows the AddDocument dialog for clientInfo with this instance's handlers attached. The
        /// handlers run while the dialog is open and work on ConnectedMailItems, so
        /// ConvertOutlookSelectionForUpload has to fill that list first. Whatever the dialog
        /// returns, ReleaseMessages empties the list afterwards, and any exception is logged.
        /// </summary>
        public void UploadToDocument(MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo clientInfo)
        {
            try
            {
                MELRILIX.Document.ClientLogic.AddDocument form = new MELRILIX.Document.ClientLogic.AddDocument(clientInfo);
                form.DocumentsUpload += new MELRILIX.Document.ClientLogic.DocumentsUploadEventHandler(this.AddDocumentsForm_DocumentsUpload);
                form.BeforeDocumentsUpload += new MELRILIX.Document.ClientLogic.DocumentsUploadEventHandler(this.AddDocumentsForm_BeforeDocumentsUpload);
                form.DeleteFromParent += new MELRILIX.Document.ClientLogic.DeleteFromParentEventHandler(this.AddDocumentsForm_DeleteFromParent);
                form.DetachAndUpload += new MELRILIX.Document.ClientLogic.DetachAndUploadEventHandler(this.AddDocumentsForm_DetachAndUpload);
                form.ReleaseAllMessages += new MELRILIX.Document.ClientLogic.ReleaseAllMessagesEventHandler(this.AddDocumentsForm_ReleaseAllMessages);
                form.InterruptUpload += new MELRILIX.Document.ClientLogic.InterruptUploadEventHandler(this.AddDocumentsForm_InterruptUpload);
                form.Load += new EventHandler(AddDocumentsForm_Load);
                form.Disposed += new EventHandler(this.AddDocumentsForm_Disposed);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ReleaseMessages();
                }
                else
                {
                    ReleaseMessages();
                }
            }
            catch (Exception ex)
            {
                MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(ex);
            }
        }        
        private void AddDocumentsForm_InterruptUpload(object sender, MELRILIX.Document.ClientLogic.AddDocument.AddDocumentEventArgs upload)
        {
            // Method to interrupting upload process.
        }

        private void AddDocumentsForm_ReleaseAllMessages(object sender, System.EventArgs e)
        {
            // Lets the form drop all connections early; any handler that fires after this finds no
            // matching message.
            ReleaseMessages();
        }

        private void AddDocumentsForm_Disposed(object sender, System.EventArgs e)
        {
            // Runs when the form is disposed, including when Load disposes it because there are no
            // messages.
            ReleaseMessages();
        }
        private void AddDocumentsForm_Load(object sender, System.EventArgs e)
        {
            // Fills the form's grid with one group per connected message: the message metadata
            // first, then its attachments in order, so two attachments give [message, first,
            // second]. The entry ID is passed with each group, and the handlers below match event
            // parent IDs against that same ParentFileID. With no connected messages the form is
            // disposed at once.
            MELRILIX.Document.ClientLogic.AddDocument addDocs = (MELRILIX.Document.ClientLogic.AddDocument)sender;
            int numberOfConnections = 0;
            foreach (MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection collection in ConnectedMailItems)
            {
                MELRILIX.Document.Services.Entity.MetadataEntity[] fileList = null;
                if (collection.ChildrenMetadataList != null)
                {
                    fileList = new MELRILIX.Document.Services.Entity.MetadataEntity[collection.ChildrenMetadataList.Count + 1];
                    fileList[0] = collection.ParentFileMetadata;
                    for (int i = 0; i < collection.ChildrenMetadataList.Count; i++)
                    {
                        fileList[i + 1] = collection.ChildrenMetadataList[i];
                    }
                }
                else
                {
                    fileList = new MELRILIX.Document.Services.Entity.MetadataEntity[1];
                    fileList[0] = collection.ParentFileMetadata;
                }
                addDocs.PopulateFileToGrid(fileList, collection.ParentFileID);
                numberOfConnections++;
            }
            addDocs.PopulateGridEditors();
            if (numberOfConnections < 1)
            {
                addDocs.Dispose();
            }
        }      
        /// <summary>
        /// The sender is the uploaded attachment's MetadataEntity, not the form. For the message
        /// whose entry ID matches, this appends a notice to the end of the HTML body. When
        /// AttachmentRemovedOnSave is on, it asks before removing each attachment whose display
        /// name equals the attachment name with or without its extension. The notice is saved even
        /// when the user declines.
        /// </summary>
        private void AddDocumentsForm_DetachAndUpload(object sender, MELRILIX.Document.ClientLogic.AddDocument.DetachAndUploadEventArgs detach)
        {
            MELRILIX.Document.Services.Entity.MetadataEntity m = (MELRILIX.Document.Services.Entity.MetadataEntity)sender;
            foreach (MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection collection in ConnectedMailItems)
            {
                if (collection.ParentFileID == detach.parentID)
                {
                    Microsoft.Office.Interop.Outlook.MailItem i = FindOutlookMessageByID(collection.ParentFileID, collection.OutlookStoreID);
                    string noticeText = "<div style=\"border-bottom:1px solid #444444;border-top:1px solid #444444; background-color:#ecece6; font-family:arial, sans-serif\">";
                    noticeText += "The attachment '" + m.DisplayName + "\" was saved to<br />";
                    noticeText += "ProSystem fx Document on " + System.DateTime.Now + "<br />";
                    noticeText += "to the client: " + m.ClientName + "<br />";
                    if (UserSettings.Default.AttachmentRemovedOnSave)
                    {
                        for (int j = 1; j <= i.Attachments.Count; j++)
                        {
                            Outlook.Attachment a = i.Attachments.Item(j);
                            if (a.DisplayName == (System.IO.Path.GetFileNameWithoutExtension(detach.attachmentName)) || a.DisplayName == (System.IO.Path.GetFileName(detach.attachmentName)))
                            {
                                string usermessage = "The attachment " + a.DisplayName + " is about to be removed from the original email.\n Are you sure you want to do this? This cannot be undone.";
                                if (System.Windows.Forms.MessageBox.Show(usermessage, "Data Loss Possible", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    i.Attachments.Remove(a.Index);
                                    noticeText += "and was removed from this message per your Document Management settings.<br />";
                                }
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(a);
                        }
                    }
                    noticeText += "</div><br /><br />"; // Adding space after Notice
                    i.HTMLBody = i.HTMLBody + noticeText;
                    i.Save();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(i);
                }
            }
        }
        /// <summary>
        /// Adds a separate notice block for each named attachment and saves the message once per
        /// name. Unlike DetachAndUpload it does not check AttachmentRemovedOnSave, and it matches
        /// the display name exactly, so a name given without its extension finds nothing. Each
        /// removal still needs a Yes from the user.
        /// </summary>
        private void AddDocumentsForm_DeleteFromParent(object sender, MELRILIX.Document.ClientLogic.AddDocument.DeleteAttachmentsEventArgs del)
        {
            foreach (MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection collection in ConnectedMailItems)
            {
                if (collection.ParentFileID == del.parentID)
                {
                    Microsoft.Office.Interop.Outlook.MailItem i = FindOutlookMessageByID(collection.ParentFileID, collection.OutlookStoreID);
                    for (int j = 0; j < del.attachmentNames.Length; j++)
                    {
                        string noticeText = "<div style=\"border-bottom:1px solid #444444;border-top:1px solid #444444; background-color:#ecece6; font-family:arial, sans-serif\">";
                        noticeText += "The attachment '" + del.attachmentNames[j] + "\" was removed before this message was saved to<br />";
                        noticeText += "ProSystem fx Document on " + System.DateTime.Now + "<br />";
                        for (int k = 1; k <= i.Attachments.Count; k++)
                        {
                            Outlook.Attachment a = i.Attachments.Item(k);
                            if (a.DisplayName == del.attachmentNames[j])
                            {
                                string usermessage = "The attachment " + a.DisplayName + " is about to be removed from the original email.\n Are you sure you want to do this? This cannot be undone.";
                                if (System.Windows.Forms.MessageBox.Show(usermessage, "Data Loss Possible", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    i.Attachments.Remove(a.Index);
                                    noticeText += "and was removed from this message per your Document Management settings.<br />";
                                }
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(a);
                        }
                        noticeText += "</div><br /><br />"; // Creating space for next Notice
                        i.HTMLBody = i.HTMLBody + noticeText;
                        i.Save();
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(i);
                }
            }
        }
        /// <summary>
        /// Re-exports the matching message to the SourceFileName of the metadata passed as sender.
        /// The file on disk then reflects the message as it is at that moment, including any
        /// attachment removals or notices already saved to it.
        /// </summary>
        private void AddDocumentsForm_BeforeDocumentsUpload(object sender, MELRILIX.Document.ClientLogic.AddDocument.AddDocumentEventArgs upload)
        {
            foreach (MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection collection in ConnectedMailItems)
            {
                if (collection.ParentFileID == upload.ParentID)
                {
                    Microsoft.Office.Interop.Outlook.MailItem i = FindOutlookMessageByID(collection.ParentFileID, collection.OutlookStoreID);
                    MELRILIX.Document.Services.Entity.MetadataEntity m = (MELRILIX.Document.Services.Entity.MetadataEntity)sender;

                    i.SaveAs(m.SourceFileName, Outlook.OlSaveAsType.olMSG);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(i);
                }
            }
        }
        //************************ UPLOAD EMAIL TO DOCUMENT **************************************
        private void AddDocumentsForm_DocumentsUpload(object sender, MELRILIX.Document.ClientLogic.AddDocument.AddDocumentEventArgs upload)
        {
            // For the matching message, this either prepends a notice and re-exports the message
            // to SourceFileName, or, when EmailDeletedFromInbox is set, closes it with changes
            // discarded and moves it to Deleted Items. Errors in the move branch are shown in a
            // message box and the loop goes on; errors in the notice branch leave the handler.
            foreach (MELRILIX.Document.ClientLogic.Classes.ContainerFileMetadataCollection collection in ConnectedMailItems)
            {
                if (collection.ParentFileID == upload.ParentID)
                {
                        Microsoft.Office.Interop.Outlook.MailItem i = FindOutlookMessageByID(collection.ParentFileID, collection.OutlookStoreID);

                        //Add notice to original message
                        if (UserSettings.Default.EmailDeletedFromInbox == false)
                        {
                            MELRILIX.Document.Services.Entity.MetadataEntity messageMetadata = (MELRILIX.Document.Services.Entity.MetadataEntity)sender;
                            string noticeText = "<div style=\"border-bottom:1px solid #444444;border-top:1px solid #444444; background-color:#ecece6; font-family:arial, sans-serif\">";
                            noticeText += "This message was saved to the client: " + messageMetadata.ClientName + "<br />";
                            noticeText += "in the company: " + messageMetadata.OrganizationName + "<br />";
                            noticeText += "ProSystem fx Document on " + System.DateTime.Now + "<br />";
                            noticeText += "</div><br /><br />";

                            // The notice goes before the body, and Save runs before SaveAs, so
                            // both the mailbox copy and the exported file carry it.
                            i.HTMLBody = noticeText + i.HTMLBody;
                            i.Save();
                            i.SaveAs(messageMetadata.SourceFileName, Outlook.OlSaveAsType.olMSG);
                        }
                        else
                        {
                            // Fixing error thrown when closing outlook after a message ~ILLEGAL CHARACTERS ARE INVALID.
                            try
                            {
                                // if we are not adding notices and if setting is set to 'Move to Delete Items', close the mail item and move
                                i.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
                                Microsoft.Office.Interop.Outlook.Application app = (Microsoft.Office.Interop.Outlook.Application)ADXAddinModule.CurrentInstance.HostApplication;
                                Microsoft.Office.Interop.Outlook.NameSpace nSpace = app.GetNamespace("MAPI");
                                Microsoft.Office.Interop.Outlook.MAPIFolder deletedItemsFolder = nSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderDeletedItems);
                                i.Move(deletedItemsFolder);
                                // The folder and namespace are released here; the message wrapper
                                // is released after the if/else.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(deletedItemsFolder);
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(nSpace);
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message + "\n" + ex.InnerException, "Pfx Outlook Error");
                                // if this already exists or can't move it, just keep going
                            }
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(i);
                }
            }
        }
    
        #region "I moved these"
        /// <summary>
        /// Raises BuildClientList with this instance as sender, whatever sender is passed in. The
        /// null check keeps it from throwing when nothing is subscribed.
        /// </summary>
        protected virtual void OnBuildClientList(object sender, System.EventArgs e)
        {
            if ((BuildClientList != null))
            {
                BuildClientList(this, e);
            }
        }

        /// <summary>
        /// Uses the same pattern for AddRecentFolder: this instance is the sender, and nothing
        /// happens without subscribers.
        /// </summary>
        protected virtual void OnAddRecentFolder(object sender, MELRILIX.Document.ClientLogic.Delegates.RecentFolderEventArgs e)
        {
            if ((AddRecentFolder != null))
            {
                AddRecentFolder(this, e);
            }
        }

        #endregion
        /// <summary>
        /// Returns true when the first character is an ASCII digit 0 to 9. clientName must be
        /// non-empty: an empty string makes Substring throw ArgumentOutOfRangeException, and null
        /// throws NullReferenceException.
        /// </summary>
        public bool StartsWithInt(string clientName)
        {
            return System.Text.RegularExpressions.Regex.Match(clientName.Substring(0, 1), "[0-9]").Success;
        }

        /// <summary>
        /// Accepts ASCII letters only, so "Über" gives false. The same empty and null rule applies
        /// as for StartsWithInt.
        /// </summary>
        private bool StartsWithAlpha(string clientName)
        {
            return System.Text.RegularExpressions.Regex.Match(clientName.Substring(0, 1), "[a-zA-Z]").Success;
        }
    }
}
