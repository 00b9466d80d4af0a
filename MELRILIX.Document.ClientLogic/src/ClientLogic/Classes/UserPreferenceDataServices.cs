/*
 * Keeps user preferences in one XML file at PfxDocumentServices.UserPreferenceXML, as a namespaced
 * UserPreferences root with one child element per setting. CreateDocument writes the bare root.
 * CreateDefaultPreference reads that root back, appends nine default settings and saves.
 * GetPreference parses those elements into a UserPreferenceEntity, and UpdatePreference overwrites
 * their text and saves. All of these read or write that same path, so the element names and
 * namespace used when writing must match the names looked up when reading.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.PfxDocument.Classes;

namespace MELRILIX.Document.ClientLogic.Classes
{
    /// <summary>
    /// This class defines the various methods that are used
    /// in the communication between the user interface and 
    /// the DataServices classes.
    /// This class provides the methods for manipulation of user preferences.
    /// </summary>
    internal class UserPreferenceDataServices : DataServices
    {
        #region Private Class Variables

        // User Preference namespace
        private const string UserPreferenceNamespace = "http://profxdocument/schemas/UserPreference.xsd";

        //Default value for cache folder size
        private const string DefaultCacheSize = "100";

        // Default number of folders to display alphabetically
        private const string DefaultDisplayAlphabetFolders = "20";

        // Default value for scan file delay in seconds 
        private const string DefaultScanFileFirstDelay = "20";

        // Default value for scan file delay  
        private const string DefaultScanFileSecondDelay = "5";

        // Default value for tax file delay in seconds 
        private const string DefaultTaxFileFirstDelay = "20";

        // Default value for tax file delay in seconds 
        private const string DefaultTaxFileSecondDelay = "5";

        #endregion

        #region Class Constructors

        public UserPreferenceDataServices()
        {

        }
        #endregion

        #region Abstract Class Methods

        /// <summary>
        /// Creates a blank xml document based on file name
        /// </summary>
        public override void CreateDocument()
        {
            // Builds a document holding only the declaration and an empty root; the settings are
            // added later by CreateDefaultPreference.
            XmlDocument xmlDocument = new XmlDocument();
            XmlDeclaration xmlDeclaration;
            XmlElement userPreferences;

            //Create XML declaration
            xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "utf-8", "yes");

            //Create root element with namespace and version
            userPreferences = xmlDocument.CreateElement("UserPreferences", UserPreferenceNamespace);

            //Add them to the xml document
            xmlDocument.AppendChild(xmlDeclaration);
            xmlDocument.AppendChild(userPreferences);

            // An existing file at this path is removed and replaced, so calling CreateDocument
            // discards any saved preferences; the check only skips the delete when the path is an
            // empty string.
            if (PfxDocumentServices.UserPreferenceXML != "")
            {
                File.Delete(PfxDocumentServices.UserPreferenceXML);
            }
            // save the document
            xmlDocument.Save(PfxDocumentServices.UserPreferenceXML);
        }

        /// <summary>
        /// Reads the User preference document.
        /// </summary>
        /// <returns>User preference XmlDocument.</returns>
        protected override XmlDocument ReadXmlDocument()
        {
            XmlDocument document = new XmlDocument();
            // Load throws when the file is missing. Only UpdatePreference creates it first, so
            // GetPreference and CreateDefaultPreference rely on it already existing.
            document.Load(PfxDocumentServices.UserPreferenceXML);

            return document;
        }

        /// <summary>
        /// Reads the User preference XPath document.
        /// </summary>
        /// <returns>User preference XPath document.</returns>
        protected override XPathDocument ReadXPathDocument()
        {
            return new XPathDocument(PfxDocumentServices.UserPreferenceXML);
        }

        /// <summary>
        /// Write the user preference xml document.
        /// </summary>
        /// <param name="document">The input User preference document.</param>
        protected override void WriteXmlDocument(XmlDocument document)
        {
            // Rejects null before saving so the preference file is not touched when there is
            // nothing to write.
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            document.Save(PfxDocumentServices.UserPreferenceXML);
        }
        #endregion

        #region Public Class Methods

        /// <summary>
        /// Create a defalt user preference document.
        /// </summary>
        public void CreateDefaultPreference()
        {
            // CreateDocument must run first because the root element read back here is the parent
            // for every default setting appended below.
            CreateDocument();
            XmlDocument document = this.ReadXmlDocument();
            XmlElement element;

            element = document.CreateElement("CacheSize", UserPreferenceNamespace);
            element.InnerText = DefaultCacheSize;
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("DisplayAlphabetFolders", UserPreferenceNamespace);
            element.InnerText = DefaultDisplayAlphabetFolders;
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("DisplayTaxFolder", UserPreferenceNamespace);

            // The comparison ignores case, so a country code of "uk" or "UK" gives 0 and the tax
            // folder defaults to "false"; any other code, for example "US", gives "true".
            if (string.Compare(PfxDocumentServices.CountryCode, "UK", true) != 0)
            {
                element.InnerText = XmlConvert.ToString(true);
            }
            else
            {
                element.InnerText = XmlConvert.ToString(false);
            }

            // Every setting element is created in the same namespace as the root, so the file
            // stays in one default namespace and the name lookups in GetPreference and
            // UpdatePreference find them.
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("DisplayScanFolder", UserPreferenceNamespace);
            element.InnerText = XmlConvert.ToString(true);
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("DisplayDownloadFolder", UserPreferenceNamespace);
            element.InnerText = XmlConvert.ToString(true);
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("ScanFileFirstDelay", UserPreferenceNamespace);
            element.InnerText = DefaultScanFileFirstDelay;
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("ScanFileSecondDelay", UserPreferenceNamespace);
            element.InnerText = DefaultScanFileSecondDelay;
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("TaxFileFirstDelay", UserPreferenceNamespace);
            element.InnerText = DefaultTaxFileFirstDelay;
            document.DocumentElement.AppendChild(element);

            element = document.CreateElement("TaxFileSecondDelay", UserPreferenceNamespace);
            element.InnerText = DefaultTaxFileSecondDelay;
            document.DocumentElement.AppendChild(element);

            this.WriteXmlDocument(document);
        }

        /// <summary>
        /// Gets the user preference.
        /// </summary>
        /// <returns>Current user preference.</returns>
        public UserPreferenceEntity GetPreference()
        {
            UserPreferenceEntity userPreference = new UserPreferenceEntity();
            XmlDocument document = this.ReadXmlDocument();

            // Each indexer looks up a child element by name and returns null when it is missing,
            // so a file lacking any setting fails here with a NullReferenceException. CacheSize is
            // parsed with Convert.ToInt64 and the other values with XmlConvert; a delay outside
            // the Int16 range of -32768 to 32767 throws.
            userPreference.CacheSize = Convert.ToInt64(document.DocumentElement["CacheSize"].InnerText);
            userPreference.DisplayAlphabetFolders = XmlConvert.ToInt32(document.DocumentElement["DisplayAlphabetFolders"].InnerText);

            // For the UK code the stored DisplayTaxFolder value is ignored and the result is
            // always false, matching the default written by CreateDefaultPreference.
            if (string.Compare(PfxDocumentServices.CountryCode, "UK", true) != 0)
            {
                userPreference.DisplayTaxFolder = XmlConvert.ToBoolean(document.DocumentElement["DisplayTaxFolder"].InnerText);
            }
            else
            {
                userPreference.DisplayTaxFolder = false;
            }
            userPreference.DisplayScanFolder = XmlConvert.ToBoolean(document.DocumentElement["DisplayScanFolder"].InnerText);
            userPreference.DisplayDownloadFolder = XmlConvert.ToBoolean(document.DocumentElement["DisplayDownloadFolder"].InnerText);
            userPreference.ScanFileFirstDelay = XmlConvert.ToInt16(document.DocumentElement["ScanFileFirstDelay"].InnerText);
            userPreference.ScanFileSecondDelay = XmlConvert.ToInt16(document.DocumentElement["ScanFileSecondDelay"].InnerText);
            userPreference.TaxFileFirstDelay = XmlConvert.ToInt16(document.DocumentElement["TaxFileFirstDelay"].InnerText);
            userPreference.TaxFileSecondDelay = XmlConvert.ToInt16(document.DocumentElement["TaxFileSecondDelay"].InnerText);
            // UserId is not stored in the file; it comes from the current session's user entity,
            // which must already be set when this is called.
            userPreference.UserId = PfxDocumentServices.UserEntity.UserId;
            document = null;

            return userPreference;
        }

        /// <summary>
        /// Updates the user preference.
        /// </summary>
        /// <param name="userPreference">User preference.</param>
        public void UpdatePreference(UserPreferenceEntity userPreference)
        {
            //check for null
            if (userPreference == null)
            {
                throw new ArgumentNullException("userPreference");
            }

            // A missing file is first rebuilt with defaults so that every element the indexers
            // below look up exists; without this, ReadXmlDocument would throw on a first save.
            if (!(File.Exists(PfxDocumentServices.UserPreferenceXML)))
            {
                CreateDefaultPreference();
            }

            //read document
            XmlDocument document = this.ReadXmlDocument();
            //update values
            document.DocumentElement["CacheSize"].InnerText = XmlConvert.ToString(userPreference.CacheSize);
            // XmlConvert writes culture-invariant text, such as "true" or "20", that the
            // XmlConvert parsers in GetPreference read back. DisplayTaxFolder is stored even for
            // the UK code, although GetPreference ignores it there.
            document.DocumentElement["DisplayAlphabetFolders"].InnerText = XmlConvert.ToString(userPreference.DisplayAlphabetFolders);
            document.DocumentElement["DisplayTaxFolder"].InnerText = XmlConvert.ToString(userPreference.DisplayTaxFolder);
            document.DocumentElement["DisplayScanFolder"].InnerText = XmlConvert.ToString(userPreference.DisplayScanFolder);
            document.DocumentElement["DisplayDownloadFolder"].InnerText = XmlConvert.ToString(userPreference.DisplayDownloadFolder);
            document.DocumentElement["ScanFileFirstDelay"].InnerText = XmlConvert.ToString(userPreference.ScanFileFirstDelay);
            document.DocumentElement["ScanFileSecondDelay"].InnerText = XmlConvert.ToString(userPreference.ScanFileSecondDelay);
            document.DocumentElement["TaxFileFirstDelay"].InnerText = XmlConvert.ToString(userPreference.TaxFileFirstDelay);
            document.DocumentElement["TaxFileSecondDelay"].InnerText = XmlConvert.ToString(userPreference.TaxFileSecondDelay);
            //write the document
            this.WriteXmlDocument(document);
        }
        #endregion
    }
}
