/*
 * Holds the single per-process user session: login state and token checks, the document service
 * client, user settings and preferences, and the static client list dataset that the sync code
 * reads and replaces. CurrentInstance returns one instance created lazily by the nested
 * SessionCreator, and the instance methods work through CurrentInstance. StartUserSession is the
 * entry point: it logs in when the token does not verify, loads settings and preferences, caches
 * the client list and prepares watcher folders. A process-local mutex serializes the login
 * members; the thread that owns a mutex may acquire it again, so the nested waits do not deadlock
 * as long as each wait has its release.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using MELRILIX.Document.Services.Entity;
using System.IO;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.DataSets.clientListCacheTableAdapters;
using MELRILIX.Document.PfxDocument.Classes;
using System.Threading;

namespace MELRILIX.Document.ClientLogic.Classes
{
    public class UserSessionManager
    {
        /// <summary>
        /// Holds the result of the last verification; the IsUserLoggedIn getter recomputes it on
        /// every read.
        /// </summary>
        bool isUserLoggedIn = false;
        ClientRoutingInfo currentClientInfo = null;
        /// <summary>
        /// Static, so one client list is shared across the process; it starts as an empty dataset
        /// until CacheClientList or SaveClientList replaces it.
        /// </summary>
        static clientListCache clientList = new clientListCache();

        /// <summary>
        /// Always returns true, even when login or setup fails, so callers check IsUserLoggedIn
        /// afterwards, as RefreshClientList does. An exception is logged and skips the remaining
        /// setup steps.
        /// </summary>
        public bool StartUserSession()
        {
            singletonMutex.WaitOne();

            try
            {
                // login to the application
                if (!CurrentInstance.VerifyLogin())
                    CurrentInstance.Login();

                // Reading IsUserLoggedIn validates the token with the server again.
                if (CurrentInstance.IsUserLoggedIn)
                {
                    string userSettingsFolder;

                    // check if user settings are null or settings folder is null
                    if (CurrentInstance.DocUserSettings == null)
                    {
                        userSettingsFolder = "DocumentClient";
                        CurrentInstance.DocUserSettings = new DocumentUserSettings();
                    }
                    else
                        userSettingsFolder = CurrentInstance.DocUserSettings.UserSettingsFolder == null ? "DocumentClient" : CurrentInstance.DocUserSettings.UserSettingsFolder;

                    // Settings live under the Personal folder, then the settings folder
                    // (DocumentClient when none is configured), the user id, and
                    // DocumentUserSettings.xml.
                    CurrentInstance.DocUserSettings.CurrentUserSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                        Path.DirectorySeparatorChar + userSettingsFolder +
                        Path.DirectorySeparatorChar + CurrentInstance.DocService.CurrentUser.UserId +
                        Path.DirectorySeparatorChar + "DocumentUserSettings.xml";

                    // load the latest user settings
                    DocumentUserSettings oldUserSettings = CurrentInstance.DocUserSettings.Load();

                    // dereference the old one
                    CurrentInstance.DocUserSettings = null;

                    // pick off the new one
                    CurrentInstance.DocUserSettings = oldUserSettings;

                    // get user preferences
                    ConfigurationServices configurationServices = new ConfigurationServices();
                    // Preferences come from ConfigurationServices rather than from the local
                    // settings file.
                    CurrentInstance.UserSettings = configurationServices.GetUserPreference();

                    // load the client list XML
                    if (CurrentInstance.IsUserLoggedIn)
                    {
                        // Reads the client list file, creating it first if it does not exist.
                        CurrentInstance.CacheClientList();
                    }

                    //create watcher directories if they don't exist
                    DirectoryInfo newTaxWatcherFolderInfo = new DirectoryInfo(CurrentInstance.DocUserSettings.TaxWatcherFolder);
                    // The three watcher folders come from the settings just loaded; Create also
                    // makes any missing parent folders.
                    if (!newTaxWatcherFolderInfo.Exists)
                        newTaxWatcherFolderInfo.Create();

                    DirectoryInfo newScanWatcherFolderInfo = new DirectoryInfo(CurrentInstance.DocUserSettings.ScanWatcherFolder);
                    if (!newScanWatcherFolderInfo.Exists)
                        newScanWatcherFolderInfo.Create();

                    DirectoryInfo newDropboxWatcherFolderInfo = new DirectoryInfo(CurrentInstance.DocUserSettings.DropboxWatcherFolder);
                    if (!newDropboxWatcherFolderInfo.Exists)
                        newDropboxWatcherFolderInfo.Create();

                    // perform purge of temp files
                    if (DocUserSettings.TempFilePurgeDayCount == 0)
                        DocumentFunctions.PurgeTempFiles();

                }

            }
            catch (Exception e)
            {
                LogFunctions.WriteLog(e, true);
            }
            
            singletonMutex.ReleaseMutex();

            return true;
        }


        #region Public Properties

        /// <summary>
        /// Process-wide dataset shared with SyncService, which assigns the freshly saved dataset
        /// here.
        /// </summary>
        public static clientListCache ClientList
        {
            get { return UserSessionManager.clientList; }
            set { UserSessionManager.clientList = value; }
        }


        /// <summary>
        /// The first read runs the nested class's static initializer, which the runtime runs once
        /// and in a thread-safe way, so every caller gets the same instance.
        /// </summary>
        public static UserSessionManager CurrentInstance
        {
            get
            {
                return SessionCreator.CreateInstance;
            }
        }

        /// <summary>
        /// Does nothing while DocUserSettings is null. The path uses the fixed DocumentClient
        /// folder, not UserSettingsFolder, and matches SyncService.GetClientListPath. If ReadXml
        /// throws on a malformed file, the exception reaches the caller and ClientList is left as
        /// the new, partly filled dataset.
        /// </summary>
        public void CacheClientList()
        {

            if (CurrentInstance.DocUserSettings != null)
            {
                //Get the name of the file
                string xmlFileName = CurrentInstance.DocUserSettings.ClientListFileName != null ? CurrentInstance.DocUserSettings.ClientListFileName : "ClientList.xml";

                //Get the fully qualified path of the file.
                string xmlFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                    Path.DirectorySeparatorChar + "DocumentClient" +
                    Path.DirectorySeparatorChar + CurrentInstance.DocService.CurrentUser.UserId +
                    Path.DirectorySeparatorChar + xmlFileName;

                //If it doesn't exist,
                if (!File.Exists(xmlFilePath))
                {
                    //Create the file.
                    CreateClientListXml();
                }

                //Null out the old one
                clientList = null;

                clientList = new clientListCache();
                clientList.ReadXml(xmlFilePath);
            }
        }

        public void CreateClientListXml()
        {
            DocumentClientFunctions documentFunctions = new DocumentClientFunctions();
            documentFunctions.CreateClientListXml();
        }

        /// <summary>
        /// Edits the caller's XmlDocument in place. When the cl element with the client's GUID has
        /// no children, the client's folder template is fetched from the server and each d element
        /// is copied under it. Any error, such as a missing cl element or a non-numeric c
        /// attribute, is logged, leaving the document unchanged or only partly filled.
        /// </summary>
        public void GenerateClientTemplateFolders(ClientRoutingInfo clientInfo, ref XmlDocument clientList)
        {
            PfxDocumentServices docService = CurrentInstance.DocService;

            try
            {
                XmlNode clientNode = clientList.DocumentElement.SelectSingleNode("//cl[@clientGuid=\"" + clientInfo.ClientGuid.ToString() + "\"]");

                if (clientNode.ChildNodes.Count <= 0)
                {
                    // go to the server
                    XmlDocument clientTemplate = new XmlDocument();
                    clientTemplate.LoadXml(docService.GetClientTemplate(clientInfo.OfficeId, clientInfo.ClientGuid, string.Empty));

                    int nodeCount = 0;
                    foreach (XmlNode folderNode in clientTemplate.SelectNodes("//d"))
                    {
                        // ImportNode is needed because the nodes belong to another XmlDocument and
                        // cannot be appended directly.
                        clientNode.AppendChild(clientList.ImportNode(folderNode.Clone(), true));

                        // For a NodeXPath of /a and c="12" this yields /a/d[@c="12"].
                        string newXPath = clientInfo.NodeXPath + "/d[@c=\"" + folderNode.Attributes["c"].Value + "\"]";
                        ClientRoutingInfo newClientInfo = new ClientRoutingInfo();
                        newClientInfo.ClientListNodeName = "d";
                        newClientInfo.FolderCode = int.Parse(folderNode.Attributes["c"].Value);
                        newClientInfo.ClientGuid = clientInfo.ClientGuid;
                        newClientInfo.OfficeId = clientInfo.OfficeId;
                        newClientInfo.NodeXPath = newXPath;
                        nodeCount++;
                    }
                    
                }
                else
                {
                    int nodeCount = 0;
                    foreach (XmlNode folderNode in clientNode.SelectNodes("//d"))
                    {
                        string newXPath = clientInfo.NodeXPath + "/d[@c=\"" + folderNode.Attributes["c"].Value + "\"]";
                        ClientRoutingInfo newClientInfo = new ClientRoutingInfo();
                        newClientInfo.ClientListNodeName = "d";
                        newClientInfo.FolderCode = int.Parse(folderNode.Attributes["c"].Value);
                        newClientInfo.ClientGuid = clientInfo.ClientGuid;
                        newClientInfo.OfficeId = clientInfo.OfficeId;
                        newClientInfo.NodeXPath = newXPath;
                        nodeCount++;
                    }
                    
                }
            }
            catch (Exception e)
            {
                LogFunctions.WriteLog(e);  

            }
        }

        

        #endregion



        public ClientRoutingInfo CurrentClientInfo
        {
            get { return currentClientInfo; }
            set { currentClientInfo = value; }
        }

        public DocumentUserSettings DocUserSettings = new DocumentUserSettings();

        /// <summary>
        /// Each read calls VerifyLogin under the process mutex, which asks the server to validate
        /// the token; the setter only stores the field, and the next read overwrites it.
        /// </summary>
        public bool IsUserLoggedIn
        {
            get
            {
                singletonMutex.WaitOne();
                isUserLoggedIn = this.VerifyLogin();
                singletonMutex.ReleaseMutex();
                return isUserLoggedIn;
            }
            set
            {
                isUserLoggedIn = value;
            }
        }

        PfxDocumentServices docService = new PfxDocumentServices();
        public PfxDocumentServices DocService
        {
            get { return docService; }
            internal set { docService = value; }
        }

        /// <summary>
        /// A failed credential lookup is ignored, leaving an empty name and password for GetToken.
        /// A non-empty token marks the session logged in, and the finally block releases the mutex
        /// even if GetToken throws.
        /// </summary>
        public void Login()
        {
            singletonMutex.WaitOne();
            try
            {
            string name = string.Empty;
            string password = string.Empty;
            try
            {
                //grab credentials
                CurrentInstance.DocService.GetAutologinCredentials(out name, out password);
            }
            catch { }
            string token = CurrentInstance.DocService.GetToken(ref name, password, true, false);
            if (token != String.Empty)
            {
                this.IsUserLoggedIn = true;
            }else{
                this.IsUserLoggedIn = false;
            }
            }
            finally
            {
                singletonMutex.ReleaseMutex();
            }
        }

        private void loginCallback(string module, bool status) 
        {
        }

        /// <summary>
        /// Verify the user's token and decide if the session is usable.
        /// </summary>
        public bool VerifyLogin()
        {
            // Returns false when there is no current user or the token is empty, otherwise the
            // server's ValidateToken result. If ValidateToken throws, false is returned and
            // isUserLoggedIn keeps its previous value.
            bool result = false;
            string token = string.Empty;
            try
            {
                if (CurrentInstance.DocService.CurrentUser != null)
                {
                    token = CurrentInstance.DocService.CurrentUser.Token;
                    if (token == string.Empty)
                    {
                        isUserLoggedIn = false;
                        return false;
                    }
                    isUserLoggedIn = CurrentInstance.DocService.ValidateToken(CurrentInstance.DocService.CurrentUser.Token);
                    result = isUserLoggedIn;
                }
                else { isUserLoggedIn = false; return false; }
                return result;
            }
            catch
            {
                return result;
            }
        }


        /// <summary>
        /// Throws NullReferenceException when DocService has no current user, so it needs a
        /// completed login.
        /// </summary>
        public OrganizationEntity GetDefaultOrganization()
        {
            return CurrentInstance.DocService.CurrentUser.DefaultOrganization;
        }

        public OfficeEntity GetDefaultOffice()
        {
            return CurrentInstance.DocService.CurrentUser.DefaultOffice;
        }

        protected void SetRoutingInfo(ClientRoutingInfo clientInfo)
        {
            this.CurrentClientInfo = clientInfo;
        }

        public UserPreferenceEntity UserSettings;
        public static NameValueCollection Application;
        public static NameValueCollection ConversionTable;
		public static NameValueCollection CountryDetails;
		/// <summary>
		/// Unnamed, so it only coordinates threads in this process, unlike the named mutex in
		/// SyncService.
		/// </summary>
		private static Mutex singletonMutex = new Mutex();
        private static bool IsSynchronizing = false;
        public RoutingServices RoutingServices = new RoutingServices();

        sealed class SessionCreator
        {
            static readonly UserSessionManager _instance = new UserSessionManager();

            public static UserSessionManager CreateInstance
            {
                get
                {
                   return _instance;
                }
            }
        }
        /// <summary>
        /// Protected, so instances come only from SessionCreator or from subclasses. A failure
        /// reading the application configuration is only logged and leaves Application unassigned.
        /// </summary>
        protected UserSessionManager()
        {
            try
            {
                Application = new ConfigurationServices().ReadApplicationConfig();
            }
            catch (Exception e)
            {
                LogFunctions.WriteLog(e, false);
            }   
        }
    }
}
