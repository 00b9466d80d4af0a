using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Xml;
using System.Net;
using System.ComponentModel;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Web;
using System.Reflection;
using System.Security.Cryptography;

using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.Utility;


namespace MELRILIX.Document.ClientLogic.Classes
{
	/// <summary>
	/// summary for generic functions which should act as user level objects
	/// </summary>
	public class GeneralFunctions 
	{
		#region Constants
		public const string UserXMLFileName = "Users.xml";
		private const int WriteStreamBufferLength = 102400;
		private const string DeskTopSSOASPRegistryKeyPath = @"Software\MELRILIX\DesktopSSO";
		private const string DeskTopSSONONASPRegistryKeyPath = @"Software\MELRILIX\PfxDocumentDrive\DesktopSSO";
		internal const string OrganizationNamespace = @"http://profxdocument/schemas/Organizations.xsd"; 
		#endregion

		#region Fields
		public static readonly string ApplicationDataPath;
		public static readonly string ApplicationPath;
		public static char[] DocumentGuidSeparetors=new char[] {';'};
        #endregion

        #region To Overcome Natvie Exception in Crystal dll's
        [System.Runtime.InteropServices.DllImport("msvcr70.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int _controlfp(int n , int mask);
        #endregion

        #region Static Method To Convert Long path To short path
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint GetShortPathName(
        [System.Runtime.InteropServices.In] string lpszLongPath,
        [System.Runtime.InteropServices.Out] System.Text.StringBuilder lpszShortPath,
        uint melrilixBuffer);
        #endregion

        #region Static Methods
        /// <summary>
        /// Copies the server metadata onto a cache entry, reusing the given entity when one is
        /// passed so callers can refresh an existing object in place. LastDownloaded is always
        /// reset to DateTime.MinValue.
        /// </summary>
        public static DocumentEntity CreateDocumentEntity(MetadataEntity metadata, DocumentEntity document)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            if (document == null)
            {
                document = new DocumentEntity();
            }

            document.CheckedOutUser = metadata.CheckedoutUser;
            document.ClientGuid = metadata.ClientGuid;
            document.CreatedUser = metadata.CreatedUser;
            document.DisplayName = metadata.DisplayName;
            document.DocumentGuid = metadata.DocumentGuid;
            // && binds tighter than ||, so this reads: checked out by the current user, OR checked
            // in, OR not stored. Only those documents become editable (NonProtected); everything
            // else, including documents checked out by another user, stays Protected.
            if ((metadata.Status == DocumentStatus.CheckedOut) && (metadata.CheckedoutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                || metadata.State == DocumentState.CheckedIn
                || metadata.State == DocumentState.NotStored)
            {
                document.DocumentMode = DocumentMode.NonProtected;
            }
            else
            {
                document.DocumentMode = DocumentMode.Protected;
            }
            document.FileName = metadata.FileName;
            document.IsCaseware = metadata.IsCaseware;
            document.IsPublished = metadata.IsPublished;
            document.LastDownloaded = DateTime.MinValue;
            document.LastModified = metadata.LastModified;
            document.ModifiedUser = metadata.ModifiedUser;
            document.OfficeId = metadata.OfficeId;
            document.ProjectGuid = metadata.ProjectGuid;
            document.Size = metadata.Size;
            document.State = metadata.State;
            document.Status = metadata.Status;
            document.Version = metadata.Version;
            document.DocumentId = metadata.DocumentId;
            return document;
        }

        /// <summary>
        /// Returns the install directory with exactly one trailing backslash. A missing registry
        /// key falls back to the Program Files default. A key whose directory does not exist throws
        /// instead of falling back.
        /// </summary>
        public static string GetApplicationDirectory()
        {
            string dir;
            RegistryKey key = null;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELRILIX Incorporated\ProSystem fx Document");

                //Check if Registry.LocalMachine.OpenSubKey call above failed.
                //This can happen if the Key is non-existant.
                if (key == null)
                {
                    dir = GetDefaultApplicationDirectory();
                }
                else
                {
                    //Since App was installed after a check for valid directory
                    //we can assume a valid directory is stored in the registry.
                    dir = Convert.ToString(key.GetValue("INSTALLDIR")).Trim().TrimEnd(new char[] { '\\', '/' }) + Path.DirectorySeparatorChar;

                    //Just play it safe and make sure a valid dir is really returned.
                    if ((dir == null) || !Directory.Exists(dir))
                    {
                        throw new ApplicationException("Cannot determine application directory");
                    }
                }
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
            return dir;
        }
        private static string GetDefaultApplicationDirectory()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                + @"\MELRILIX Incorporated\ProSystem fx Document Explorer\";
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public GeneralFunctions()
        { }
        #endregion

        #region Static functions for the entire application
        /// <summary>
        /// ApplicationPath is read once per process from the registry. If GetApplicationDirectory
        /// throws here, the type initializer fails and every later use of GeneralFunctions throws
        /// TypeInitializationException.
        /// </summary>
        static GeneralFunctions()
        {
            ApplicationPath = GetApplicationDirectory();
            // Ends with a separator, so callers that concatenate a name directly (such as
            // UserXMLFileName or a user id) get a path inside the folder.
            ApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                + System.IO.Path.DirectorySeparatorChar + "DocumentClient" + System.IO.Path.DirectorySeparatorChar;
        }
        #endregion

        #region public functions
        /// <summary>
        /// function to read  a file as an byte array
        /// </summary>
        /// <param fileName="fileName">complete file location</param>
        /// <returns>
        /// a byte array of the file
        /// </returns>
        public static byte[] ReadFile(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            if (fileName == string.Empty)
            {
                throw new ArgumentOutOfRangeException("fileName", "Filename should not be empty.");
            }

            // Open a file stream for the file
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            // Parameterise an amount of data for the buffer with arrary
            Byte[] buffer = new Byte[fs.Length];

            // Read the file as specified by the filestream
            fs.Read(buffer, 0, buffer.Length);

            // close the filestream
            fs.Close();

            // return the buffer as byte array
            return buffer;
        }

        /// <summary>
        /// The file's attributes are reset to Archive first, because File.Delete fails on read-only
        /// files. With deleteParentDirectory set, the whole containing folder is removed
        /// recursively, not just the file.
        /// </summary>
        internal static void DeleteFile(string fileLocation, bool deleteParentDirectory)
        {
            if (File.Exists(fileLocation))
            {
                File.SetAttributes(fileLocation, FileAttributes.Archive);
                File.Delete(fileLocation);
            }
            if (deleteParentDirectory)
            {
                if (Directory.Exists(Path.GetDirectoryName(fileLocation)))
                {
                    Directory.Delete(Path.GetDirectoryName(fileLocation), true);
                }
            }
        }

        /// <summary>
        /// Replaces fileName with the stream's content. Any existing file and its entire parent
        /// folder are removed first, so each target folder must hold only this one file. The input
        /// stream is always closed, whether or not the write succeeds.
        /// </summary>
        internal static void WriteFile(Stream inputStream, string fileName, bool isCompressed, long streamLength)
        {
            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }
            if (!inputStream.CanRead)
            {
                throw new ArgumentOutOfRangeException("inputStream", "Cannot read from input stream.");
            }
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            if (fileName == string.Empty)
            {
                throw new ArgumentOutOfRangeException("fileName", "Filename should not be empty.");
            }

            try
            {
                try
                {
                    // A failure to clear the old copy is ignored. FileMode.Create below still
                    // truncates the file if it survived.
                    DeleteFile(fileName, true);
                }
                catch { }
                string filePath = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // The folder must exist before this call, because GetShortPathName only resolves
                // existing paths. Using the short form keeps long cache paths within the legacy
                // path length limit.
                fileName = Path.Combine(GetShortPathName(filePath), Path.GetFileName(fileName));
                FileStream fshortPath = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);

                try
                {
                    //if it can seek get the actual length
                    if (inputStream.CanSeek)
                    {
                        // When the stream can seek, its real length overrides the streamLength
                        // argument; otherwise the caller's value is kept.
                        streamLength = inputStream.Length;
                    }

                    if (isCompressed)
                    {
                        Utility.Zip.MemoryUnZip mzip = new MELRILIX.Document.Utility.Zip.MemoryUnZip(inputStream);
                        // Only entry 1 of the archive is extracted into the target file.
                        mzip.UnZipToStream(1, fshortPath);
                        mzip.CloseZip();
                    }
                    else
                    {
                        Byte[] buffer = new Byte[4096];
                        int bytesRead = 0;
                        bytesRead = inputStream.Read(buffer, 0, 4096);

                        while (bytesRead != 0)
                        {
                            fshortPath.Write(buffer, 0, bytesRead);

                            bytesRead = inputStream.Read(buffer, 0, 4096);
                        }
                        fshortPath.Close();
                    }
                }
                finally
                {
                    fshortPath.Close();
                    inputStream.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        internal static string GetFileName(string fileLocation, string filename)
        {
            string filepath = string.Empty;
            string[] fileNames = Directory.GetFiles(fileLocation, filename);
            if (fileNames.Length > 0)
            {
                filepath = fileNames[0];
            }
            return filepath;
        }

        /// <summary>
        /// Returns true only for an HTTP 200 answer within 10 seconds. Any exception, including
        /// redirects the runtime does not follow, timeouts, and DNS failures, yields false.
        /// </summary>
        internal static bool CheckConnection(string URL)
        {
            HttpWebRequest webRequest;
            HttpWebResponse webResponse;
            HttpStatusCode httpStatus;

            try
            {
                webRequest = (HttpWebRequest)WebRequest.Create(URL);
                webRequest.Timeout = 10000;

                webResponse = (HttpWebResponse)webRequest.GetResponse();
                httpStatus = webResponse.StatusCode;
                webResponse.Close();

                if (httpStatus == HttpStatusCode.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Function to get the SSO Error descriptions
        /// </summary>
        /// <param name="ssoErrorCode"></param>
        public static string GetErrorDescription(int ssoErrorCode)
        {
            // Maps the sign-on component's negative error codes to text. An unknown code returns
            // null, so callers must handle a missing description.
            switch (ssoErrorCode)
            {
                case -9000:
                    return "System failure in SSO web service";
                case -10000:
                    return "Failed to call SSO web service";
                case -11000:
                    return "Can not read SSO configuration file";
                case -12000:
                    return "Invalid SSO token";
                case -13000:
                    return "Failed to authenticate SSO user";
                case -14000:
                    return "User cancel the SSO login dialog";
                case -15000:
                    return "MSXML error in SSO component";
            }
            return null;
        }

        /// <summary>
        /// Removes the user Profile directory from DocumentClient Home
        /// </summary>
        /// <param name="userEntity">UserEntity</param>
        public void DeleteUserProfile(UserEntity userEntity)
        {
            Directory.Delete(ApplicationDataPath + userEntity.UserId, true);
        }

        /// <summary>
        /// Function to set the data to the user row
        /// </summary>
        /// <param name="userRow">user row, DataSets Type</param>
        /// <param name="userEntity">user entity object</param>
        private void SetUserInformation(DataSets.Users.UserRow userRow, UserEntity userEntity)
        {
            userRow.UserId = userEntity.UserId;
            userRow.AccountId = userEntity.AccountId;
            userRow.Token = userEntity.Token;
            userRow.LastLogin = DateTime.Now.ToString("G");
        }

        /// <summary>
        /// Function to read the user data from the user xml
        /// </summary>
        /// <param name="userID">user id</param>
        public DataSets.Users.UserRow GetUserRow(string userID)
        {
            // Returns null when Users.xml does not exist or has no row with this id. Find requires
            // a primary key defined on the User table.
            DataSets.Users usersXml = null;
            DataSets.Users.UserRow userRow = null;
            try
            {
                usersXml = new MELRILIX.Document.ClientLogic.DataSets.Users();
                string usersXmlPath = GeneralFunctions.ApplicationDataPath + UserXMLFileName;
                if (File.Exists(usersXmlPath))
                {
                    usersXml.ReadXml(usersXmlPath);
                    userRow = (DataSets.Users.UserRow)usersXml.User.Rows.Find(userID);
                }
            }
            finally
            {
                if (usersXml != null)
                    usersXml.Dispose();
                usersXml = null;
            }
            return userRow;
        }

        /// <summary>
        /// Keeps the signed-in user and token under the current user's sign-on key, so every
        /// program of the client shares the session. An empty UserId or Token logs off.
        /// </summary>
        public static void SetUserDetails(UserEntity userEntity)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(GetDeskTopSSORegistryKeyPath());
            try
            {
                key.SetValue("UserId", userEntity.UserId == null ? string.Empty : userEntity.UserId);
                key.SetValue("Token", userEntity.Token == null ? string.Empty : userEntity.Token);
            }
            finally
            {
                key.Close();
            }
        }

        /// <summary>
        /// Returns the user kept by SetUserDetails, or null when nobody is signed in.
        /// </summary>
        public static UserEntity GetUserDetails()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(GetDeskTopSSORegistryKeyPath());
            if (key == null)
                return null;
            try
            {
                string userId = Convert.ToString(key.GetValue("UserId", string.Empty));
                string token = Convert.ToString(key.GetValue("Token", string.Empty));
                if (userId == string.Empty || token == string.Empty)
                    return null;
                UserEntity userEntity = new UserEntity();
                userEntity.UserId = userId;
                userEntity.Token = token;
                return userEntity;
            }
            finally
            {
                key.Close();
            }
        }

        /// <summary>
        /// After a sign-in, records the user in Users.xml when online, so a later offline
        /// sign-in finds the user, and keeps the session.
        /// </summary>
        public void UpdateUserDetails(UserEntity userEntity, ConnectionStates connectionStatus)
        {
            if (connectionStatus == ConnectionStates.Online)
            {
                DataSets.Users usersXml = new DataSets.Users();
                try
                {
                    string usersXmlPath = GeneralFunctions.ApplicationDataPath + UserXMLFileName;
                    if (File.Exists(usersXmlPath))
                        usersXml.ReadXml(usersXmlPath);
                    DataSets.Users.UserRow userRow = (DataSets.Users.UserRow)usersXml.User.Rows.Find(userEntity.UserId);
                    if (userRow == null)
                    {
                        userRow = usersXml.User.NewUserRow();
                        SetUserInformation(userRow, userEntity);
                        usersXml.User.AddUserRow(userRow);
                    }
                    else
                    {
                        SetUserInformation(userRow, userEntity);
                    }
                    usersXml.WriteXml(usersXmlPath);
                }
                finally
                {
                    usersXml.Dispose();
                }
            }
            SetUserDetails(userEntity);
        }

        private static string GetDeskTopSSORegistryKeyPath()
        {
            return GetInstallationVersion().ToUpper() == "NONASP" ? DeskTopSSONONASPRegistryKeyPath : DeskTopSSOASPRegistryKeyPath;
        }

        /// <summary>
        /// True when the documents kept in the user's check-out and download folders have
        /// reached the cache size of the user preferences.
        /// </summary>
        internal static bool IsStorageAreaExceeded()
        {
            long filesCount = 0;
            if (Directory.Exists(PfxDocumentServices.UserCheckOutPath))
                filesCount += GetFilesCount(PfxDocumentServices.UserCheckOutPath);
            if (Directory.Exists(PfxDocumentServices.UserDownloadPath))
                filesCount += GetFilesCount(PfxDocumentServices.UserDownloadPath);
            return filesCount >= GetCacheSize();
        }

        /// <summary>
        /// The document URL of an office, from the user's Organizations.XML, without a trailing '/'.
        /// </summary>
        public static string GetDocumentUrl(int officeId)
        {
            return new OrganizationDataServices().GetDocumentUrl(officeId).Trim().TrimEnd('/');
        }

        /// <summary>
        /// The document web service of an office.
        /// </summary>
        public static string GetWebserviceUrl(int officeId)
        {
            return GetDocumentUrl(officeId) + "/DocumentWebservice/DocumentWebService.asmx";
        }

        public static string ComputeMD5Hash(string value)
        {
            MD5CryptoServiceProvider md5;
            byte[] data;
            string returnValue = null;
            try
            {
                md5 = new MD5CryptoServiceProvider();
                data = Encoding.UTF8.GetBytes(value);
                // The 16 raw hash bytes are decoded as UTF-8, not hex or Base64. Invalid byte
                // sequences become replacement characters, so different inputs can produce the
                // same string. Any stored value compared with this result must have been produced
                // the same way.
                returnValue = Encoding.UTF8.GetString(md5.ComputeHash(data));
            }
            finally
            {
                data = null;
                md5 = null;
            }
            return returnValue;
        }

        /// <summary>
        /// This function is used to get the cache size from UserPreference.xml
        /// </summary>
        /// <returns>Cache Size</returns>
        internal static long GetCacheSize()
        {
            try
            {
                XmlDocument xmlUserPreference = new XmlDocument();
                xmlUserPreference.Load(PfxDocumentServices.UserPreferenceXML);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlUserPreference.NameTable);
                nsmgr.AddNamespace("pfxns", "http://profxdocument/schemas/UserPreference.xsd");
                // A missing file, a missing node, or a non-numeric value all surface as one
                // ApplicationException, with the original error kept as the inner exception.
                return Convert.ToInt64(xmlUserPreference.SelectSingleNode("/pfxns:UserPreferences/pfxns:CacheSize", nsmgr).InnerText);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Not able to get the cache size.", ex);
            }
        }

        /// <summary>
        /// To read virtual drive installation settings
        /// </summary>
        public static NameValueCollection ReadVirtualDriveConfig()
        {
            NameValueCollection xmlNodesList = new NameValueCollection();
            string webServiceXmlPath = Path.Combine(GeneralFunctions.ApplicationPath, @"Config\Document Client.config");

            if (!File.Exists(webServiceXmlPath))
            {
                throw new ApplicationException("Client Service Configuration file not found.");
            }

            XmlDocument webservice = new XmlDocument();
            webservice.Load(webServiceXmlPath);
            // Every top-level child becomes a name/value pair; repeated names are merged by
            // NameValueCollection into a comma-separated value. Comments and text nodes are also
            // child nodes and are added under their node names.
            XmlNodeList nodeList = webservice.SelectNodes("/configuration/child::node()");

            foreach (XmlNode node in nodeList)
            {
                xmlNodesList.Add(node.Name, node.InnerText);
            }
            nodeList = null;
            webservice = null;

            return xmlNodesList;
        }

        /// <summary>
        /// This Function is used to get the file count
        /// </summary>
        /// <param folderName="directoryLocation">Directory Location</param>
        /// <returns></returns>
        private static long GetFilesCount(string directoryLocation)
        {
            if (!Directory.Exists(directoryLocation))
            {
                throw new DirectoryNotFoundException("The Directory [" + directoryLocation + "] does not exists.");
            }

            long filescount = 0;
            DirectoryInfo directoryInfo = new DirectoryInfo(directoryLocation);

            //Passing the size of files in this directory to method
            filescount = directoryInfo.GetFiles().Length;

            foreach (DirectoryInfo childDirectory in directoryInfo.GetDirectories())
            {
                filescount += GetFilesCount(childDirectory.FullName);
            }

            return filescount;
        }

        /// <summary>
        /// This function is used directory size
        /// </summary>
        /// <param name="directoryLocation">directory Location</param>
        /// <returns>size</returns>
        [Obsolete("User Cache Size is based on Number of documents, use GetFilesCount() method")]
        private static long GetDirectorySize(string directoryLocation)
        {
            if (!Directory.Exists(directoryLocation))
            {
                throw new DirectoryNotFoundException("The Directory [" + directoryLocation + "] does not exists.");
            }

            long size = 0;
            DirectoryInfo directoryInfo = new DirectoryInfo(directoryLocation);

            //Passing the size of files in this directory to method
            foreach (FileInfo fileInfo in directoryInfo.GetFiles())
            {
                size += fileInfo.Length;
            }

            foreach (DirectoryInfo childDirectory in directoryInfo.GetDirectories())
            {
                size += GetDirectorySize(childDirectory.FullName);
            }

            return size;
        }

        /// <summary>
        /// This function is used to get the file size
        /// </summary>
        /// <param name="fileLocation">file Location</param>
        /// <returns>size</returns>
        internal static long GetFileSize(string fileLocation)
        {
            if (!File.Exists(fileLocation))
            {
                throw new FileNotFoundException("File not found", fileLocation);
            }
            FileInfo fileInfo = new FileInfo(fileLocation);

            //Passing the size of files in this directory to method
            return fileInfo.Length;
        }

        /// <summary>
        /// Defaults to the check-in folder. The CheckedIn flag takes precedence over a checked-out
        /// status. The connectionState and checkedOutUser arguments are not used in choosing the
        /// folder.
        /// </summary>
        public static string GetDocumentLocation(
                ConnectionStates connectionState,
                string documentGuid,
                string displayName,
                DocumentStatus docStatus,
                DocumentState docState,
                string checkedOutUser
        )
        {
            string filepath = string.Empty;
            filepath = Path.Combine(PfxDocumentServices.UserCheckInPath, documentGuid);
            if ((docState & DocumentState.CheckedIn) == DocumentState.CheckedIn)
            {
                filepath = Path.Combine(PfxDocumentServices.UserDownloadPath, documentGuid);
            }
            else if (docStatus == DocumentStatus.CheckedOut)
            {
                filepath = Path.Combine(PfxDocumentServices.UserCheckOutPath, documentGuid);
            }
            return Path.Combine(filepath, displayName);
        }

        /// <summary>
        /// This function is used to return friendly Exception Message
        /// Provides HTTP response if exists
        /// </summary>
        /// <param name="exception">exceptionobject</param>
        /// <param name="messageText">messageText</param>
        /// <returns>message string</returns>
        public static string GetExceptionMessage(System.Net.WebException exception, ref string messageText)
        {
            string message = string.Empty;
            string xmlMessageText = string.Empty;

            try
            {
                message += exception.Message;
                HttpWebResponse httpResponse = (System.Net.HttpWebResponse)exception.Response;
                if (httpResponse == null)
                {
                    return message;
                }
                if (exception.Status == WebExceptionStatus.ProtocolError)
                {
                    message += "\n StatusCode: " + httpResponse.StatusCode + "\n StatusMessage : " + httpResponse.StatusDescription;
                }

                StreamReader readStream = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                xmlMessageText = HttpUtility.HtmlDecode(readStream.ReadToEnd());
                messageText = GetMessage(xmlMessageText, messageText);
                message += "\n Response Content - \n" + xmlMessageText;
                readStream.Close();
            }
            catch
            {
                throw;
            }
            return message;
        }

        private static string GetMessage(string xmlMessageText, string optionalText)
        {
            string messageToDisplay = optionalText;
            try
            {
                XmlDocument xmldocMessage = new XmlDocument();
                xmldocMessage.XmlResolver = null;
                
                // replace & that arent escaped properly with &amp;
                xmldocMessage.LoadXml(xmlMessageText.Replace("&", "&amp;"));
                
                messageToDisplay = xmldocMessage.SelectSingleNode("error/message").InnerText;
            }
            catch { }
            return messageToDisplay;
        }

        /// <summary>
        /// To create directory
        /// </summary>
        /// <param name="basePath">base path</param>
        /// <param name="directoryName">directroy name</param>
        public static void CreateDirectory(string basePath, Guid directoryName)
        {
            CreateDirectory(basePath, directoryName.ToString());
        }
        /// <summary>
        /// To Create directory
        /// </summary>
        /// <param name="path1">directory path</param>
        /// <param name="path2">folder name to be created</param>
        public static void CreateDirectory(string path1, string path2)
        {
            // Leading and trailing slashes are stripped because Path.Combine would otherwise treat
            // "\name" as rooted and discard path1.
            path2 = path2.Trim(new char[] { '\\', '/' });
            if (Directory.Exists(path1))
            {
                Directory.CreateDirectory(Path.Combine(path1, path2));
            }
            else
            {
                throw new DirectoryNotFoundException("Directory not found : " + path1);
            }
        }

        /// <summary>
        /// Get the path from the base path, directory and the file name
        /// </summary>
        /// <param name="basePath">based path</param>
        /// <param name="directoryName">sub folder name</param>
        /// <param name="fileName">file name</param>
        /// <returns></returns>
        public static string GetPath(string basePath, string directoryName, string fileName)
        {
            return Path.Combine(Path.Combine(basePath, directoryName),
                fileName);
        }


        /// <summary>
        /// Get the path from the base path, directory and the file name
        /// </summary>
        /// <param name="basePath">based path</param>
        /// <param name="directoryName">sub folder name</param>
        /// <param name="fileName">file name</param>
        /// <returns></returns>
        public static string GetPath(string basePath, Guid directoryName, string fileName)
        {
            return GetPath(basePath, directoryName.ToString(), fileName);
        }
        /// <summary>
        /// Move file using file.move function. Deletes the source directory.
        /// Creates the target directory if directory does not exist
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        public static void FileMove(string sourcePath, string targetPath)
        {
            FileMove(sourcePath, targetPath, true);
        }

        /// <summary>
        /// Move file using file.move function. Creates the target directory if directory does not exist
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <param name="deleteSource"></param>
        public static void FileMove(string sourcePath, string targetPath, bool deleteSource)
        {
            if (!Directory.Exists(Path.GetDirectoryName(targetPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
            }
            // File.Move throws if targetPath already exists, so callers must clear the target
            // first.
            File.Move(sourcePath, targetPath);
            if (deleteSource)
            {
                Directory.Delete(Path.GetDirectoryName(sourcePath), true);
            }
        }
         
        /// <summary>
        /// To return converted value based on country code
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConversionValue(string key)
        {
            // Keys missing from the country's table pass through unchanged, so labels default to
            // their original text.
            string value = PfxDocumentServices.ConversionTable[key];
            if (value != null)
            {
                return value;
            }
            else
            {
                return key;
            }
        }

        /// <summary>
        /// Read country code from the registry
        /// </summary>
        /// <returns></returns>
        public string GetCountryCode()
        {
            // The USA default applies when the key or value is missing; a missing key makes
            // OpenSubKey return null, which the catch absorbs.
            string countryCode = "USA";

            try
            {
                RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELRILIX Incorporated\ProSystem fx Document");
                countryCode = (string)subKey.GetValue("Country", "USA");
                subKey.Close();
            }
            catch { }
            return countryCode;
        }

        public static string GetInstallationVersion()
        {
            string installVersion = string.Empty;

            try
            {
                RegistryKey subkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELRILIX Incorporated\ProSystem fx Document");
                installVersion = (string)subkey.GetValue("INSTALLVERSION", string.Empty);
                subkey.Close();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
            return installVersion;
        }

        public static string GetWatcherFolderName()
        {
            string watcherfoldername = string.Empty;

            try
            {
                RegistryKey subkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MELRILIX Incorporated\ProSystem fx Document");
                if (subkey != null)
                {
                    watcherfoldername = (string)subkey.GetValue("WatcherPath", string.Empty);
                    subkey.Close();
                }

                if (watcherfoldername == string.Empty)
                {
                    watcherfoldername = "Watchter";
                }
                else
                {
                    // Only the last folder name of the configured path is kept, e.g.
                    // "C:\Data\Inbox" gives "Inbox".
                    watcherfoldername = new DirectoryInfo(watcherfoldername).Name;
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
                watcherfoldername = "Watchter";
            }
            return watcherfoldername;
        }
         
        /// <summary>
        /// To load the conversion table for the given country
        /// </summary>
        /// <returns></returns>
        public NameValueCollection LoadConversionTable(string countryCode)
        {
            NameValueCollection conversionTable = new NameValueCollection();
            string conversionTableXMLFile = GeneralFunctions.ApplicationPath + @"config\ConversionTable.xml";

            if (!File.Exists(conversionTableXMLFile))
            {
                return conversionTable;
            }
            XmlDocument conversionTableXML = new XmlDocument();
            conversionTableXML.Load(conversionTableXMLFile);
            // The country code is placed inside the XPath string, so a code containing a quote
            // breaks the query. Country.xml is matched on a code child element, while this file
            // matches on a code attribute.
            XmlNodeList conversionList = conversionTableXML.SelectNodes("/Countries/Country[ @code = '" + countryCode + "' ]/Label");

            foreach (XmlNode node in conversionList)
            {
                conversionTable.Add(node.Attributes["key"].InnerText, node.Attributes["value"].InnerText);
            }
            conversionList = null;
            conversionTableXML = null;

            return conversionTable;
        }

        /// <summary>
        /// To load the country list
        /// </summary>
        public NameValueCollection LoadCountryDetails(string countryCode)
        {
            NameValueCollection countryDetails = new NameValueCollection();
            string countryXMLFile = GeneralFunctions.ApplicationPath + @"config\Country.xml";

            if (!File.Exists(countryXMLFile))
            {
                return countryDetails;
            }

            XmlDocument countryXML = new XmlDocument();
            countryXML.Load(countryXMLFile);
            XmlNodeList countryList = countryXML.SelectNodes(
                                          "/Countries/Country[ code = '" + countryCode + "' ]/child::node()"
                                      );

            foreach (XmlNode node in countryList)
            {
                countryDetails.Add(node.Name, node.InnerText);
            }
            countryList = null;
            countryXML = null;

            return countryDetails;
        }

        /// <summary>
        /// Creates and returns the webrequest object.
        /// </summary>
        /// <param name="url">Url of the resource to be accessed.</param>
        /// <returns></returns>
        public static HttpWebRequest CreateWebRequest(Uri url)
        {
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(url);
            webrequest.Credentials = CredentialCache.DefaultCredentials;
            webrequest.Method = "POST";
            // -1 disables the timeout, so a stalled upload waits indefinitely.
            webrequest.Timeout = -1;
            return webrequest;
        }

        /// <summary>
        /// Creates and returns the webrequest using flags and metadata.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="flags"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        public static HttpWebRequest CreateWebRequest(Uri url, string flags, string metadata)
        {
            HttpWebRequest request = CreateWebRequest(url, flags);
            request.Headers.Add("metadata", metadata);
            return request;
        }

        /// <summary>
        /// Creates and returns the webrequest object using Flags.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        public static HttpWebRequest CreateWebRequest(Uri url, string flags)
        {
            HttpWebRequest webrequest = CreateWebRequest(url);
            webrequest.Headers.Add("flags", flags);
            return webrequest;
        }

        /// <summary>
        /// To get the short path of the long path 
        /// </summary>
        /// <param name="longPath"></param>
        /// <returns></returns>
        public static string GetShortPathName(string longPath)
        {
            StringBuilder shortPath = new StringBuilder(1024);
            // The function returns 0 on failure, including when the path does not exist.
            // Win32Exception then picks up the last error, which SetLastError preserves.
            if (GetShortPathName(longPath, shortPath, 1024) != 0)
            {
                return shortPath.ToString();
            }
            else
            {
                throw new Win32Exception();
            }
        }
        /// <summary>
        /// The start of a file in the program the desktop associates with it. Mono's shell execute
        /// on Linux never reaches xdg-open for a document (it gives up with "Access denied"), so
        /// there xdg-open is started itself; it ends when the program it ran is closed.
        /// </summary>
        public static System.Diagnostics.ProcessStartInfo GetShellStartInfo(System.Diagnostics.ProcessStartInfo startInfo)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix || !startInfo.UseShellExecute || startInfo.Arguments.Length > 0)
            {
                return startInfo;
            }
            System.Diagnostics.ProcessStartInfo xdgOpen = new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + startInfo.FileName + "\"");
            xdgOpen.UseShellExecute = false;
            return xdgOpen;
        }
        /// <summary>
        /// To get the Date
        /// </summary>
        /// <param name="dateTime">*this* value</param>
        /// <returns>Date</returns>
        public static DateTime GetDateAlone(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
        }

        /// <summary>
        /// To get the description of an enum.
        /// </summary>
        /// <param name="enum">Value is.</param>
        /// <returns>The value of the Description attribute.</returns>
        public static String GetDescription(Enum @enum)
        {

            //here we are going to get
            //  the description attribute of the field
            DescriptionAttribute da = (DescriptionAttribute)Attribute.GetCustomAttribute(@enum.GetType().GetField(@enum.ToString()), typeof(DescriptionAttribute));

            //if there is a description attribute
            if (da != null)
                return da.Description;
            else
                return null;

        }

        /// <summary>
        /// use regular expression to check the print is from doc converter
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>boolean</returns>
        public static bool IsPrintedUsingDocumentConverter(string filename)
        {
            if (filename == null)
            {
                return false;
            }

            // Matches names like "pdfdocument 20240101120000.pdf" (a 14-digit stamp) anywhere in
            // the string. The unescaped dots match any character.
            if (Regex.Match(filename, "pdfdocument ([0-9]{14}).pdf", RegexOptions.IgnoreCase).Success != true)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This function will check whether the file can be opened
        /// 
        /// </summary>
        public static bool CanOpen(string filename)
        {
            // Opening with no sharing fails while any other process holds the file, so false also
            // means the file is in use.
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                fs.Close(); 
                fs = null;
                return true;    
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Determines if the passed in file is supported (E.g. DocumentClient must be able to add the newly discovered
        /// file to the current directory). Ignores temporary, hidden, and also word document temp files
        /// </summary>
        /// <param name="file">path to a file</param>
        /// <returns>True if supported, else false</returns>
        public static bool CanAddFile(string file)
        {
            //Create file info
            FileInfo fileInfo = new FileInfo(file);
            //Make sure file type is supported, i.e. not a .tmp, and not hidden, and
            //doesn't start with ~ (e.g. ignore Word temp files)
            return (fileInfo.Extension.ToLower() != ".tmp" &&
                !fileInfo.Name.StartsWith("~") &&
                (fileInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden);

        }
        #endregion

        #region Tax Scan Functions

        /// <summary>
        /// One failing return does not stop the rest, since each upload error is only logged and
        /// remembered. Returns without Retry set are counted as unfixed and only trigger a
        /// reminder. All errors, including the listing call, are logged rather than thrown.
        /// </summary>
        public static void SyncronizeTaxDocuments()
        {
            bool throwException = false;
            bool invalidTaxFound = false;
            try
            {
                TaxEntityList taxReturns = UserSessionManager.CurrentInstance.RoutingServices.GetTaxDocuments();
                for (int count = 0; count < taxReturns.Count; count++)
                {
                    TaxEntity taxReturn = taxReturns[count];
                    if (taxReturn.Retry)
                    {
                        try
                        {
                            UserSessionManager.CurrentInstance.RoutingServices.UploadTaxDocument(ref taxReturn);
                        }
                        catch (Exception ex)
                        {
                            throwException = true;
                            LogFunctions.WriteLog(ex, false);
                        }
                    }
                    else
                    {
                        invalidTaxFound = true;
                    }
                }
                if (invalidTaxFound)
                {
                    System.Windows.Forms.MessageBox.Show
                        ("There are some Tax Returns in the Tax folder that have errors and are not fixed.", "Reminder", 
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information
                        );
                }

                if (throwException)
                {
                    System.Windows.Forms.MessageBox.Show
                        ("Some errors have occurred while attempting to add Tax returns to Document.\n Please refer to the error log in the Incomplete folder for details .", "Add Tax Return Failed",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information
                        );
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
        }

        public static void SyncronizeScanDocuments()
        {
            bool throwException = false;
            try
            {
                ScanEntityList scanDocuments = UserSessionManager.CurrentInstance.RoutingServices.GetScanDocuments();
                for (int count = 0; count < scanDocuments.Count; count++)
                {
                    ScanEntity scanDocument = scanDocuments[count];

                    try
                    {
                        UserSessionManager.CurrentInstance.RoutingServices.UploadScanDocument(ref scanDocument);
                    }
                    catch (Exception ex)
                    {
                        throwException = true;
                        LogFunctions.WriteLog(ex, false);
                    }
                }
                if (throwException)
                {
                    System.Windows.Forms.MessageBox.Show
                        ("Some errors have occurred while attempting to add Scan files to Document.\n Please refer to the error log in the Incomplete folder for details.", "Add Scan Files Failed",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information
                        );
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
        }

        #endregion

        public static string GetCurrentProcessName()
        {
            System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
            return System.IO.Path.ChangeExtension(process.MainModule.ModuleName, null).ToLower();
        }

        public static CabinetsEntity GetCabinet(string organizationCode, int cabinetCode)
        {
            CabinetsEntityList cabinets = UserSessionManager.CurrentInstance.DocService.GetCabinets(organizationCode);
            for (int count = 0; count < cabinets.Count; ++count)
            {
                if (cabinets[count].CabinetCode == cabinetCode)
                {
                    return cabinets[count];
                }
            }
            return null;
        }

        /// <summary>
        /// Checking whether the string startswith numeric character
        /// </summary>
        /// <param name="clientName">string</param>
        /// <returns>boolean</returns>
        public static bool StartsWithInt(string clientName)
        {
            // Throws on an empty string or null, because only the first character is tested.
            return  Regex.Match(clientName.Substring(0, 1), "[0-9]").Success;
        }

        /// <summary>
        /// Checking whether the string startswith alphabetic character
        /// </summary>
        /// <param name="clientName">string</param>
        /// <returns>boolean</returns>
        public static bool StartsWithAlpha(string clientName)
        {
            return  Regex.Match(clientName.Substring(0, 1), "[a-zA-Z]").Success;
        }
    }
    #region ContextMenuFunctions
    internal class ContextMenuFunctions
    {
        public ContextMenuFunctions()
        { }
    }
    #endregion

}
