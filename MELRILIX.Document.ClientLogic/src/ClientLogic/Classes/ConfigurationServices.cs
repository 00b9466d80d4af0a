/*
 * Reads and writes the user's preference XML file, and reads the application config file into a
 * name/value collection. GetUserPreference and UpdateUserPreference both load the file at
 * PfxDocumentServices.UserPreferenceXML and work on named child elements of its root. The update
 * saves back to that same path. ReadApplicationConfig instead uses the directory chosen by the
 * constructor, plus a fixed file name. Every call loads its XML afresh, so nothing is cached
 * between calls, and XmlResolver is set to null before each load so no external resources are
 * fetched during parsing.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.PfxDocument.Classes;


namespace MELRILIX.Document.ClientLogic.Classes
{
    internal class ConfigurationServices
    {
        #region Variable Declaration
        /// <summary>
        /// Must end with a directory separator, because ReadApplicationConfig adds the file name by
        /// plain string concatenation rather than Path.Combine.
        /// </summary>
        private string _configDirectory;
        #endregion Variable Declaration

        #region Constructor
        public ConfigurationServices()
        {
            // Path.Combine keeps the trailing backslash of "Config\\", which meets the separator
            // rule for _configDirectory.
            _configDirectory = Path.Combine(GeneralFunctions.GetApplicationDirectory(), "Config\\");
        }

        //Update Constructor
        public ConfigurationServices(string configurationDirectory)
        {
            // Stored as given; the caller must supply the trailing separator.
            _configDirectory = configurationDirectory;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds a fresh entity from the file on every call. Each listed element must exist under
        /// the root, or the indexer yields null and reading InnerText throws. Text that does not
        /// parse throws a format exception. UserId comes from the current session, not the file, so
        /// a session must already be set up.
        /// </summary>
        public UserPreferenceEntity GetUserPreference()
        {
            //Reset the user project configuration.
            UserPreferenceEntity up = new UserPreferenceEntity();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(PfxDocumentServices.UserPreferenceXML);
            // CacheSize uses Convert.ToInt64, which goes through the current culture, while the
            // other fields use XmlConvert. Plain integer text written by UpdateUserPreference
            // still reads back unchanged.
            up.CacheSize = Convert.ToInt64(xmlDoc.DocumentElement["CacheSize"].InnerText);
            up.DisplayAlphabetFolders = System.Xml.XmlConvert.ToInt32(xmlDoc.DocumentElement["DisplayAlphabetFolders"].InnerText);

            // The comparison ignores case, so "uk" also matches. For that country the tax flag is
            // forced to false and the element is never read here. UpdateUserPreference still
            // writes it, so the element must exist there anyway.
            if (String.Compare(PfxDocumentServices.CountryCode, "UK", true) != 0)
                up.DisplayTaxFolder = System.Xml.XmlConvert.ToBoolean(xmlDoc.DocumentElement["DisplayTaxFolder"].InnerText);
            else
                up.DisplayTaxFolder = false;

            up.DisplayScanFolder = System.Xml.XmlConvert.ToBoolean(xmlDoc.DocumentElement["DisplayScanFolder"].InnerText);
            up.DisplayDownloadFolder = System.Xml.XmlConvert.ToBoolean(xmlDoc.DocumentElement["DisplayDownloadFolder"].InnerText);
            // The delays are read as 16-bit values, so text outside -32768..32767 throws an
            // OverflowException.
            up.ScanFileFirstDelay = System.Xml.XmlConvert.ToInt16(xmlDoc.DocumentElement["ScanFileFirstDelay"].InnerText);
            up.ScanFileSecondDelay = System.Xml.XmlConvert.ToInt16(xmlDoc.DocumentElement["ScanFileSecondDelay"].InnerText);
            up.TaxFileFirstDelay = System.Xml.XmlConvert.ToInt16(xmlDoc.DocumentElement["TaxFileFirstDelay"].InnerText);
            up.TaxFileSecondDelay = System.Xml.XmlConvert.ToInt16(xmlDoc.DocumentElement["TaxFileSecondDelay"].InnerText);
            up.UserId = UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId;

            return up;
        }

        /// <summary>
        /// Load, modify, then save the same file. Only the nine named elements are overwritten and
        /// the rest of the file is kept. UserId is not stored. Every one of those elements must
        /// already exist, because none is created.
        /// </summary>
        public void UpdateUserPreference(UserPreferenceEntity userPreference)
        {
            if (userPreference == null)
                throw new ArgumentNullException("userPreference");

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(PfxDocumentServices.UserPreferenceXML);
            xmlDoc.DocumentElement["CacheSize"].InnerText = System.Xml.XmlConvert.ToString(userPreference.CacheSize);
            xmlDoc.DocumentElement["DisplayAlphabetFolders"].InnerText = System.Xml.XmlConvert.ToString(userPreference.DisplayAlphabetFolders);
            xmlDoc.DocumentElement["DisplayTaxFolder"].InnerText = System.Xml.XmlConvert.ToString(userPreference.DisplayTaxFolder);
            xmlDoc.DocumentElement["DisplayScanFolder"].InnerText = System.Xml.XmlConvert.ToString(userPreference.DisplayScanFolder);
            xmlDoc.DocumentElement["DisplayDownloadFolder"].InnerText = System.Xml.XmlConvert.ToString(userPreference.DisplayDownloadFolder);
            xmlDoc.DocumentElement["ScanFileFirstDelay"].InnerText = System.Xml.XmlConvert.ToString(userPreference.ScanFileFirstDelay);
            xmlDoc.DocumentElement["ScanFileSecondDelay"].InnerText = System.Xml.XmlConvert.ToString(userPreference.ScanFileSecondDelay);
            xmlDoc.DocumentElement["TaxFileFirstDelay"].InnerText = System.Xml.XmlConvert.ToString(userPreference.TaxFileFirstDelay);
            xmlDoc.DocumentElement["TaxFileSecondDelay"].InnerText = System.Xml.XmlConvert.ToString(userPreference.TaxFileSecondDelay);
            // Overwrites the file read above. If another writer changed it in between, that change
            // is lost.
            xmlDoc.Save(PfxDocumentServices.UserPreferenceXML);
        }

        //Gets the configuration based on the attribute for the application configuration.,
        public NameValueCollection ReadApplicationConfig()
        {
            NameValueCollection _appConfig = new NameValueCollection();
            // For example, a directory of "C:\\App\\Config\\" gives "C:\\App\\Config\\Document
            // Client.config".
            string configFile = _configDirectory + "Document Client.config";

            // Checked before loading so the caller gets a FileNotFoundException with a readable
            // message.
            if (!File.Exists(configFile))
            {
                throw new FileNotFoundException("Document Client Configuration file not found.");
            }
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(configFile);
            // child::node() selects every kind of child of <configuration>, including comments, so
            // a comment becomes an entry keyed "#comment".
            XmlNodeList elements = xmldoc.SelectNodes("/configuration/child::node()");

            foreach (XmlNode node in elements)
            {
                // NameValueCollection.Add appends when a name repeats. Two <Server> elements
                // holding "a" and "b" read back as "a,b". A nested element contributes all of its
                // descendant text joined together.
                _appConfig.Add(node.Name, node.InnerText);
            }
            elements = null;
            xmldoc = null;

            return _appConfig;
        }
        #endregion Public Methods
    }
}
