/*
 * Every per-user setting is exposed as a static property over one lazily loaded
 * DocumentUserSettings object kept in a field of this class. Getters go through the
 * DocUserSettings accessor, which loads the object on demand. Setters change that shared object
 * and then call Save. Loading builds the file path from the logged-in user's UserId, so the class
 * works only once UserSessionManager.CurrentInstance.DocService.CurrentUser is set.
 * UserSessionManager keeps its own DocUserSettings field, loaded on its own, so the two in-memory
 * objects are separate even though they can point at the same file.
 */
using System;
using System.Collections.Specialized;

namespace MELRILIX.Document.ClientLogic.Classes
{
    /// <summary>
    /// Static pass-through to the per-user settings file. Almost every setter writes the whole file
    /// back through Save right away.
    /// </summary>
    public static class UserSettingsMonitor
    {
        /// <summary>
        /// First loaded in the static constructor. If that load failed, the next access loads again
        /// and any failure surfaces to the caller.
        /// </summary>
        private static DocumentUserSettings docUserSettings;

        /// <summary>
        /// Every property below goes through this accessor rather than the field, so a failed first
        /// load is retried on each access until one succeeds.
        /// </summary>
        private static DocumentUserSettings DocUserSettings
        {
            get
            {
                if (docUserSettings == null)
                    docUserSettings = LoadSettings();
                return docUserSettings;
            }
        }

        #region Public Properties

        public static bool ShowAlphaAfterClientCountEnabled
        {
            get { return DocUserSettings.ShowAlphaAfterClientCountEnabled; }
            // The value is assigned before Save runs. If Save throws, the exception reaches the
            // setter's caller, but the in-memory value has already changed. Save writes the whole
            // object, so it also stores any earlier RecentClientsList change that was never saved.
            set { DocUserSettings.ShowAlphaAfterClientCountEnabled = value; DocUserSettings.Save(); }
        }

        /// <summary>
        /// There is no range check, so zero, negative or very large counts are stored and saved
        /// exactly as given.
        /// </summary>
        public static int ShowAlphaAfterClientCount
        {
            get { return DocUserSettings.ShowAlphaAfterClientCount; }
            set { DocUserSettings.ShowAlphaAfterClientCount = value; DocUserSettings.Save(); }
        }

        public static bool IsLoggingEnabled
        {
            get { return DocUserSettings.IsLoggingEnabled; }
            set { DocUserSettings.IsLoggingEnabled = value; DocUserSettings.Save(); }
        }

        /// <summary>
        /// StartUserSession uses this value, when it is not null, as the folder for its own
        /// settings path. LoadSettings here always uses DocumentClient, so a different folder name
        /// can make the two read different files.
        /// </summary>
        public static string UserSettingsFolder
        {
            get { return DocUserSettings.UserSettingsFolder; }
            set { DocUserSettings.UserSettingsFolder = value; DocUserSettings.Save(); }
        }


        public static byte DefaultTabIndex
        {
            get { return DocUserSettings.DefaultTabIndex; }
            set { DocUserSettings.DefaultTabIndex = value; DocUserSettings.Save(); }
        }

        public static bool EmailDeletedFromInbox
        {
            get { return DocUserSettings.EmailDeletedFromInbox; }
            set { DocUserSettings.EmailDeletedFromInbox = value; DocUserSettings.Save(); }
        }

        public static StringCollection FavoritesList
        {
            // Only assigning this property calls Save. Editing the returned collection in place,
            // for example with Add, does not go through the setter, so no Save runs for that
            // change.
            get { return DocUserSettings.FavoritesList; }
            set { DocUserSettings.FavoritesList = value; DocUserSettings.Save(); }
        }

        public static StringCollection RecentClientsList
        {
            get { return DocUserSettings.RecentClientsList; }
            // This is the one setter that does not call Save, so the change stays in memory until
            // another property saves the file.
            set { DocUserSettings.RecentClientsList = value; }
        }

        public static byte RecentClientsShown
        {
            get { return DocUserSettings.RecentClientsShown; }
            set { DocUserSettings.RecentClientsShown = value; DocUserSettings.Save(); }
        }

        public static DateTime LastClientSync
        {
            get { return DocUserSettings.LastClientSync; }
            set { DocUserSettings.LastClientSync = value; DocUserSettings.Save(); }
        }

        public static DateTime LastOrganizationSync
        {
            get { return DocUserSettings.LastOrganizationSync; }
            set { DocUserSettings.LastOrganizationSync = value; DocUserSettings.Save(); }
        }
        
        public static int ClientSyncTimerMinuteCount
        {
            get { return DocUserSettings.ClientSyncTimerMinuteCount; }
            set { DocUserSettings.ClientSyncTimerMinuteCount = value; DocUserSettings.Save(); }
        }

        /// <summary>
        /// SyncService and CacheClientList read the file name through
        /// UserSessionManager.CurrentInstance.DocUserSettings, not through this class. To those
        /// readers a null name means ClientList.xml.
        /// </summary>
        public static string ClientListFileName
        {
            get { return DocUserSettings.ClientListFileName; }
            set { DocUserSettings.ClientListFileName = value; DocUserSettings.Save(); }
        }

        public static string UserTempFolder
        {
            get { return DocUserSettings.UserTempFolder; }
            set { DocUserSettings.UserTempFolder = value; DocUserSettings.Save(); }
        }

        public static string LoggingLevel
        {
            get { return DocUserSettings.LoggingLevel; }
            set { DocUserSettings.LoggingLevel = value; DocUserSettings.Save(); }
        }

        public static StringCollection TempFilesToDelete
        {
            // As with FavoritesList, changes made inside the returned collection are not saved
            // until some setter calls Save.
            get { return DocUserSettings.TempFilesToDelete; }
            set { DocUserSettings.TempFilesToDelete = value; DocUserSettings.Save(); }
        }

        public static bool ShowViewOnlyWarning
        {
            get { return DocUserSettings.ShowViewOnlyWarning; }
            set { DocUserSettings.ShowViewOnlyWarning = value; DocUserSettings.Save(); }
        }

        public static bool AttachmentRemovedOnSave
        {
            get { return DocUserSettings.AttachmentRemovedOnSave; }
            set { DocUserSettings.AttachmentRemovedOnSave = value; DocUserSettings.Save(); }
        }

        public static bool AutoSaveEmails
        {
            get { return DocUserSettings.AutoSaveEmails; }
            set { DocUserSettings.AutoSaveEmails = value; DocUserSettings.Save(); }
        }

        public static StringCollection SaveToDocumentQueue
        {
            get { return DocUserSettings.SaveToDocumentQueue; }
            set { DocUserSettings.SaveToDocumentQueue = value; DocUserSettings.Save(); }
        }

        public static int TaxWatcherSyncInterval
        {
            get { return DocUserSettings.TaxWatcherSyncInterval; }
            set { DocUserSettings.TaxWatcherSyncInterval = value; DocUserSettings.Save(); }
        }

        public static int ScanWatcherSyncInterval
        {
            get { return DocUserSettings.ScanWatcherSyncInterval; }
            set { DocUserSettings.ScanWatcherSyncInterval = value; DocUserSettings.Save(); }
        }

        /// <summary>
        /// This public name maps to the settings member UploadWatcherSyncInterval, not to a member
        /// named Dropbox.
        /// </summary>
        public static int DropboxWatcherSyncInterval
        {
            get { return DocUserSettings.UploadWatcherSyncInterval; }
            set { DocUserSettings.UploadWatcherSyncInterval = value; DocUserSettings.Save(); }
        }

        public static string DirectoryViewLayout
        {
            get { return DocUserSettings.DirectoryViewLayout; }
            set { DocUserSettings.DirectoryViewLayout = value; DocUserSettings.Save(); }
        }

        /// <summary>
        /// StartUserSession creates the three watcher folders from its own settings object only
        /// during start-up. Nothing in this class creates the directory for a path set here.
        /// </summary>
        public static string TaxWatcherFolder
        {
            get { return DocUserSettings.TaxWatcherFolder; }
            set { DocUserSettings.TaxWatcherFolder = value; DocUserSettings.Save(); }
        }

        public static string ScanWatcherFolder
        {
            get { return DocUserSettings.ScanWatcherFolder; }
            set { DocUserSettings.ScanWatcherFolder = value; DocUserSettings.Save(); }
        }

        public static string DropBoxWatcherFolder
        {
            get { return DocUserSettings.DropboxWatcherFolder; }
            set { DocUserSettings.DropboxWatcherFolder = value; DocUserSettings.Save(); }
        }




        #endregion


        /// <summary>
        /// Runs on first access to this class, and needs UserSessionManager.CurrentInstance to
        /// already have a CurrentUser. Otherwise the exception is swallowed here and the settings
        /// are loaded again on the next property access.
        /// </summary>
        static UserSettingsMonitor()
        {
            try
            {
                // Reading CurrentInstance here can be the first use of the session singleton. Its
                // constructor then reads the application config while this class is still being
                // statically initialized.
                docUserSettings = LoadSettings();
            }
            catch { }
        }

        private static DocumentUserSettings LoadSettings()
        {
            // The folder name is fixed at "DocumentClient", so the UserSettingsFolder value is
            // ignored when deciding where to read from.
            return new DocumentUserSettings
            {
                CurrentUserSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                    System.IO.Path.DirectorySeparatorChar + "DocumentClient" +
                    System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId +
                    System.IO.Path.DirectorySeparatorChar + "DocumentUserSettings.xml"
            }.Load();
        }
    }
}
