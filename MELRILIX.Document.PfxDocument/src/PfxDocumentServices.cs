/*
 * Acts as a COM-visible front end for document operations. Each instance checks whether the
 * authentication service can be reached and then holds either an online or an offline
 * implementation of the same proxy interface. Most calls go to that proxy after a session check.
 * Login state, per-user file paths, configuration, connection state and filter settings live in
 * static fields, so every instance in the process shares them. GetToken is the one login path: it
 * reloads configuration, picks the proxy, builds the user's folder and XML paths, and, when online
 * and needed, rebuilds the local organization, class, cabinet and year XML files. Batch methods
 * take separator-joined GUID lists and report per-document failures in one COM exception, and the
 * filter properties narrow the account, office, organization, client and document lists.
 */
using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Windows.Forms;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.PfxDocument.Interfaces;
using System.Collections.Specialized;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// ComVisible with ClassInterfaceType.None means COM clients reach this class only through its
    /// implemented interfaces, not through a generated class interface. The fixed Guid is the class
    /// identity that COM registration relies on, so changing it breaks existing registrations.
    /// </summary>
    [
    Guid("61359FCB-CCC1-43FA-B5EA-00007D006002"),
    ComVisible(true),
    ClassInterface(ClassInterfaceType.None)
    ]
    public class PfxDocumentServices : IDocumentServices, IProxyServices
    {
        #region Private members

        /// <summary>
        /// Public so that code outside this class can show the same text when a file is busy with a
        /// direct edit.
        /// </summary>
        public const string DirectEditErrorMessage = "This file is being processed, please wait and try again.";
        /// <summary>
        /// Used by the batch check-out, download and check-in methods when login yields no token.
        /// Its leading " ##" matches the delimiter style of the per-document error strings those
        /// methods build.
        /// </summary>
        internal const string ThinClientCancelErrorMessage = " ##Login to the ProSystem fx Document Explorer to do the operation.";
        /// <summary>
        /// Used by the session check, filter setters and project methods when login yields no token
        /// or is cancelled. It carries no delimiter prefix.
        /// </summary>
        internal const string PracticeClientCancelErrorMessage = "Login to the ProSystem fx Document Explorer to do the operation.";

        //Multi threaded token variables
        static System.Threading.Mutex syncToken;
        /// <summary>
        /// Set while a GetToken call holds the mutex. A GetToken call that finds it set throws at
        /// once instead of waiting.
        /// </summary>
        static bool processingGetToken = false;
        internal static DateTime LastLoginCancelledTime = DateTime.MinValue;

        /// <summary>
        /// Shared by every instance. It is null before the first successful login and after LogOff.
        /// GetToken replaces it on each successful login.
        /// </summary>
        static UserEntity _userEntity = null;
        static UserPreferenceEntity _userPref = null;

        static string _documentWebServiceURL = string.Empty;
        static string _authenticationWebServiceURL = string.Empty;

        /// <summary>
        /// Written only by EnsureConnection, which runs on construction and at the start of every
        /// GetToken. It therefore reflects reachability at the last of those calls, not at the time
        /// it is read.
        /// </summary>
        static ConnectionStates _connectionStatus;
        /// <summary>
        /// Starts true, so the first online login rebuilds the local XML files. GetToken also
        /// forces it true whenever the organization, cabinet or year file is missing.
        /// </summary>
        internal static bool shouldSyncronize = true;

        /// <summary>
        /// Configuration values reloaded by every EnsureConnection call. The two service URL keys
        /// must be present and non-blank, or EnsureConnection throws.
        /// </summary>
        internal static NameValueCollection AppVars;

        /// <summary>
        /// Both tables are loaded for _countryCode in EnsureConnection and are replaced whenever a
        /// connection is re-established.
        /// </summary>
        static NameValueCollection _conversionTable;
        static NameValueCollection _countryDetails;
        static string _countryCode;

        /// <summary>
        /// Rebuilt and reloaded in EnsureConnection, so callers see a fresh collection after each
        /// construction or login attempt.
        /// </summary>
        static Message _message;

        /// <summary>
        /// Static access to the same field as the instance ConnectionStatus property, for code that
        /// holds no instance.
        /// </summary>
        internal static ConnectionStates Connectionstatus
        {
            get
            {
                return _connectionStatus;
            }
        }

        /// <summary>
        /// Three states come from the installation version read in the static constructor. A null
        /// value means the version was unrecognised, and it makes every GetToken call throw.
        /// </summary>
        static bool? _isASP = null;
        internal static bool? IsASP
        {
            get
            {
                return _isASP;
            }
        }

        //To get Proxy for Offline and Online
        IProxyServices _proxyServices;

        /// <summary>
        /// Passed by ref as the user id when a method forces a login. It starts null and may be
        /// overwritten with whatever user id the proxy writes back.
        /// </summary>
        string nullString;

        #endregion

        #region Internal Properties

        internal static UserPreferenceEntity UserPreferenceEntity
        {
            get
            {
                return PfxDocumentServices._userPref;
            }
        }

        internal static string DocumentWebServiceURL
        {
            get
            {
                return PfxDocumentServices._documentWebServiceURL;
            }
        }

        internal static string AuthenticationWebServiceURL
        {
            get
            {
                return PfxDocumentServices._authenticationWebServiceURL;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Callers must check for null, because it stays null until GetToken succeeds with a
        /// non-empty token.
        /// </summary>
        public static UserEntity UserEntity
        {
            get
            {
                return PfxDocumentServices._userEntity;
            }
        }

        /// <summary>
        ///  Get the connection State
        /// </summary>
        public ConnectionStates ConnectionStatus
        {
            get
            {
                return PfxDocumentServices._connectionStatus;
            }
        }

        /// <summary>
        /// Get CurrentUser Information
        /// </summary>
        public UserEntity CurrentUser
        {
            get
            {
                return PfxDocumentServices._userEntity;
            }
        }

        /// <summary>
        /// Get Conversion table for the current country in use
        /// </summary>
        public static NameValueCollection ConversionTable
        {
            get
            {
                return _conversionTable;
            }
        }

        public static NameValueCollection CountryDetails
        {
            get
            {
                return _countryDetails;
            }
        }
        public static string CountryCode
        {
            get
            {
                return _countryCode;
            }
        }
        /// <summary>
        /// Get whether the local xml data should be synchronized
        /// </summary>
        public bool ShouldSyncronize
        {
            get
            {
                return PfxDocumentServices.shouldSyncronize;
            }
        }

        /// <summary>
        /// Returns the message collection
        /// </summary>
        public static Message Message
        {
            get
            {
                return _message;
            }
        }

        private static string _applicationPath = string.Empty;
        /// <summary>
        /// Get The Application path
        /// </summary>
        public static string ApplicationPath
        {
            get { return _applicationPath; }
        }

        private static string _applicationDataPath = string.Empty;
        /// <summary>
        /// Get Application Data folder path
        /// </summary>
        public static string ApplicationDataPath
        {
            get { return _applicationDataPath; }
        }

        /// <summary>
        /// Combines the application data folder with the watcher folder name. It is set once in the
        /// static constructor and does not depend on the user.
        /// </summary>
        private static string _virtualStoragePath = string.Empty;

        /// <summary>
        /// These XML paths and the folder paths below stay empty strings until LoadUserProfile runs
        /// during a successful login. Code that reads them before login gets an empty path.
        /// </summary>
        private static string _userMetaDataXML = string.Empty;
        /// <summary>
        /// Get the metadata XML file path
        /// </summary>
        public static string UserMetaDataXML
        {
            get { return _userMetaDataXML; }
        }

        private static string _userCabinetsXML = string.Empty;
        /// <summary>
        /// Get the cabinet XML file path
        /// </summary>
        public static string UserCabinetsXML
        {
            get { return _userCabinetsXML; }
        }

        private static string _userClassSubClassXML = string.Empty;
        /// <summary>
        /// Get the class/subclass XML file path
        /// </summary>
        public static string UserClassSubClassXML
        {
            get { return _userClassSubClassXML; }
        }

        private static string _userTaxDocumentsXML = string.Empty;
        /// <summary>
        /// Gets the user tax documents xml file path
        /// </summary>
        public static string UserTaxDocumentsXML
        {
            get { return _userTaxDocumentsXML; }
        }

        private static string _userScanDocumentsXML = string.Empty;
        /// <summary>
        /// Gets the user scan documents xml file path
        /// </summary>
        public static string UserScanDocumentsXML
        {
            get { return _userScanDocumentsXML; }
        }

        private static string _userYearXML = string.Empty;
        /// <summary>
        /// Get the Year XML file path
        /// </summary>
        public static string UserYearXML
        {
            get { return _userYearXML; }
        }

        private static string _userCheckInPath = string.Empty;
        /// <summary>
        /// Get the temperory checkin folder for the current user
        /// </summary>
        public static string UserCheckInPath
        {
            get { return _userCheckInPath; }
        }

        private static string _userCheckOutPath = string.Empty;
        /// <summary>
        /// Get the temperory checkout folder for the current user
        /// </summary>
        public static string UserCheckOutPath
        {
            get { return _userCheckOutPath; }
        }

        private static string _userTaxFolderPath = string.Empty;
        /// <summary>
        /// gets or sets the tax folders file path
        /// </summary>
        public static string UserTaxFolderPath
        {
            // The setter changes the shared path for all instances, but the next successful login
            // overwrites it in LoadUserProfile.
            get { return _userTaxFolderPath; }
            set { _userTaxFolderPath = value; }
        }

        private static string _userScanFolderPath = string.Empty;
        /// <summary>
        /// gets or set the scan folder file path
        /// </summary>
        public static string UserScanFolderPath
        {
            // Like UserTaxFolderPath, this value is overwritten by LoadUserProfile on every
            // successful login.
            get { return _userScanFolderPath; }
            set { _userScanFolderPath = value; }
        }

        private static string _userDataPath = string.Empty;
        /// <summary>
        /// Get user's xml file folder
        /// </summary>
        public static string UserDataPath
        {
            get { return _userDataPath; }
        }

        private static string _userDownloadPath = string.Empty;
        /// <summary>
        /// Get user's download folder
        /// </summary>
        public static string UserDownloadPath
        {
            get { return _userDownloadPath; }
        }

        private static string _userPreferenceXML = string.Empty;
        /// <summary>
        /// Get the preference XML file path
        /// </summary>
        public static string UserPreferenceXML
        {
            get { return _userPreferenceXML; }
        }

        private static string _userOrganizationXML = string.Empty;
        /// <summary>
        /// Get the organization XML file path
        /// </summary>
        public static string UserOrganizationXML
        {
            get { return _userOrganizationXML; }
        }

        /// <summary>
        /// Get the Virtual Drive Path
        /// </summary>
        public static string VirtualStoragePath
        {
            get { return _virtualStoragePath; }
        }

        #endregion

        #region Public Methods

        #region Constructor

        /// <summary>
        /// Runs once per process before any instance or static member is used. It creates the login
        /// mutex and fixes the installation type and the user-independent paths.
        /// </summary>
        static PfxDocumentServices()
        {
            // An unnamed mutex is local to this process. It serialises GetToken across threads.
            syncToken = new Mutex();

            // ToUpper makes the match case-insensitive. For example, "asp" and "Asp" both select
            // true, and "nonasp" selects false.
            switch (GeneralFunctions.GetInstallationVersion().ToUpper())
            {
                case "ASP":
                    _isASP = true;
                    break;
                case "NONASP":
                    _isASP = false;
                    break;
                // Any other value, including an empty string, leaves the type unknown. GetToken
                // then refuses to log in.
                default:
                    _isASP = null;
                    break;
            }


            _applicationDataPath = GeneralFunctions.ApplicationDataPath;
            _applicationPath = GeneralFunctions.ApplicationPath;
            _virtualStoragePath = Path.Combine(_applicationDataPath, GeneralFunctions.GetWatcherFolderName());
        }

        /// <summary>
        /// Connection setup failures are only logged, so construction never throws. If
        /// EnsureConnection fails before choosing a proxy, _proxyServices stays null for this
        /// instance until a later GetToken reruns it.
        /// </summary>
        public PfxDocumentServices()
        {
            try
            {
                EnsureConnection();
            }
            catch (Exception err)
            {
                // Logging here is the only trace of a bad configuration or an unreachable country
                // or message source at construction time.
                LogFunctions.WriteLog("PfxDocumentServices Initilized with errors.\n" + err.ToString());
            }
        }

        #endregion

        #region Login/LogOff Methods , User Profile

        /// <summary>
        /// Ensures the connection and initializes the respective class based on the connection status
        /// </summary>
        private void EnsureConnection()
        {
            // Configuration is reread on every call, so edits to the configuration file take
            // effect at the next construction or login.
            AppVars = GeneralFunctions.ReadVirtualDriveConfig();

            // Country code, conversion table and country details are loaded in that order, because
            // both tables are keyed by the code just read.
            GeneralFunctions objGeneralFunctions = new GeneralFunctions();
            _countryCode = objGeneralFunctions.GetCountryCode();
            _conversionTable = objGeneralFunctions.LoadConversionTable(_countryCode);
            _countryDetails = objGeneralFunctions.LoadCountryDetails(_countryCode);
            objGeneralFunctions = null;

            _message = new Message();
            _message.LoadMessages();

            // A missing key and a whitespace-only value are treated the same way. Both throw
            // before any proxy is chosen, leaving _connectionStatus and _proxyServices unchanged.
            if (AppVars["DocumentWebServiceURL"] == null || AppVars["DocumentWebServiceURL"].Trim() == string.Empty)
                throw new ApplicationException("Invalid configuration file.");
            _documentWebServiceURL = AppVars["DocumentWebServiceURL"];

            if (AppVars["SingleSignOnWebServiceURL"] == null || AppVars["SingleSignOnWebServiceURL"].Trim() == string.Empty)
                throw new ApplicationException("Invalid configuration file.");
            _authenticationWebServiceURL = AppVars["SingleSignOnWebServiceURL"];

            // Only the authentication service URL is probed. The document service URL is not
            // checked, so Online means login is reachable, not that every service is.
            if (GeneralFunctions.CheckConnection(AuthenticationWebServiceURL))
            {
                _connectionStatus = ConnectionStates.Online;

                _proxyServices = new OnlineServices();
            }
            else
            {
                _connectionStatus = ConnectionStates.Offline;

                _proxyServices = new OfflineServices();
            }
        }

        /// <summary>
        /// Populates the user entity information
        /// </summary>
        private void LoadUserProfile()
        {
            _userCheckInPath = GeneralFunctions.ApplicationDataPath + UserEntity.UserId + Path.DirectorySeparatorChar + "CheckIn" + Path.DirectorySeparatorChar;
            _userCheckOutPath = GeneralFunctions.ApplicationDataPath + UserEntity.UserId + Path.DirectorySeparatorChar + "CheckOut" + Path.DirectorySeparatorChar;
            _userDataPath = GeneralFunctions.ApplicationDataPath + UserEntity.UserId + Path.DirectorySeparatorChar + "Data" + Path.DirectorySeparatorChar;
            _userDownloadPath = GeneralFunctions.ApplicationDataPath + UserEntity.UserId + Path.DirectorySeparatorChar + "Download" + Path.DirectorySeparatorChar;
            _userTaxFolderPath = GeneralFunctions.ApplicationDataPath + UserEntity.UserId + Path.DirectorySeparatorChar + "Tax" + Path.DirectorySeparatorChar;
            _userScanFolderPath = GeneralFunctions.ApplicationDataPath + UserEntity.UserId + Path.DirectorySeparatorChar + "Scan" + Path.DirectorySeparatorChar;
            // Only the CheckIn folder is created here. The CheckOut, Data, Download, Tax and Scan
            // folders are left for other code to create.
            Directory.CreateDirectory(_userCheckInPath);

            // The XML file names all hang off the per-user Data folder set just above, so that
            // folder path must be assigned first.
            _userCabinetsXML = _userDataPath + "CabinetFolders.XML";
            _userClassSubClassXML = _userDataPath + "ClassSubClass.XML";
            _userMetaDataXML = _userDataPath + "Metadata.XML";
            _userYearXML = _userDataPath + "Years.XML";
            _userPreferenceXML = _userDataPath + "UserPreferences.XML";
            _userOrganizationXML = _userDataPath + "Organizations.XML";
            _userTaxDocumentsXML = _userDataPath + "TaxDocuments.XML";
            _userScanDocumentsXML = _userDataPath + "ScanDocuments.XML";
        }

        /// <summary>
        /// Get a valid authentication token
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns>String - Token</returns>
        public string GetToken(ref string userId, string password)
        {
            // Uses the default dialog options: the dialog is not forced on top and its close
            // button stays enabled.
            return GetToken(ref userId, password, false, false);
        }

        /// <summary>
        /// Get a valid authentication token
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns>String - Token</returns>
        public string GetToken(ref string userId, string password, bool showAlwaysOnTopDialog, bool disableCloseButton)
        {
            // Checked before the mutex is taken, so an unknown installation type fails without
            // blocking other callers.
            if (!_isASP.HasValue)
                throw new ApplicationException("Can not determine the installation version. Please contact your systems administrator.");

            // Code reached from inside this method, such as SyncXmlData, must not call
            // ValidateSession or any other method that calls GetToken, because the nested call
            // would find this flag set and throw.
            if (processingGetToken)
                throw new ApplicationException("A login operation already in progress.");

            try
            {
                // The wait has no timeout, so a second thread blocks until the current login
                // finishes. The finally block always releases the mutex.
                syncToken.WaitOne();

                processingGetToken = true;

                // Rechecking the connection on every login lets a process that started offline
                // switch to the online proxy once the authentication service is reachable again.
                EnsureConnection();

                // The proxy may show a login dialog and may rewrite userId. An empty return means
                // no login, and in that case none of the shared user state below is touched.
                string token = _proxyServices.GetToken(ref userId, password, showAlwaysOnTopDialog, disableCloseButton);

                // Only an exact empty string is treated as failure here. The callers of this
                // method also treat null as a cancelled login.
                if (token != string.Empty)
                {
                    // A temporary entity holding only the token and user id is published first,
                    // because LoadUserProfile and the preference and sync steps read UserEntity.
                    PfxDocumentServices._userEntity = new UserEntity();
                    PfxDocumentServices._userEntity.Token = token;
                    PfxDocumentServices._userEntity.UserId = userId;
                    // Must run before any use of the per-user XML paths below, since those paths
                    // are empty until it sets them.
                    LoadUserProfile();

                    GeneralFunctions objGeneralFunctions = new GeneralFunctions();
                    objGeneralFunctions.UpdateUserDetails(PfxDocumentServices._userEntity, this.ConnectionStatus);

                    UserPreferenceDataServices objUserPreferenceDataServices = new UserPreferenceDataServices();
                    PfxDocumentServices._userPref = objUserPreferenceDataServices.GetPreference();

                    // A missing organization, cabinet or year file forces a sync even if the flag
                    // had been turned off elsewhere. Class, tax and scan files are not part of
                    // this check.
                    if (!File.Exists(UserOrganizationXML) || !File.Exists(UserCabinetsXML) || !File.Exists(UserYearXML))
                        shouldSyncronize = true;
                    try
                    {
                        // When offline, no sync happens and the existing local files are used as
                        // they are.
                        if (this.ConnectionStatus == ConnectionStates.Online && this.ShouldSyncronize)
                        {
                            // Passing null runs the four sync steps with no progress callback. Any
                            // failure in them reaches the catch below.
                            SyncXmlData(null);

                            if (!File.Exists(UserTaxDocumentsXML))
                            {
                                TaxDataServices objTaxDataServices = new TaxDataServices();
                                objTaxDataServices.CreateDocument();
                                objTaxDataServices = null;
                            }
                            if (!File.Exists(UserScanDocumentsXML))
                            {
                                ScanDataServices objScanDataServices = new ScanDataServices();
                                objScanDataServices.CreateDocument();
                                objScanDataServices = null;
                            }
                        }

                    }
                    catch
                    {
                        // A failed sync undoes the login. The stored user details are cleared and
                        // the exception propagates, but the static entity object itself remains
                        // non-null with an empty token.
                        PfxDocumentServices._userEntity.UserId = string.Empty;
                        PfxDocumentServices._userEntity.Token = string.Empty;
                        GeneralFunctions.SetUserDetails(PfxDocumentServices._userEntity);
                        throw;
                    }

                    OrganizationDataServices objOrganizationDataServices = new OrganizationDataServices();
                    OfficeEntity officeEntity = null;
                    OrganizationEntity organizationEntity = null;

                    // The organization lookup only runs when a default office exists, so
                    // organizationEntity stays null when there is no office.
                    officeEntity = objOrganizationDataServices.GetDefaultOffice();
                    if (officeEntity != null)
                        organizationEntity = objOrganizationDataServices.GetDefaultOrganization(officeEntity.OfficeId, this.ConnectionStatus);
                    // The temporary entity is replaced by one carrying the default office and
                    // organization, and the token and user id are copied again because the new
                    // entity starts without them.
                    PfxDocumentServices._userEntity = new UserEntity(officeEntity, organizationEntity);
                    PfxDocumentServices._userEntity.Token = token;
                    PfxDocumentServices._userEntity.UserId = userId;
                }
                // The token is returned even when empty, so callers must test for an empty value
                // themselves.
                return token;
            }
            finally
            {
                // Clearing the flag before releasing the mutex means the next waiting thread never
                // finds the flag still set.
                processingGetToken = false;
                syncToken.ReleaseMutex();
            }
        }

        /// <summary>
        /// Validate the submitted authentication token
        /// </summary>
        /// <param name="token"></param>
        /// <returns>True - valid session, False - need to login again</returns>
        public bool ValidateToken(string token)
        {
            // The result comes from whichever proxy EnsureConnection last picked, so the same
            // token can be judged by the online or the offline rules.
            return _proxyServices.ValidateToken(token);
        }

        /// <summary>
        /// Log off the current user. Delete the token and user Credentials from machine.
        /// </summary>
        public void LogOff()
        {
            // The proxy's logoff runs first. The shared user entity is nulled only if that call
            // returns normally, so a throwing logoff leaves the user logged in here.
            _proxyServices.LogOff();
            //Clear the User Details
            PfxDocumentServices._userEntity = null;
        }

        #endregion

        #region Document upload/checkin/checkout/delete/rename/upload

        /// <summary>
        /// Upload a document to ProSystem fx Document web service and return a new MetadataEntity
        /// </summary>
        /// <param name="metadata">New MetadataEntity</param>
        /// <param name="filename">Physical location of the file to be uploaded</param>
        public void AddDocument(ref MetadataEntity metadata, string filename)
        {
            // May trigger a login prompt before the upload is attempted. If the login is
            // cancelled, an ApplicationException stops the add.
            this.ValidateSession();
            // UploadFlag chooses the path. When it is true, the current proxy is used (online or
            // offline). When it is false, the document is always stored locally, even while
            // online.
            if (metadata.UploadFlag)
            {
                _proxyServices.AddDocument(ref metadata, filename);
            }
            else
            {
                // A fresh OfflineServices is created for each call instead of reusing
                // _proxyServices, so the local path works regardless of the current connection
                // state.
                OfflineServices objOfflineServices = new OfflineServices();
                objOfflineServices.AddDocument(ref metadata, filename);
            }
        }

        /// <summary>
        /// Checks in the document with metadata changes made.
        /// </summary>
        /// <param name="officeId">Office Id</param>
        /// <param name="documentGuid">DocumentGuid</param>
        /// <param name="comments">comments if any</param>
        /// <param name="email">email id</param>
        /// <param name="filename">physical location of the checked in document.</param>
        /// <returns>MetadataEntity</returns>
        public MetadataEntity CheckInDocument(int officeId, Guid documentGuid, string comments, string email, string filename, bool saveLocalCopy, bool keepCheckedOut)
        {
            this.ValidateSession();
            return _proxyServices.CheckInDocument(officeId, documentGuid, comments, email, filename, saveLocalCopy, keepCheckedOut);
        }

        /// <summary>
        /// Check Out the docuemnt
        /// </summary>
        /// <param name="officeId">office Id</param>
        /// <param name="documentGuid">Document Guid</param>
        /// <param name="expectedReturn">Expected return Date</param>
        /// <param name="comments">Comments</param>
        /// <param name="email">Email Address</param>
        /// <param name="sendDocumentAsAttachment">Send Document As Attachment</param>
        /// <returns>String - Document Local Path</returns>
        public string CheckOutDocument(int officeId, Guid documentGuid, DateTime expectedReturn, string comments, string email, bool sendDocumentAsAttachment, bool isDirectEdit, out MetadataEntity metaData)
        {
            this.ValidateSession();
            return _proxyServices.CheckOutDocument(officeId, documentGuid, expectedReturn, comments, email, sendDocumentAsAttachment, isDirectEdit, out metaData);
        }

        /// <summary>
        /// Cancel the checkout operation
        /// </summary>
        /// <param name="officeId">Office Id</param>
        /// <param name="documentGuid">Document Guid</param>
        /// <param name="comments">comments</param>
        /// <param name="email">Email Id</param>
        /// <returns>MetadataEntity</returns>
        public MetadataEntity CancelCheckOutDocument(int officeId, Guid documentGuid, string comments, string email)
        {
            this.ValidateSession();
            return _proxyServices.CancelCheckOutDocument(officeId, documentGuid, comments, email);
        }

        /// <summary>
        /// Delete the document on PfxDocument.
        /// </summary>
        /// <param name="officeId"> Id of the office.</param>
        /// <param name="documentGuid">DocumentGuid</param>
        /// <param name="deletePortalDocument">Delete Portal Document as well</param>
        public void DeleteDocument(int officeId, Guid documentGuid, bool deletePortalDocument)
        {
            this.ValidateSession();
            _proxyServices.DeleteDocument(officeId, documentGuid, deletePortalDocument);
        }

        /// <summary>
        /// Delete the document from the local drive.
        /// </summary>
        /// <param name="officeId"> Id of the office.</param>
        /// <param name="documentGuid">DocumentGuid</param>
        public void DeleteDocumentLocal(int officeId, Guid documentGuid, bool deletePortalDocument)
        {
            // No session check is made. Local deletion works without a login, which lets
            // SyncDocument clear an uploaded document's local entry.
            OfflineServices objOfflineServices = new OfflineServices();
            objOfflineServices.DeleteDocument(officeId, documentGuid, deletePortalDocument);
        }

        /// <summary>
        /// Rename the document on PfxDocument.
        /// </summary>
        /// <param name="officeId">office Id</param>
        /// <param name="documentGuid">DocumentGuid</param>
        /// <param name="documentNewName">Name the document to be renaned to</param>
        /// <param name="comments">comments</param>
        /// <returns>MetadataEntity</returns>
        public MetadataEntity RenameDocument(int officeId, Guid documentGuid, string documentNewName, string comments)
        {
            this.ValidateSession();
            return _proxyServices.RenameDocument(officeId, documentGuid, documentNewName, comments);
        }

        public MetadataEntity RenameDocumentLocal(int officeId, Guid documentGuid, string documentNewName, string comments)
        {
            OfflineServices objOfflineServices = new OfflineServices();
            return objOfflineServices.RenameDocument(officeId, documentGuid, documentNewName, comments);
        }

        /// <summary>
        /// Submit a new version of the metadata entity to PfxDocument website.
        /// </summary>
        /// <param name="metadata"></param>
        public void UpdateMetadata(ref MetadataEntity metadata)
        {
            this.ValidateSession();
            _proxyServices.UpdateMetadata(ref metadata);
        }

        /// <summary>
        /// Download a document to the users user's folder and return the metadataEntity for that document.
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="documentGuid"></param>
        /// <param name="metadata"></param>
        /// <returns>the local path in which the document is downloaded</returns>
        public string DownloadDocument(int officeId, Guid documentGuid, out MetadataEntity metadata)
        {
            this.ValidateSession();
            return _proxyServices.DownloadDocument(officeId, documentGuid, out metadata);
        }

        public MetadataEntity Lock(int officeId, Guid documentGuid, string comments)
        {
            this.ValidateSession();
            return _proxyServices.Lock(officeId, documentGuid, comments);
        }

        public MetadataEntity Unlock(int officeId, Guid documentGuid, string comments)
        {
            this.ValidateSession();
            return _proxyServices.Unlock(officeId, documentGuid, comments);
        }

        /// <summary>
        /// Validate the metadata
        /// </summary>
        /// <param name="metadata">MetadataEntity instance</param>
        /// <returns>True if metadataEntity is valid. False if not.</returns>
        public bool ValidateMetadata(ref MetadataEntity metadata)
        {
            this.ValidateSession();
            return _proxyServices.ValidateMetadata(ref metadata);
        }

        /// <summary>
        /// Publish the dcoument
        /// </summary>
        /// <param name="metadataEntity">MetadataEntity</param>
        /// <returns>bool</returns>
        public bool Publish(ref MetadataEntity metadataEntity)
        {
            this.ValidateSession();
            return _proxyServices.Publish(ref metadataEntity);
        }

        /// <summary>
        /// Publish the dcoument
        /// </summary>
        /// <param name="metadataEntity">MetadataEntity</param>
        /// <returns>bool</returns>
        public bool PublishLocal(ref MetadataEntity metadataEntity)
        {
            OfflineServices objOfflineServices = new OfflineServices();
            return objOfflineServices.Publish(ref metadataEntity);
        }

        #endregion

        #region Organization

        /// <summary>
        /// Get the Users Account List
        /// </summary>
        /// <returns>Returns List of type AccountEntityList</returns>
        public AccountEntityList GetAccounts()
        {
            // Accounts always come from the local offline store, never from the online proxy, and
            // no session check is made.
            OfflineServices objOfflineServices = new OfflineServices();
            AccountEntityList accountList = objOfflineServices.GetAccounts();
            objOfflineServices = null;
            // The filter keeps only the account matching _filterByAccountId. With the default of
            // -1 and the filter on, every account is removed.
            if (_filterEnabled)
            {
                int index = 0;
                // The index moves forward only when an item is kept, because RemoveAt shifts the
                // next item into the current slot. For example, the list [1, 2, 1] filtered for 1
                // keeps index 0, removes the 2, and then keeps the shifted 1, giving [1, 1].
                while (index < accountList.Count)
                {
                    if (accountList[index].AccountId == _filterByAccountId)
                        index++;
                    else
                        accountList.RemoveAt(index);
                }
            }
            return accountList;
        }

        /// <summary>
        /// Get the offices for a specific account
        /// </summary>
        /// <param name="accountId">int - Account Id</param>
        /// <returns>List of type OfficeEntityList</returns>
        public OfficeEntityList GetOffices(int accountId)
        {
            // Offices come from the current proxy without a session check and are then filtered by
            // office id in place, using the same keep-or-remove loop as GetAccounts.
            OfficeEntityList officeList = _proxyServices.GetOffices(accountId);
            if (_filterEnabled)
            {
                int index = 0;
                while (index < officeList.Count)
                {
                    if (officeList[index].OfficeId == _filterByOfficeId)
                        index++;
                    else
                        officeList.RemoveAt(index);

                }
            }
            return officeList;
        }

        /// <summary>
        /// Get the organizations for a specific office
        /// </summary>
        /// <param name="officeId">Int - Office Id</param>
        /// <returns>List of type OrganizationEntityList</returns>
        public OrganizationEntityList GetOrganizations(int officeId)
        {
            OrganizationEntityList organizationList;
            // When the filter is on, the result is just the one organization stored by a filter
            // setter and officeId is ignored. If no setter has run, that entry is null.
            if (_filterEnabled)
            {
                organizationList = new OrganizationEntityList();
                organizationList.Add(_filteredOrganization);
            }
            else
            {
                organizationList = _proxyServices.GetOrganizations(officeId);
            }
            return organizationList;
        }

        #endregion



        #region Client

        /// <summary>
        /// Get the User's Client Group List
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="organizationCode"></param>
        /// <returns>Returns List of type ClientGroupEntityList</returns>
        public ClientGroupEntityList GetClientGroups(int officeId, string organizationCode)
        {
            ValidateSession();
            // While the filter is on, client groups are never fetched and an empty list is
            // returned.
            if (_filterEnabled)
                return new ClientGroupEntityList();

            // The token is revalidated after ValidateSession. A failed check forces a fresh login
            // through the shared nullString user id.
            if (!this.ValidateToken(PfxDocumentServices.UserEntity.Token))
                this.GetToken(ref nullString, null);

            return _proxyServices.GetClientGroups(officeId, organizationCode);
        }

        /// <summary>
        /// Get the user's client list
        /// </summary>
        /// <param name="clientGroupGuid">Client Group GUID</param>
        /// <param name="organizationCode"> OrganizationCode</param>
        /// <returns>Return List of type ClientEntityList</returns>
        public ClientEntityList GetClients(string clientGroupGuid, int officeId, string organizationCode)
        {
            ValidateSession();
            // Group-based client lookup is not supported under the filter and always throws while
            // it is enabled.
            if (_filterEnabled)
                throw new NotImplementedException("Filter based on clientGroup not avialabe");
            return _proxyServices.GetClients(clientGroupGuid, officeId, organizationCode);
        }

        /// <summary>
        /// Get the user's client list
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="lastUpdatedDate">Searches all client modified after this date</param>
        /// <returns>Return List of type ClientEntityList</returns>
        public ClientEntityList GetClients(int officeId, DateTime lastUpdatedDate)
        {
            ValidateSession();
            // The incremental client lookup returns nothing while filtering, so delta updates stop
            // while a filter is active.
            if (_filterEnabled)
                return new ClientEntityList();

            return _proxyServices.GetClients(officeId, lastUpdatedDate);
        }

        /// <summary>
        /// Get the user's client list
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="organizationCode"></param>
        /// <param name="clientName">ClientName to filter</param>
        /// <param name="clientId">ClientID to filter</param>
        /// <returns>Return List of type ClientEntityList</returns>
        public ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId)
        {
            ValidateSession();
            ClientEntityList cList;
            // When the filter is on, search arguments are ignored and the result is the single
            // stored client, or a list holding one null if none was set.
            if (_filterEnabled)
            {
                cList = new ClientEntityList();
                cList.Add(_filteredClient);
            }
            else
            {
                cList = _proxyServices.GetClients(officeId, organizationCode, clientName, clientId);
            }
            return cList;
        }

        #endregion

        #region Document and Metadata

        /// <summary>
        /// Get a list of documents in the selected client
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="clientGuid"></param>
        /// <returns>Returns List of type DocumentEntityList</returns>
        public DocumentEntityList GetDocuments(int officeId, Guid clientGuid)
        {
            ValidateSession();
            DocumentEntityList docList = _proxyServices.GetDocuments(officeId, clientGuid);
            // Documents are filtered only when the filter is on and a project filter was set
            // through FilterByProjectGuid. A client-only filter returns every document of the
            // client.
            if (_filterEnabled && _filterByProjects)
            {
                int index = 0;
                while (index < docList.Count)
                {
                    if (docList[index].ProjectGuid == _filterByProjectGuid)
                        index++;
                    else
                        docList.RemoveAt(index);
                }
            }
            return docList;
        }

        public DocumentEntityList GetDocuments(int officeId, Guid clientGuid, int folderCode)
        {
            ValidateSession();
            DocumentEntityList docList = _proxyServices.GetDocuments(officeId, clientGuid, folderCode);
            // Same in-place project filter as the two-argument overload, applied to documents of
            // one folder.
            if (_filterEnabled && _filterByProjects)
            {
                int index = 0;
                while (index < docList.Count)
                {
                    if (docList[index].ProjectGuid == _filterByProjectGuid)
                        index++;
                    else
                        docList.RemoveAt(index);
                }
            }
            return docList;
        }

        /// <summary>
        /// Get a metadata to a specific document
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="documentGuid"></param>
        /// <returns>Returns instance of type MetadataEntity</returns>
        public MetadataEntity GetMetadata(int officeId, Guid documentGuid)
        {
            ValidateSession();
            return _proxyServices.GetMetadata(officeId, documentGuid);
        }

        public MetadataEntity GetMetadata(int officeId, Guid documentGuid, bool checkPrivilege)
        {
            ValidateSession();
            return _proxyServices.GetMetadata(officeId, documentGuid, checkPrivilege);
        }

        /// <summary>
        /// Gets the history for the document
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="documentGuid"></param>
        /// <returns>Returns List of type DocumentHistory</returns>
        public DocumentHistoryEntityList GetHistory(int officeId, Guid documentGuid)
        {
            ValidateSession();
            return _proxyServices.GetHistory(officeId, documentGuid);
        }

        /// <summary>
        /// Classes are always read from the local store through OfflineServices, with no session
        /// check.
        /// </summary>
        public ClassEntityList GetClass(string organizationCode)
        {
            // Clearing the reference in finally has no effect on the returned list.
            OfflineServices objWebServices = null;
            try
            {
                objWebServices = new OfflineServices();
                return objWebServices.GetClass(organizationCode);
            }
            finally
            {
                objWebServices = null;
            }
        }

        /// <summary>
        /// Get the Year list for a specific account
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="sortDescending"></param>
        /// <returns>Returns List of type YearEntityList</returns>
        public YearEntityList GetYears(int accountId, bool sortDescending)
        {
            // Years are read through YearDataServices, not the proxy, so the result does not
            // depend on the connection state.
            YearDataServices objWebServices = null;
            try
            {
                objWebServices = new YearDataServices();
                return objWebServices.GetYears(accountId, sortDescending);
            }
            finally
            {
                objWebServices = null;
            }
        }

        /// <summary>
        /// Gets the cabinets list for the specified organization
        /// </summary>
        /// <param name="organizationCode"></param>
        /// <returns>Returns list of type CabinetEntityList</returns>
        public CabinetsEntityList GetCabinets(string organizationCode)
        {
            // Cabinets are always read from the local store, like GetClass.
            OfflineServices objWebServices = null;
            try
            {
                objWebServices = new OfflineServices();
                return objWebServices.GetCabinets(organizationCode);
            }
            finally
            {
                objWebServices = null;
            }

        }

        /// <summary>
        /// Gets the project list for the specified cleint
        /// </summary>
        /// <param name="clientGuid"></param>
        /// <returns>Returns list of type ProjectEntityList</returns>
        public ProjectEntityList GetProjects(int officeId, Guid clientGuid, string projectId)
        {
            ValidateSession();
            return _proxyServices.GetProjects(officeId, clientGuid, projectId);
        }


        /// <summary>
        /// Gets the client template name of the client
        /// </summary>
        /// <param name="clientGuid">Client guid</param>
        /// <returns>Returns client template name as string</returns>
        public string GetClientTemplate(int officeId, Guid clientGuid, string clientName)
        {
            ValidateSession();
            return _proxyServices.GetClientTemplate(officeId, clientGuid, clientName);
        }

        /// <summary>
        /// The call goes straight to the proxy with no session check, so it relies on a valid login
        /// already being in place.
        /// </summary>
        public List<DocumentUserEntity> GetUsers(string organizationCode, int localofficeId, string userIdSearchText, string userNameSearchText, string officeNameSearchText, bool searchMultiOffice, string searchType, string userId)
        {
            return _proxyServices.GetUsers(organizationCode, localofficeId, userIdSearchText, userNameSearchText, officeNameSearchText, searchMultiOffice, searchType, userId);
        }

        public List<FileAssignedStatus> GetFileAssignmentStatusList(int officeId)
        {
            // No session check is made here either. The result comes from whichever proxy is
            // current.
            return _proxyServices.GetFileAssignmentStatusList(officeId);
        }

        public MetadataEntityList GetDownloadedDocuments(int officeId, string organizationCode)
        {
            try
            {
                DriveDataServices objDriveData = new DriveDataServices();
                return objDriveData.GetDownloadedDocuments(officeId, organizationCode);
            }
            catch (Exception ex)
            {
                // Any failure reading downloaded documents is wrapped, and the original error is
                // kept as the inner exception.
                throw new ApplicationException("Download documents fetch failed.", ex);
            }
        }

        public void OpenDocument(string fileLocation)
        {
            // The document is opened through the start information prepared by
            // GeneralFunctions.GetShellStartInfo, and this method does not wait for the started
            // process.
            System.Diagnostics.Process.Start(GeneralFunctions.GetShellStartInfo(new System.Diagnostics.ProcessStartInfo(fileLocation)));
        }

        #endregion

        #region Offline Operations

        /// <summary>
        /// Adds the document to the local drive.
        /// Metadata entity will get updated with the local location in the MetadataEntity.DownloadD property
        /// Saves the updated information in to the file.
        /// </summary>
        /// <param name="metadata"></param>
        public void AddDocumentLocal(ref MetadataEntity metadata)
        {
            // A null entity is rejected before any local store is touched.
            if (metadata == null)
                throw new ArgumentNullException("metadata");

            try
            {
                OfflineServices objOfflineServices = new OfflineServices();
                // The null file name means only the metadata entry is stored. No file is passed to
                // the offline add.
                objOfflineServices.AddDocument(ref metadata, null);
                // A bitwise OR adds the OutlookCheckin flag and keeps every state bit already set.
                metadata.State |= DocumentState.OutlookCheckin;
                // A second write is needed so the flag set after the add is saved to the local
                // metadata file.
                objOfflineServices.UpdateMetadata(ref metadata);
            }
            catch (ApplicationException err)
            {
                // ApplicationException passes through unwrapped. Every other exception type is
                // wrapped with a generic add-failure message.
                throw err;
            }
            catch (Exception err)
            {
                throw new ApplicationException("AddDocument Failed.", err);
            }
        }

        #endregion

        #region Methods used by Thin Client

        /// <summary>
        /// If the file exists, its attributes are replaced with Archive alone, which clears
        /// ReadOnly and Hidden so File.Delete does not refuse a read-only file.
        /// </summary>
        internal static void DeleteFile(string fileLocation, bool deleteParentDirectory)
        {
            if (File.Exists(fileLocation))
            {
                File.SetAttributes(fileLocation, FileAttributes.Archive);
                File.Delete(fileLocation);
            }
            // The parent folder is removed recursively with everything in it, even when the file
            // itself did not exist.
            if (deleteParentDirectory && Directory.Exists(Path.GetDirectoryName(fileLocation)))
                Directory.Delete(Path.GetDirectoryName(fileLocation), true);
        }


        /// <summary>
        /// Batch check-out for a separator-joined list of document GUIDs. Each document is tried on
        /// its own, and all failures are reported together at the end.
        /// </summary>
        public void CheckOut(int officeId, string documentGuids, string expectedReturn, string comments, string email, bool sendDocumentAsAttachment)
        {
            string errMessage = "";
            // Every batch call goes through GetToken, so the user may be prompted even when a
            // session already exists.
            string authToken = this.GetToken(ref nullString, null);

            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.ThinClientCancelErrorMessage);

            // The connection state is the one GetToken just refreshed, so an unreachable
            // authentication service stops the whole batch before any document is tried.
            if (this.ConnectionStatus == ConnectionStates.Offline)
                throw new ApplicationException(" ##Document check out to ProSystem fx Document Explorer failed.");

            try
            {
                // Parsed once with Convert.ToDateTime using the current culture. A bad date
                // reaches the outer catch and fails the whole batch as one ApplicationException.
                DateTime ExpectedReturn = Convert.ToDateTime(expectedReturn);
                MetadataEntity metadata;
                // An empty segment, for example from two separators in a row, becomes an empty
                // string. new Guid then throws for it, and that error is recorded like any other
                // per-document failure.
                string[] strArray = documentGuids.Split(GeneralFunctions.DocumentGuidSeparetors);
                foreach (string strDocumentGuid in strArray)
                {
                    try
                    {
                        // Passing false for direct edit means this is a plain check-out. The
                        // returned metadata is not used here.
                        this.CheckOutDocument(officeId, new Guid(strDocumentGuid), ExpectedReturn, comments, email, sendDocumentAsAttachment, false, out metadata);
                    }
                    catch (Exception err)
                    {
                        LogFunctions.WriteLog(err, false);
                        // Each failure adds "###" + GUID + "##" + message + "##", followed by the
                        // inner message if there is one. The per-document catch keeps the loop
                        // going.
                        errMessage += "###" + strDocumentGuid + "##" + err.Message + "##";
                        if (err.InnerException != null)
                            errMessage += err.InnerException.Message;
                    }
                }
            }
            catch (Exception err)
            {
                // Only errors outside the per-document loop body reach here, such as the date
                // parse or the split.
                throw new ApplicationException("Document Check Out failed.\n" + err.ToString());
            }
            if (errMessage != string.Empty)
            {
                LogFunctions.WriteLog(errMessage);
                // Substring(3) drops the leading "###". For example, failures for A and B produce
                // "###A##m1##i1###B##m2##", which is sent as "A##m1##i1###B##m2##".
                throw new System.Runtime.InteropServices.COMException(errMessage.Substring(3));
            }
        }

        /// <summary>
        /// Direct edit is handled entirely by the DirectEdit class. No login or connection check is
        /// made here.
        /// </summary>
        public void DirectEdit(int officeId, string documentGuids)
        {
            DirectEdit direcrEdit = new DirectEdit();
            direcrEdit.DoDirectEdit(officeId, documentGuids);
        }

        /// <summary>
        /// Returns whether a login produced a token, without throwing on cancel. It uses a local
        /// user id rather than the shared nullString.
        /// </summary>
        public bool DirectEditLogin()
        {
            string userID = null;

            string authToken = this.GetToken(ref userID, null);

            if (authToken == null || authToken == string.Empty)
                return false;

            return true;
        }

        /// <summary>
        /// Batch download with the same login check, offline check, per-document error collection
        /// and combined COM exception as CheckOut.
        /// </summary>
        public void Download(int officeId, string documentGuids)
        {
            string errMessage = "";
            string authToken = this.GetToken(ref nullString, null);

            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.ThinClientCancelErrorMessage);

            if (this.ConnectionStatus == ConnectionStates.Offline)
                throw new ApplicationException(" ##Document download to ProSystem fx Document Explorer failed.");

            try
            {
                MetadataEntity metadata;
                string[] strArray = documentGuids.Split(GeneralFunctions.DocumentGuidSeparetors);
                foreach (string strDocumentGuid in strArray)
                {
                    try
                    {
                        this.DownloadDocument(officeId, new Guid(strDocumentGuid), out metadata);
                    }
                    catch (Exception err)
                    {
                        LogFunctions.WriteLog(err, false);
                        errMessage += "###" + strDocumentGuid + "##" + err.Message + "##";
                        if (err.InnerException != null)
                            errMessage += err.InnerException.Message;
                    }
                }
            }
            catch (Exception err)
            {
                throw new ApplicationException("Document Check Out failed.\n" + err.ToString());
            }
            if (errMessage != string.Empty)
            {
                LogFunctions.WriteLog(errMessage);
                throw new System.Runtime.InteropServices.COMException(errMessage.Substring(3));
            }
        }

        /// <summary>
        /// Batch check-in. Each document's file location comes from its local metadata, so only
        /// documents already in the local store can be checked in.
        /// </summary>
        public void CheckIn(int officeId, string documentGuids, string comments, string email, bool saveLocalCopy, bool keepCheckedOut)
        {
            string errMessage = "";
            string authToken = this.GetToken(ref nullString, null);
            string fileName;
            MetadataEntity metadata;

            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.ThinClientCancelErrorMessage);

            if (this.ConnectionStatus == ConnectionStates.Offline)
                throw new ApplicationException(" ##Document check in from ProSystem fx Document Explorer failed.");

            try
            {
                string[] strArray = documentGuids.Split(GeneralFunctions.DocumentGuidSeparetors);
                foreach (string strDocumentGuid in strArray)
                {
                    try
                    {
                        // A missing local entry returns null, and the next line then throws. That
                        // failure is recorded for this GUID and the batch continues.
                        metadata = this.GetMetadataLocal(officeId, new Guid(strDocumentGuid));
                        // The file location is derived from the connection state, display name,
                        // status, state flags and checked-out user in the local metadata.
                        fileName = GeneralFunctions.GetDocumentLocation(ConnectionStatus, strDocumentGuid, metadata.DisplayName, metadata.Status, metadata.State, metadata.CheckedoutUser);
                        this.CheckInDocument(officeId, new Guid(strDocumentGuid), comments, email, fileName, saveLocalCopy, keepCheckedOut);
                    }
                    catch (Exception err)
                    {
                        LogFunctions.WriteLog(err, false);
                        errMessage += "###" + strDocumentGuid + "##" + err.Message + "##";
                        if (err.InnerException != null)
                            errMessage += err.InnerException.Message;
                    }
                }
            }
            catch (Exception err)
            {
                throw new ApplicationException("Document Check In failed.\n" + err.ToString());
            }
            if (errMessage != string.Empty)
            {
                LogFunctions.WriteLog(errMessage);
                throw new System.Runtime.InteropServices.COMException(errMessage.Substring(3));
            }
        }

        /// <summary>
        /// The login result is ignored, so a cancelled login does not stop the check, which reads
        /// only local data.
        /// </summary>
        public bool IsDocumentCheckedOut(int officeId, string documentGuid)
        {
            this.GetToken(ref nullString, null);

            MetadataEntity metadata = null;

            metadata = this.GetMetadataLocal(officeId, new Guid(documentGuid));

            // Only a local entry whose status is exactly CheckedOut gives true. A missing entry
            // gives false, while a malformed GUID throws.
            if (metadata != null && metadata.Status == DocumentStatus.CheckedOut)
                return true;
            else
                return false;
        }

        /// <summary>
        /// To syncronize all the xml files.
        /// All the classes and subclasses and cabinets for the offices in which the organizations belongs to.
        /// </summary>
        public void SyncXmlData(SyncXmlCallbackDelegate syncXmlCallback)
        {
            // The sync steps talk to the server, so they are refused outright when offline.
            if (ConnectionStatus == ConnectionStates.Offline)
                throw new ApplicationException("Could not " + GeneralFunctions.GetConversionValue("Synchronize").ToLower() + " in offline mode");

            // With no callback, the four steps run in the same fixed order. Each step throws on
            // failure, so later steps do not run after one fails.
            if (syncXmlCallback == null)
            {
                this.SynchronizeOrganizationXml();
                this.SynchronizeClassSubclass();
                this.SynchronizeCabinetFolders();
                this.SynchronizeYears();
            }
            else
            {
                // Each step's result is passed to the callback with a fixed label. If a step
                // throws, its callback is never called and the remaining steps are skipped.
                syncXmlCallback.Invoke("Organization", this.SynchronizeOrganizationXml());
                syncXmlCallback.Invoke("Class", this.SynchronizeClassSubclass());
                syncXmlCallback.Invoke("Cabinets", this.SynchronizeCabinetFolders());
                syncXmlCallback.Invoke("Years", this.SynchronizeYears());
            }
        }

        /// <summary>
        /// Sync the Checked In documents, this will check-in and  remove from user's CheckIn folder
        /// </summary>
        public SyncDocumentEntityList SyncDocument(MetadataEntityList documents, SyncDocumentCallbackDelegate syncDocumentCallback)
        {
            // The callback is required because progress and every per-document result are reported
            // through it.
            if (syncDocumentCallback == null)
                throw new ArgumentNullException("syncDocumentCallback");

            if (this.ConnectionStatus == ConnectionStates.Offline)
                throw new ApplicationException("Could not " + GeneralFunctions.GetConversionValue("Synchronize").ToLower() + " in offline mode");

            SyncDocumentEntityList syncFailList = new SyncDocumentEntityList();
            // The module starts as Add and is updated at the start of each branch, so the catch
            // block knows which operation failed for the current document.
            SyncDocumentModule objSyncDocumentModule = SyncDocumentModule.Add;
            string statusMessage = null;
            try
            {
                bool isSynced;
                SyncDocumentEntity syncEntity;

                // A null list means every document the local drive store marks as synchronizable.
                if (documents == null)
                {
                    DriveDataServices objDriveDataServices = new DriveDataServices();
                    documents = objDriveDataServices.GetSyncronizableDocuments();
                    objDriveDataServices = null;
                }

                // The first callback sends the document count as its message, with Progress as the
                // module, before any document is processed.
                syncDocumentCallback.Invoke(SyncDocumentModule.Progress, "", documents.Count.ToString(), true);
                MetadataEntity objMetadataEntity;

                foreach (MetadataEntity metadataEntity in documents)
                {
                    isSynced = false;
                    try
                    {
                        // Branches are tested in order. A New document is always added, even if
                        // its CancelCheckOut bit is set. Otherwise, a set CancelCheckOut bit
                        // cancels the check-out, and everything else is checked in.
                        if (metadataEntity.Status == DocumentStatus.New)
                        {
                            objSyncDocumentModule = SyncDocumentModule.Add;
                            objMetadataEntity = metadataEntity;
                            // UploadFlag is set so that AddDocument uploads through the proxy
                            // instead of storing the document locally again.
                            objMetadataEntity.UploadFlag = true;

                            this.AddDocument(ref objMetadataEntity, GeneralFunctions.GetPath(UserCheckInPath, metadataEntity.DocumentGuid, metadataEntity.DisplayName));
                            statusMessage = "Successfully Added";
                            isSynced = true;
                            // After a successful upload the local entry is removed, so the
                            // document is not offered for sync again.
                            this.DeleteDocumentLocal(metadataEntity.OfficeId, metadataEntity.DocumentGuid, false);
                        }
                        else if ((metadataEntity.State & DocumentState.CancelCheckOut) == DocumentState.CancelCheckOut)
                        {
                            // The cancellation is sent with empty comments and email. The local
                            // file is not used in this branch.
                            objSyncDocumentModule = SyncDocumentModule.CancelCheckout;
                            this.CancelCheckOutDocument(metadataEntity.OfficeId, metadataEntity.DocumentGuid, string.Empty, string.Empty);
                            statusMessage = "Successfully CancelCheckout.";
                            isSynced = true;
                        }
                        else
                        {
                            // The description is sent as the check-in comment. The SaveLocalCopy
                            // bit decides whether a local copy is kept, and the document is never
                            // left checked out.
                            objSyncDocumentModule = SyncDocumentModule.Checkin;
                            this.CheckInDocument(
                            metadataEntity.OfficeId,
                            metadataEntity.DocumentGuid,
                            metadataEntity.Description,
                            metadataEntity.Emails,
                            GeneralFunctions.GetPath(UserCheckInPath, metadataEntity.DocumentGuid, metadataEntity.DisplayName),
                            ((metadataEntity.State & DocumentState.SaveLocalCopy) == DocumentState.SaveLocalCopy),
                            false
                            );
                            statusMessage = "Successfully CheckedIn.";
                            isSynced = true;
                        }
                    }
                    catch (Exception err)
                    {
                        // The failure message chosen depends on the operation that was running.
                        // The exception text itself goes into the fail list entry.
                        switch (objSyncDocumentModule)
                        {
                            case SyncDocumentModule.Add:
                                statusMessage = "could not be added.";
                                break;
                            case SyncDocumentModule.Checkin:
                                statusMessage = "could not be Checked In.";
                                break;
                            case SyncDocumentModule.CancelCheckout:
                                statusMessage = "could not be Cancel Checkout.";
                                break;
                        }
                        syncEntity = new SyncDocumentEntity();
                        syncEntity.SyncMessage = err.Message;
                        syncEntity.Metadata = metadataEntity;

                        syncFailList.Add(syncEntity);
                    }
                    // Called once for every document, whether it succeeded or failed, after its
                    // branch has finished.
                    syncDocumentCallback.Invoke(objSyncDocumentModule, metadataEntity.DisplayName, statusMessage, isSynced);
                }
            }
            catch (Exception err)
            {
                // Only failures outside the per-document try reach here, such as loading the
                // document list or an exception thrown by the callback.
                throw new ApplicationException("Unable to " + GeneralFunctions.GetConversionValue("Synchronize").ToLower() + " the document(s).", err);
            }
            // Holds only the failed documents. An empty list means every document was
            // synchronized.
            return syncFailList;
        }

        /// <summary>
        /// Synchronize the OrganizationList Xml file.
        /// This method needs currentuserEntity.Token and should be authorised user.
        /// </summary>
        private bool SynchronizeOrganizationXml()
        {
            // Rebuilds the local organization file from the server's account and office
            // description, which must be a non-empty XML string. Offices hosted on another
            // document service get their per-organization client count and template list filled in
            // before the file is saved.
            bool retVal = false;
            try
            {
                // The local store creates a starting document first if the organization file is
                // missing. That file is deleted and rewritten below in any case.
                if (!File.Exists(UserOrganizationXML))
                {
                    DriveDataServices objDriveDataServices = new DriveDataServices();
                    objDriveDataServices.CreateDocument();
                    objDriveDataServices = null;
                }
                string strOrganizationInfo;

                DocumentWebService objWebServices = new DocumentWebService();
                // Relies on CurrentUser being set, which GetToken does before it calls the sync.
                strOrganizationInfo = objWebServices.GetAccountOfficeInfo(this.CurrentUser.UserId);
                if (strOrganizationInfo == string.Empty)
                    throw new ApplicationException("GetAccountOfficeInfo failed");
                XmlDocument objXmlDocument = new XmlDocument();
                objXmlDocument.LoadXml(strOrganizationInfo);
                try
                {
                    XmlNodeList accountList;
                    string sOfficeDocumentUrl;
                    string sTemplates = string.Empty;
                    int iClientCount = 0;
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(objXmlDocument.NameTable);
                    nsmgr.AddNamespace("pfxns", "http://profxdocument/schemas/Organizations.xsd");
                    // Offices are selected by namespace-qualified path under Accounts/Account, so
                    // elements without the expected namespace are not matched.
                    accountList = objXmlDocument.SelectNodes("//pfxns:Accounts/pfxns:Account/pfxns:Office", nsmgr);
                    foreach (XmlNode office in accountList)
                    {
                        sOfficeDocumentUrl = office.Attributes["DocumentUrl"].InnerText.Trim();
                        // A slash is added only if the office URL lacks one. For example,
                        // "srv/app" and "srv/app/" both become
                        // "srv/app/DocumentWebservice/DocumentWebService.asmx". An empty
                        // DocumentUrl throws an index error here, which the inner catch logs, and
                        // the remaining offices are skipped.
                        sOfficeDocumentUrl = sOfficeDocumentUrl + (sOfficeDocumentUrl[sOfficeDocumentUrl.Length - 1] == '/' ? "" : "/") + "DocumentWebservice/DocumentWebService.asmx";


                        // The comparison is case-insensitive and trims the configured URL. Offices
                        // on the main service are left without counts and templates.
                        if (sOfficeDocumentUrl.ToLower() != DocumentWebServiceURL.Trim().ToLower())
                        {
                            // The token is URL-encoded into the query string. The same service
                            // object keeps this URL for the following offices until another remote
                            // office changes it.
                            objWebServices.Url = sOfficeDocumentUrl + "?DskTSSOAuth=" + HttpUtility.UrlEncode(UserEntity.Token);
                            foreach (XmlNode organization in office.ChildNodes)
                            {
                                // Each child node of the office is treated as an organization with
                                // a Code attribute and ClientsCount and Templates child elements.
                                // A node missing any of these throws, and the error is caught
                                // below.
                                objWebServices.GetClientsCountTemplate(Convert.ToInt32(office.Attributes["OfficeId"].InnerText), organization.Attributes["Code"].InnerText, ref iClientCount, ref sTemplates);
                                organization["ClientsCount"].InnerText = iClientCount.ToString();
                                organization["Templates"].InnerText = sTemplates;
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Errors while adding the counts are only logged. The partly updated document
                    // is still saved below.
                    LogFunctions.WriteLog(err, false);
                }
                objWebServices.Dispose();
                // The old file is deleted before saving, so a failed Save leaves no organization
                // file. The next login then forces another sync.
                File.Delete(UserOrganizationXML);
                objXmlDocument.Save(UserOrganizationXML);
                retVal = true;
            }
            catch
            {
                throw;
            }
            return retVal;
        }

        /// <summary> 
        /// Will get the Class and Subclass from the server and stores in local.
        /// </summary>
        /// <returns>Returns true on success</returns>
        private bool SynchronizeClassSubclass()
        {
            // Replaces the class/subclass file with classes fetched from the server for every
            // account, office and organization from the list methods. If the filter is on, only
            // the filtered entries are covered.
            bool retVal = false;
            string tempFileName = null;
            OnlineServices objWebServices = null;
            try
            {
                objWebServices = new OnlineServices();
                if (File.Exists(UserClassSubClassXML))
                {
                    //Backup retain the user's template download preferences.
                    tempFileName = Path.GetTempFileName();
                    // The existing file is copied to a temporary file and then deleted, so
                    // CreateDocument starts from nothing. On success the backup is discarded, not
                    // merged.
                    File.Copy(UserClassSubClassXML, tempFileName, true);
                    File.Delete(UserClassSubClassXML);
                }

                // A new file is created first, and the classes are then appended organization by
                // organization.
                ClassDataService objClassDataService = new ClassDataService();
                objClassDataService.CreateDocument();
                ClassEntityList classList;
                // The accounts come from the local store, while the classes come from the online
                // service. When they exist, GetOffices and GetOrganizations apply the active
                // filter.
                foreach (AccountEntity account in this.GetAccounts())
                {
                    foreach (OfficeEntity office in this.GetOffices(account.AccountId))
                    {
                        foreach (OrganizationEntity organization in this.GetOrganizations(office.OfficeId))
                        {
                            classList = objWebServices.GetClass(organization.OrganizationCode);
                            objClassDataService.AddClasses(classList);
                        }
                    }
                }
                objClassDataService = null;
                retVal = true;
            }
            catch (Exception err)
            {
                //Restore the User preference information.
                if (tempFileName != null ? File.Exists(tempFileName) : false)
                    File.Copy(tempFileName, UserClassSubClassXML, true);
                // The inner exception keeps the original failure. The backup is restored before
                // this throw.
                throw new ApplicationException("Unable to " + GeneralFunctions.GetConversionValue("Synchronize").ToLower() + " class/subclass.", err);
            }
            finally
            {
                // Path.GetTempFileName creates a real file, so the temporary copy is deleted
                // whether the sync succeeded or failed.
                if (tempFileName != null)
                    File.Delete(tempFileName);

                objWebServices = null;
            }
            return retVal;
        }

        /// <summary>
        /// Will get the Cabinets information and stores in  xml file.
        /// The Cabinet xml file will store _cabinets node and cabinet nodes for the respctive client
        /// </summary>
        /// <returns>Returns true on success</returns>
        private bool SynchronizeCabinetFolders()
        {
            // Works like SynchronizeClassSubclass but for cabinets: it backs up and deletes the
            // file, rebuilds it from the online service for each organization, and restores the
            // backup if any step fails.
            bool retVal = false;
            string tempFileName = null;
            OnlineServices objWebServices = null;

            try
            {
                objWebServices = new OnlineServices();

                if (File.Exists(UserCabinetsXML))
                {
                    tempFileName = Path.GetTempFileName();
                    File.Copy(UserCabinetsXML, tempFileName, true);
                    File.Delete(UserCabinetsXML);
                }

                CabinetDataServices objCabinetDataServices = new CabinetDataServices();
                objCabinetDataServices.CreateDocument();
                CabinetsEntityList cabList;
                foreach (AccountEntity account in this.GetAccounts())
                {
                    foreach (OfficeEntity office in this.GetOffices(account.AccountId))
                    {
                        foreach (OrganizationEntity organization in this.GetOrganizations(office.OfficeId))
                        {
                            cabList = objWebServices.GetCabinets(organization.OrganizationCode);
                            objCabinetDataServices.AddCabinets(cabList);
                        }
                    }
                }
                objCabinetDataServices = null;
                retVal = true;
            }
            catch (Exception err)
            {
                if (tempFileName != null ? File.Exists(tempFileName) : false)
                    File.Copy(tempFileName, UserCabinetsXML, true);
                throw new ApplicationException("Unable to " + GeneralFunctions.GetConversionValue("Synchronize").ToLower() + " cabinets/folders.", err);
            }
            finally
            {
                if (tempFileName != null)
                    File.Delete(tempFileName);

                objWebServices = null;
            }
            return retVal;
        }

        /// <summary> 
        /// Will get the Years from the server and stores in local.
        /// </summary>
        /// <returns>Returns true on success</returns>
        private bool SynchronizeYears()
        {
            // Follows the same backup, rebuild and restore pattern, but the years are fetched once
            // per account rather than per organization, unsorted.
            bool retVal = false;
            string tempFileName = null;
            OnlineServices objWebServices = null;

            try
            {
                objWebServices = new OnlineServices();

                if (File.Exists(UserYearXML))
                {
                    tempFileName = Path.GetTempFileName();
                    File.Copy(UserYearXML, tempFileName, true);
                    File.Delete(UserYearXML);
                }

                YearDataServices objYearDataServices = new YearDataServices();
                objYearDataServices.CreateDocument();
                YearEntityList yearList;
                // Only GetAccounts is used here, so under a filter only the filtered account's
                // years are stored.
                foreach (AccountEntity account in this.GetAccounts())
                {
                    yearList = objWebServices.GetYears(account.AccountId, false);
                    objYearDataServices.AddYears(yearList);
                }
                objYearDataServices = null;
                retVal = true;
            }
            catch (Exception err)
            {
                if (tempFileName != null ? File.Exists(tempFileName) : false)
                    File.Copy(tempFileName, UserYearXML, true);
                throw new ApplicationException("Unable to " + GeneralFunctions.GetConversionValue("Synchronize").ToLower() + " years.", err);
            }
            finally
            {
                if (tempFileName != null)
                    File.Delete(tempFileName);

                objWebServices = null;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the meta data entity for the given document from metadata xml file
        /// </summary>
        /// <param name="officeId">office id</param>
        /// <param name="documentGuid">document guid</param>
        /// <returns>returns instance of type MetadataEntity</returns>
        public MetadataEntity GetMetadataLocal(int officeId, Guid documentGuid)
        {
            // Reads the local metadata file directly, with no session check. Callers such as
            // CheckIn and IsDocumentCheckedOut rely on it working offline.
            OfflineServices objOffice;
            try
            {
                objOffice = new OfflineServices();
                return objOffice.GetMetadata(officeId, documentGuid);
            }
            finally
            {
                objOffice = null;
            }
        }

        /// <summary>
        /// Looks up local metadata by the document's source file name instead of by office and
        /// GUID.
        /// </summary>
        public MetadataEntity GetMetadataLocal(string sourcefileName)
        {
            OfflineServices objOffice;
            try
            {
                objOffice = new OfflineServices();
                return objOffice.GetMetadata(sourcefileName);
            }
            finally
            {
                objOffice = null;
            }
        }
        /// <summary>
        /// Meta data will get updated with the local location
        /// Saves the updated information in to the file.
        /// </summary>
        /// <param name="documentData"> Updated meta data Entity</param>
        public void UpdateMetadataLocal(ref MetadataEntity documentData)
        {
            // Writes to the local metadata store only. Nothing is sent to the server.
            OfflineServices objOffice = new OfflineServices();
            objOffice.UpdateMetadata(ref documentData);
        }

        #endregion

        #region Published Docuemnt src tracking
        /// <summary>
        /// Any error from the drive store is wrapped, and the original error is kept as the inner
        /// exception.
        /// </summary>
        public MetadataEntityList GetCheckedOutDocuments(string fileName)
        {
            MetadataEntityList sMEL = null;
            try
            {
                DriveDataServices objDriveDataServices = new DriveDataServices();
                sMEL = objDriveDataServices.GetCheckedOutDocuments(fileName);
                objDriveDataServices = null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to get the checkedout documents list", ex);
            }

            return sMEL;
        }
        #endregion

        #region Filter Proeprties
        /// <summary>
        /// Shared by all instances, so turning the filter on or off affects every list method in
        /// the process.
        /// </summary>
        private static bool _filterEnabled = false;
        public bool FilterEnabled
        {
            get
            {
                return PfxDocumentServices._filterEnabled;
            }
            set
            {
                PfxDocumentServices._filterEnabled = value;
            }
        }

        /// <summary>
        /// Becomes true only when FilterByProjectGuid succeeds, and false when FilterByClientGuid
        /// succeeds. Only this flag lets GetDocuments filter by project.
        /// </summary>
        private static bool _filterByProjects = false;
        public bool IsFilterByProject
        {
            get
            {
                return PfxDocumentServices._filterByProjects;
            }
        }

        /// <summary>
        /// The default of -1 matches no account, so enabling the filter before any setter has run
        /// empties GetAccounts.
        /// </summary>
        private static int _filterByAccountId = -1;

        private static int _filterByOfficeId = -1;

        /// <summary>
        /// Holds the default Guid until FilterByProjectGuid is set, so its getter returns the
        /// all-zero GUID text until then.
        /// </summary>
        private static Guid _filterByProjectGuid;

        /// <summary>
        /// Both entities are set by the filter setters and returned as one-item lists by GetClients
        /// and GetOrganizations while the filter is on.
        /// </summary>
        private static ClientEntity _filteredClient;
        private static OrganizationEntity _filteredOrganization;
        public string FilterByClientGuid
        {
            get
            {
                // Returns the empty GUID text instead of throwing when no client filter has been
                // set.
                if (_filteredClient == null)
                {
                    Guid gd = System.Guid.Empty;
                    return gd.ToString();
                }
                return PfxDocumentServices._filteredClient.ClientGuid.ToString();
            }
            set
            {

                // Setting the filter does not change whether filtering is on. The previous enabled
                // state is restored in finally, so FilterEnabled must be set separately.
                bool originalState = PfxDocumentServices._filterEnabled;

                try
                {
                    // Filtering is switched off during the setter, so the login and any XML sync
                    // it triggers see the full account, office and organization lists.
                    PfxDocumentServices._filterEnabled = false;

                    string authToken = this.GetToken(ref nullString, null);
                    if (authToken == null || authToken == string.Empty)
                        throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);

                    Guid filterClientGuid;
                    try
                    {
                        filterClientGuid = new Guid(value);
                    }
                    catch (FormatException err)
                    {
                        throw new ApplicationException("Invalid value for FilterByClientGuid\n" + err.Message);
                    }
                    // The filter office is always the logged-in user's default office. GetOfficeID
                    // throws if the user has none.
                    _filterByOfficeId = Convert.ToInt32(this.GetOfficeID());
                    _filteredClient = this.GetClient(_filterByOfficeId, filterClientGuid);

                    // Fields assigned before a failure keep their new values. For example, if the
                    // client lookup fails, the office id has already changed.
                    if (_filteredClient == null)
                        throw new ApplicationException("Client information fetch failed.");

                    OrganizationDataServices objOrganizationDataServices = new OrganizationDataServices();
                    PfxDocumentServices._filterByAccountId = objOrganizationDataServices.GetAccountId(PfxDocumentServices._filterByOfficeId);
                    PfxDocumentServices._filteredOrganization = objOrganizationDataServices.GetOrganization(PfxDocumentServices._filterByOfficeId, PfxDocumentServices._filteredClient.OrganizationCode, PfxDocumentServices._connectionStatus);
                    objOrganizationDataServices = null;

                    // A client filter clears any earlier project filter, so GetDocuments stops
                    // narrowing by project.
                    PfxDocumentServices._filterByProjects = false;
                }

                finally
                {
                    // Runs on success and on failure, so an exception never leaves filtering
                    // switched off.
                    PfxDocumentServices._filterEnabled = originalState;
                }
            }
        }

        public string FilterByProjectGuid
        {
            get
            {
                return PfxDocumentServices._filterByProjectGuid.ToString();
            }
            set
            {
                // Works like the client setter, but the client is resolved from the project. The
                // project GUID and project flag are stored last, only after every lookup has
                // succeeded.
                bool originalState = PfxDocumentServices._filterEnabled;

                try
                {
                    PfxDocumentServices._filterEnabled = false;

                    string authToken = this.GetToken(ref nullString, null);
                    if (authToken == null || authToken == string.Empty)
                        throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);

                    Guid filterProjectGuid;
                    try
                    {
                        filterProjectGuid = new Guid(value);
                    }
                    catch (FormatException err)
                    {
                        throw new ApplicationException("Invalid value for ProjectGuid\n" + err.Message);
                    }
                    PfxDocumentServices._filterByOfficeId = Convert.ToInt32(this.GetOfficeID());
                    PfxDocumentServices._filteredClient = this.GetClientByProject(PfxDocumentServices._filterByOfficeId, filterProjectGuid);

                    if (PfxDocumentServices._filteredClient == null)
                        throw new ApplicationException("Client information fetch failed");

                    OrganizationDataServices objOrganizationDataServices = new OrganizationDataServices();
                    PfxDocumentServices._filterByAccountId = objOrganizationDataServices.GetAccountId(PfxDocumentServices._filterByOfficeId);
                    PfxDocumentServices._filteredOrganization = objOrganizationDataServices.GetOrganization(PfxDocumentServices._filterByOfficeId, PfxDocumentServices._filteredClient.OrganizationCode, PfxDocumentServices._connectionStatus);
                    objOrganizationDataServices = null;

                    PfxDocumentServices._filterByProjectGuid = filterProjectGuid;
                    PfxDocumentServices._filterByProjects = true;
                }

                finally
                {
                    PfxDocumentServices._filterEnabled = originalState;
                }
            }
        }

        /// <summary>
        /// The setter writes the office id directly, with no login or lookup, and does not update
        /// the stored account or organization.
        /// </summary>
        public int FilterByOfficeId
        {
            get
            {
                return PfxDocumentServices._filterByOfficeId;
            }
            set
            {
                PfxDocumentServices._filterByOfficeId = value;
            }
        }

        public string ProjectWebServiceUrl
        {
            get
            {
                string strWebSerURL = PfxDocumentServices._documentWebServiceURL;
                // The project service is found next to the document service by replacing the last
                // path segment. For example, "srv/Doc/DocumentWebService.asmx" becomes
                // "srv/Doc/Project.asmx". A URL with no slash gets "/Project.asmx" appended to the
                // whole string.
                if (strWebSerURL.LastIndexOf("/") > -1)
                {
                    strWebSerURL = strWebSerURL.Substring(0, strWebSerURL.LastIndexOf("/"));
                }
                strWebSerURL += "/Project.asmx";
                return strWebSerURL;
            }
        }
        #endregion Filter Proeprties

        #region Previous Practice Client Methods

        /// <summary>
        /// Retrieves the client list in the selected office
        /// </summary>
        /// <param name="officeId">Office Id</param>
        /// <param name="projectFilter">Filter value</param>
        /// <returns>Returns the client list in XML document in string format</returns>
        public string ClientList(string officeId, bool projectFilter)
        {
            // Each project-service call forces a login first and then uses a fresh proxy, which is
            // disposed before returning.
            string authToken = this.GetToken(ref nullString, null);
            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);

            string strResult;
            ProjectWebService proxy = new ProjectWebService(this.ProjectWebServiceUrl);
            strResult = proxy.ClientList(officeId, projectFilter);
            proxy.Dispose();
            return strResult;
        }


        /// <summary>
        /// Gets the input Project Info in XML format
        /// </summary>
        /// <param name="projectGuid">Project Guid</param>
        /// <returns>Returns Project Info in XML document in a string format</returns>
        public string ProjectInfo(string projectGuid)
        {
            string authToken = this.GetToken(ref nullString, null);
            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);

            string strResult;
            ProjectWebService proxy = new ProjectWebService(this.ProjectWebServiceUrl);
            // The same ProjectList call is used with the selector "P" here and "C" in ProjectList,
            // so the second argument decides how the GUID is interpreted.
            strResult = proxy.ProjectList(projectGuid, "P");
            proxy.Dispose();
            return strResult;
        }

        /// <summary>
        /// Gets the project list for the specified client
        /// </summary>
        /// <param name="clientGuid">Client guid</param>
        /// <returns>Returns the project list in XML document in a string format</returns>
        public string ProjectList(string clientGuid)
        {
            string authToken = this.GetToken(ref nullString, null);
            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);

            string strResult;
            ProjectWebService proxy = new ProjectWebService(this.ProjectWebServiceUrl);
            strResult = proxy.ProjectList(clientGuid, "C");
            proxy.Dispose();
            return strResult;
        }

        /// <summary>
        /// Gets the default office Id of the logged in user.
        /// </summary>
        /// <returns>Default office id in string format</returns>
        public string GetOfficeID()
        {
            // A login is forced even though only cached state is read, so calling this can prompt
            // the user.
            string authToken = this.GetToken(ref nullString, null);
            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);

            // Both the entity and its default office must exist. A login without a default office
            // makes this throw.
            if (UserEntity == null || UserEntity.DefaultOffice == null)
                throw new ApplicationException("Default office configuration not found.");
            return UserEntity.DefaultOffice.OfficeId.ToString();
        }

        /// <summary>
        /// Creates a new project in the Pfx document web service
        /// </summary>
        /// <param name="clientGuid">Client guid</param>
        /// <param name="projectId">Project Id for the new project</param>
        /// <param name="projectName">Project name</param>
        /// <param name="plannedFinish">Planned finish date for the project</param>
        /// <returns>Returns the created project guid</returns>
        public string AddProject(string clientGuid, string projectId, string projectName, string plannedFinish)
        {
            string authToken = this.GetToken(ref nullString, null);
            if (authToken == null || authToken == string.Empty)
                throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);

            string strResult;
            DateTime dtPlannedFinish = DateTime.MinValue;
            // A null or empty date is sent as DateTime.MinValue. Otherwise the string is parsed as
            // an XML date and converted to local time.
            if (plannedFinish != null && plannedFinish != string.Empty)
                dtPlannedFinish = XmlConvert.ToDateTime(plannedFinish, XmlDateTimeSerializationMode.Local);

            ProjectWebService proxy = new ProjectWebService(this.ProjectWebServiceUrl);
            strResult = proxy.AddProject(clientGuid, projectId, projectName, dtPlannedFinish);
            proxy.Dispose();
            // The GUID returned by the service is upper-cased before it is given to the caller.
            return strResult.ToUpper();
        }

        /// <summary>
        /// Reports the state from the last EnsureConnection, not a fresh check of the connection.
        /// </summary>
        public bool IsAvailable()
        {
            return this.ConnectionStatus == ConnectionStates.Online;
        }


        #endregion

        /// <summary>
        /// The session is checked, then the lookup goes to the current proxy. FilterByProjectGuid
        /// uses this with filtering switched off.
        /// </summary>
        public ClientEntity GetClientByProject(int officeId, Guid projectGuid)
        {
            this.ValidateSession();
            return _proxyServices.GetClientByProject(officeId, projectGuid);
        }

        public ClientEntity GetClient(int officeId, Guid clientGuid)
        {
            this.ValidateSession();
            return _proxyServices.GetClient(officeId, clientGuid);
        }

        /// <summary>
        /// Validates the existing session and ask user to login if needed
        /// </summary>
        public void ValidateSession()
        {
            try
            {
                // The short-circuit skips ValidateToken when no one is logged in, and only then is
                // a login forced.
                if (PfxDocumentServices.UserEntity == null || !this.ValidateToken(PfxDocumentServices.UserEntity.Token))
                {
                    string authToken = this.GetToken(ref nullString, null);
                    if (authToken == null || authToken == string.Empty)
                        throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);
                }
            }
            catch (System.Net.WebException)
            {
                // A network failure while validating switches to a login dialog that stays on top
                // and cannot be closed. An empty token then throws the same cancel message.
                string authToken = this.GetToken(ref nullString, null, true, true);
                if (authToken == null || authToken == string.Empty)
                    throw new ApplicationException(PfxDocumentServices.PracticeClientCancelErrorMessage);
            }
        }

        /// <summary>
        /// Failures from the autologin store are wrapped, and the original error is kept as the
        /// inner exception. The two methods below do the same.
        /// </summary>
        public void SetAutologinCredentials(string userid, string password)
        {
            try
            {
                Autologin objAutologin = new Autologin();
                objAutologin.SetAutologinCredentials(userid, password);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to set the Autologin credentials.", ex);
            }
        }

        public void RemoveAutologinCredentials()
        {
            try
            {
                Autologin objAutologin = new Autologin();
                objAutologin.RemoveAutologinCredentials();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to remove the Autologin credentials.", ex);
            }
        }

        public void GetAutologinCredentials(out string userId, out string password)
        {
            try
            {
                Autologin objAutologin = new Autologin();
                objAutologin.GetAutoLoginCredentials(out userId, out password);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to get the Autologin Credentials.", ex);
            }
        }

        /// <summary>
        /// The audit entry is recorded through the current proxy after a session check, using the
        /// caller's user id rather than the logged-in one.
        /// </summary>
        public void UpdateDocumentHistory(Guid documentGuid, char auditType, string auditComments, string userid)
        {
            ValidateSession();
            _proxyServices.UpdateDocumentHistory(documentGuid, auditType, auditComments, userid);
        }

        #endregion
    }
}
