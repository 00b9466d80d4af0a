/*
 * Keeps the time of the last document sync in a per-user XML file named SyncSettings.xml under the
 * Personal folder. GetLastSyncTime and UpdateSyncTime both call InitializeLocation first, so the
 * path follows the user in the current session, and that session must have a user before either is
 * called. UpdateSyncTime creates the file with the element that GetLastSyncTime reads.
 */
using System;
using System.Xml;
using System.IO;

namespace MELRILIX.Document.ClientLogic.Classes
{
	/// <summary>
	///  Helper class for Document Sync between Client Machines
	/// </summary>
    public static class SyncHelper
	{
		#region Private File Vars
        private static string syncSettingsLocation;
		#endregion

		#region IPC Channel member
        public static string IpcServerName = "DocumentServiceNotify.exe_" + @"{505445B8-E9BE-4166-A966-8F6B08DD8844}" + "_Server"; 
		#endregion

		#region Locations
        /// <summary>
        /// Initializes all the locations
        /// </summary>
        public static void InitializeLocation()
        {
            // The path is rebuilt on every call as Personal, DocumentClient, UserId, then
            // SyncSettings.xml, so a change of user picks a different file. Saving needs the
            // DocumentClient and user folders to exist already.
            syncSettingsLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "DocumentClient" + System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + "SyncSettings.xml";
        } 
		#endregion

       /// <summary>
       /// Gets the last sync Time
       /// </summary>
       /// <returns></returns>
        public static DateTime GetLastSyncTime()
        {
            InitializeLocation();
            // MinValue means the user has never synced, and it is returned when the settings file
            // does not exist yet.
            DateTime lastSyncTime = DateTime.MinValue;
            if (File.Exists(syncSettingsLocation))
            {
                XmlDocument syncDoc = new XmlDocument();
                // With no resolver set, loading does not fetch any external DTDs or entities that
                // the file refers to.
                syncDoc.XmlResolver = null;
                syncDoc.Load(syncSettingsLocation);
                lastSyncTime = XmlConvert.ToDateTime(syncDoc.DocumentElement["LastSyncTime"].InnerText, XmlDateTimeSerializationMode.Local);
                syncDoc = null;
            }
            return lastSyncTime;
        }

        /// <summary>
        /// Serializes UpdateSyncTime calls within this process, so two writers cannot interleave
        /// their load and save of the file.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// Updates Last Sync timne in Sync File
        /// </summary>
        /// <param name="lastSyncTime">Last Sync Time</param>
        public static void UpdateSyncTime(DateTime lastSyncTime)
        {
            InitializeLocation();
            lock (lockObject)
            {
                if (File.Exists(syncSettingsLocation))
                {
                    XmlDocument syncDoc = new XmlDocument();
                    syncDoc.XmlResolver = null;
                    syncDoc.Load(syncSettingsLocation);
                    // Only the LastSyncTime text is replaced, and anything else already in the
                    // file is kept when it is saved back.
                    syncDoc.DocumentElement["LastSyncTime"].InnerText = XmlConvert.ToString(lastSyncTime);
                    syncDoc.Save(syncSettingsLocation);
                }
                else
                {
                    XmlDocument syncDoc = new XmlDocument();
                    // Builds the same SyncSettings/LastSyncTime shape that GetLastSyncTime reads.
                    XmlElement rootElement = syncDoc.CreateElement("SyncSettings");
                    XmlElement syncElement = syncDoc.CreateElement("LastSyncTime");
                    syncElement.InnerText = XmlConvert.ToString(lastSyncTime);
                    rootElement.AppendChild(syncElement);
                    syncDoc.AppendChild(rootElement);
                    syncDoc.Save(syncSettingsLocation);
                }
            }
        }

	}
}
