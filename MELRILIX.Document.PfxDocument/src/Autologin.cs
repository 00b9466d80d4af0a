using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.IO;
using System.Xml;

using MELRILIX.Document.Utility.Encryption;
namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// Represents autologin credentials.
    /// </summary>
    internal class Autologin
    {
        #region Constants

        // Document namespace.
        private const string AutoLoginNamespace = "http://profxdocument/schemas/Autologin.xsd";

        #endregion

        #region Static Fields

        // Indicates whether autologin is enabled.
        private static bool _isAutoLoginEnabled = false;

        // Autologin file path.
        private static string _autoLoginFileName;
        
        #endregion

        #region Static Constructor
        
        /// <summary>
        /// Represents the default constructor.
        /// </summary>
        /// <remarks>Autologin must be enabled, if it exists.</remarks>
        static Autologin()
        {
            // Disable autologin.
            _isAutoLoginEnabled = false;

            // Prepare the path of the autologin document.
            _autoLoginFileName = Path.Combine(GeneralFunctions.ApplicationDataPath, @"Autologin.xml");

            // Check whether the autologin document exists.
            _isAutoLoginEnabled = (File.Exists(_autoLoginFileName) == true);
        }
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Represents a value indicating whether the autologin is enabled.
        /// </summary>
        public static bool IsAutoLoginEnabled
        {
            // Set at type load from whether the file exists, then updated by the set, remove and
            // get methods.
            get { return _isAutoLoginEnabled; }
        }

        #endregion

        #region Public Methods
        #region SetAutologinCredentials
        /// <summary>
        /// Create a new autologin document.
        /// </summary>
        /// <param name="userid">User id.</param>
        /// <param name="password">Password.</param>
        public void SetAutologinCredentials( string userid , string password ) 
        {
           // Delete old document, if it exists.
            File.Delete(_autoLoginFileName);

            // Create a new XML document to save the credentials.
            XmlDocument document = new XmlDocument();

            // Create XML declaration and root elements.
            XmlDeclaration xmlDeclaration = document.CreateXmlDeclaration("1.0", "utf-8", "yes");
            XmlElement rootElement = document.CreateElement("Autologin", AutoLoginNamespace);

            // Add the declaration and root element to the document.
            document.AppendChild(xmlDeclaration);
            document.AppendChild(rootElement);

            // Create child elements, and add them to the root element.
            XmlElement userIdElement = document.CreateElement("UserId", AutoLoginNamespace);
            // Set the content.
            userIdElement.InnerText = userid;

            // Add the element to the root-element.
            rootElement.AppendChild(userIdElement);

            // The encryption key comes from TripleDesEncryptionProvider; credentials saved here
            // can only be read back with the same provider setup.
            TripleDesEncryptionProvider encryptionProvider = new TripleDesEncryptionProvider();

            // save encrypted password. 
            XmlElement passwordElement = document.CreateElement("Password", AutoLoginNamespace);
            // The cipher bytes are stored as Base64 so they fit in XML text;
            // GetAutoLoginCredentials reverses this.
            passwordElement.InnerText = Convert.ToBase64String(encryptionProvider.EncryptString(password));
            rootElement.AppendChild(passwordElement);
            encryptionProvider = null;

            // Save the document.
            Directory.CreateDirectory(Path.GetDirectoryName(_autoLoginFileName));
            document.Save(_autoLoginFileName);

            // Set only after the save succeeds; if the save throws, the old file is already
            // deleted and the flag is unchanged.
            _isAutoLoginEnabled = true;
        }
        #endregion
        #region RemoveAutlogin()
        /// <summary>
        /// Removes the autologin information from the store.
        /// </summary>
        public void RemoveAutologinCredentials()
        {
            // Delete autologin document.
            File.Delete(_autoLoginFileName);

            // Disable autologin.
            _isAutoLoginEnabled = false;
        }
        #endregion
        #region GetAutLoginCredentails
        /// <summary>
        /// Gets the autologin credentials from the autologin document.
        /// </summary>
        /// <param name="userid">User id.</param>
        /// <param name="password">Password.</param>
        public void GetAutoLoginCredentials(out string userid, out string password)
        {
            // Initialize the output values with null.
            password = null;
            // Both outputs stay null when there is no file, so callers must check for null.
            userid = null;

            // Check whether the autolgoin file exist.
            if ( !File.Exists(_autoLoginFileName))
            {
                // Keeps the flag in step with the file when the file was removed outside this
                // class.
                _isAutoLoginEnabled = false;  
                return;
            }
            // Create instance of Document, and load the autologin file.
            XmlDocument document = new XmlDocument();
            document.Load(_autoLoginFileName);

            TripleDesEncryptionProvider encryptionProvider = new TripleDesEncryptionProvider();
            // read userid and password.
            userid = document.DocumentElement["UserId", AutoLoginNamespace].InnerText;
            // Missing UserId or Password elements throw NullReferenceException, and text that is
            // not Base64 throws FormatException.
            password = encryptionProvider.DecryptString(
                Convert.FromBase64String(document.DocumentElement["Password", AutoLoginNamespace].InnerText));

        }
        #endregion
        #endregion
    }
}
