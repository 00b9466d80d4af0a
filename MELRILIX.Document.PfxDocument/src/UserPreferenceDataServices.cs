/*
 * Keeps one user's preferences in an XML file at PfxDocumentServices.UserPreferenceXML.
 * CreateDocument writes a bare namespaced root, and CreateDefaultPreference fills it with eight
 * default child elements. GetPreference and UpdatePreference first create those defaults if the
 * file is missing, then read or overwrite each element by name. The country code from
 * PfxDocumentServices decides how the tax-folder flag is written and read.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
	internal class UserPreferenceDataServices : DataServices
	{
		/// <summary>
		/// Given to the root and to every child without a prefix, so each child's Name is its plain
		/// local name and the string indexers later in the file can find it by that name.
		/// </summary>
		private const string		UserPreferenceNamespace	= "http://profxdocument/schemas/UserPreference.xsd";
		/// <summary>
		/// Defaults are kept as strings and written straight into element text. GetPreference
		/// parses CacheSize as Int64, DisplayAlphabetFolders as Int32 and the four delays as Int16.
		/// </summary>
		private const string		DefaultCacheSize = "100";
		private const string		DefaultDisplayAlphabetFolders = "20";
		private const string        DefaultScanFileFirstDelay = "20";
		private const string        DefaultScanFileSecondDelay = "5";
		private const string        DefaultTaxFileFirstDelay = "20";
		private const string        DefaultTaxFileSecondDelay = "5";

		/// <summary>
		/// Default constructor
		/// </summary>
		public UserPreferenceDataServices()
		{
		}
		
		/// <summary>this method use to create a XML Document object</summary>
		public override void CreateDocument()
		{
			XmlDocument xmlDocument						= new XmlDocument();
			//Create the XML document adec
			XmlDeclaration declaration					= xmlDocument.CreateXmlDeclaration("1.0", "utf-8" ,"yes");
			XmlElement root								= xmlDocument.CreateElement("UserPreferences", UserPreferenceNamespace);

			// The declaration is appended before the root because XmlDocument requires the
			// declaration to be the first node.
			xmlDocument.AppendChild(declaration);
			xmlDocument.AppendChild(root);

			// Any existing file is removed along with its saved values, so calling CreateDocument
			// resets preferences to an empty root.
			if (File.Exists(PfxDocumentServices.UserPreferenceXML))
			{
				File.Delete(PfxDocumentServices.UserPreferenceXML);
			}

			//保证路径存在
			DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(PfxDocumentServices.UserPreferenceXML));
			// Creates the parent folder if it is missing, so that Save does not fail on a path
			// whose directory is absent.
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}

			xmlDocument.Save(PfxDocumentServices.UserPreferenceXML);
		}

		protected override XmlDocument ReadXmlDocument()
		{
			// If the file is absent, the returned document has a null DocumentElement, and any
			// indexing of it would throw; the public methods create the file before reading for
			// this reason.
			XmlDocument result = new XmlDocument();
			if (File.Exists(PfxDocumentServices.UserPreferenceXML))
			{
				result.Load(PfxDocumentServices.UserPreferenceXML);
			}
			return result;
		}

		protected override XPathDocument ReadXPathDocument()
		{
			// There is no existence check here, so a missing file makes the constructor fail
			// instead of yielding an empty document.
			return new XPathDocument(PfxDocumentServices.UserPreferenceXML);
		}
		
		protected override void WriteXmlDocument(XmlDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			// Save overwrites the whole file with the document's current contents.
			document.Save(PfxDocumentServices.UserPreferenceXML);
		}

		/// <summary>
		/// This method is used to create the default user preference data
		/// </summary>
		public void CreateDefaultPreference()
		{
			// CreateDocument saves a bare root first, and reading it back gives a DocumentElement
			// to append to; the final WriteXmlDocument replaces that bare file with the filled
			// one.
			CreateDocument();
			XmlDocument xmlDocument		= ReadXmlDocument();

			XmlElement element			= xmlDocument.CreateElement("CacheSize", UserPreferenceNamespace);
			element.InnerText			= DefaultCacheSize;
			xmlDocument.DocumentElement.AppendChild(element);

			element						= xmlDocument.CreateElement("DisplayAlphabetFolders", UserPreferenceNamespace);
			element.InnerText			= DefaultDisplayAlphabetFolders;
			xmlDocument.DocumentElement.AppendChild(element);

			//UK版本强制不添加Tax Folder
			element						= xmlDocument.CreateElement("DisplayTaxFolder", UserPreferenceNamespace);                              
			// The comparison ignores case, so a CountryCode of "uk" stores "false" and any other
			// code stores "true". XmlConvert writes lowercase text, which XmlConvert.ToBoolean
			// reads back.
			if (String.Compare(PfxDocumentServices.CountryCode, "UK", true) !=0)
				element.InnerText = XmlConvert.ToString(true);
			else
				element.InnerText = XmlConvert.ToString(false);
			xmlDocument.DocumentElement.AppendChild(element);

			element						= xmlDocument.CreateElement("DisplayScanFolder", UserPreferenceNamespace);                             
			element.InnerText			= XmlConvert.ToString(true);                                                
			xmlDocument.DocumentElement.AppendChild(element);

			element						= xmlDocument.CreateElement("DisplayDownloadFolder", UserPreferenceNamespace);
			element.InnerText			= XmlConvert.ToString(true);                                                
			xmlDocument.DocumentElement.AppendChild(element);

			element						= xmlDocument.CreateElement("ScanFileFirstDelay", UserPreferenceNamespace);                             
			element.InnerText			= DefaultScanFileFirstDelay;                                                
			xmlDocument.DocumentElement.AppendChild(element);

			element						= xmlDocument.CreateElement("ScanFileSecondDelay", UserPreferenceNamespace);
			element.InnerText			= DefaultScanFileSecondDelay;                                                
			xmlDocument.DocumentElement.AppendChild(element);

			element						= xmlDocument.CreateElement("TaxFileFirstDelay", UserPreferenceNamespace);                             
			element.InnerText			= DefaultTaxFileFirstDelay;                                                
			xmlDocument.DocumentElement.AppendChild(element);

			element						= xmlDocument.CreateElement("TaxFileSecondDelay", UserPreferenceNamespace);
			element.InnerText			= DefaultTaxFileSecondDelay;                                                
			xmlDocument.DocumentElement.AppendChild(element);

			//writes the XML document back
			WriteXmlDocument(xmlDocument);
		}

		/// <summary>
		/// This method is used to get the user preference data from the XML file
		/// </summary>
		/// <returns>the user preference entity object</returns>
		public UserPreferenceEntity GetPreference()
		{
			// On first use the defaults are written to disk and then read, so the first call
			// returns the default values.
			if (!File.Exists(PfxDocumentServices.UserPreferenceXML))
			{
				CreateDefaultPreference();
			}
			UserPreferenceEntity result		= new UserPreferenceEntity();
			XmlDocument xmlDocument			= ReadXmlDocument();
			// A missing element gives null here and a NullReferenceException. Non-numeric text
			// throws a FormatException, and a delay above 32767 overflows Int16. CacheSize alone
			// is parsed with Convert, which uses the current culture, rather than XmlConvert.
			result.CacheSize				= Convert.ToInt64(xmlDocument.DocumentElement["CacheSize"].InnerText);
			result.DisplayAlphabetFolders	= XmlConvert.ToInt32(xmlDocument.DocumentElement["DisplayAlphabetFolders"].InnerText);

			//UK版本强制不显示Tax Folder
			if (String.Compare(PfxDocumentServices.CountryCode, "UK", true) !=0)   
				result.DisplayTaxFolder	= XmlConvert.ToBoolean(xmlDocument.DocumentElement["DisplayTaxFolder"].InnerText);
			else
				result.DisplayTaxFolder	= false;

			result.DisplayScanFolder		= XmlConvert.ToBoolean(xmlDocument.DocumentElement["DisplayScanFolder"].InnerText);
			result.DisplayDownloadFolder	= XmlConvert.ToBoolean(xmlDocument.DocumentElement["DisplayDownloadFolder"].InnerText);

			result.ScanFileFirstDelay		= XmlConvert.ToInt16(xmlDocument.DocumentElement["ScanFileFirstDelay"].InnerText);
			result.ScanFileSecondDelay		= XmlConvert.ToInt16(xmlDocument.DocumentElement["ScanFileSecondDelay"].InnerText);
			result.TaxFileFirstDelay		= XmlConvert.ToInt16(xmlDocument.DocumentElement["TaxFileFirstDelay"].InnerText);
			result.TaxFileSecondDelay		= XmlConvert.ToInt16(xmlDocument.DocumentElement["TaxFileSecondDelay"].InnerText);
			// UserId is not stored in the file; it is taken from the current user entity.
			result.UserId					= PfxDocumentServices.UserEntity.UserId;
            xmlDocument = null;
			return result;
		}

		/// <summary>
		/// This method is used to update the user preferences
		/// </summary>
		/// <param name="userPreference">the user preference entity object to store</param>
		public void UpdatePreference(UserPreferenceEntity userPreference)
		{
			if (userPreference == null)
			{
				throw new ArgumentNullException("userPreference");
			}

			// Creating the defaults first ensures every element the indexers below look for
			// exists.
			if (!File.Exists(PfxDocumentServices.UserPreferenceXML))
			{
				CreateDefaultPreference();
			}

			XmlDocument xmlDocument							= ReadXmlDocument();
			xmlDocument.DocumentElement["CacheSize"].InnerText					= 
				XmlConvert.ToString(userPreference.CacheSize);
			xmlDocument.DocumentElement["DisplayAlphabetFolders"].InnerText		= 
				XmlConvert.ToString(userPreference.DisplayAlphabetFolders);
			// The flag is stored as given even for UK; GetPreference overrides it to false when
			// reading.
			xmlDocument.DocumentElement["DisplayTaxFolder"].InnerText			= 
				XmlConvert.ToString(userPreference.DisplayTaxFolder);
			xmlDocument.DocumentElement["DisplayScanFolder"].InnerText			= 
				XmlConvert.ToString(userPreference.DisplayScanFolder);
			xmlDocument.DocumentElement["DisplayDownloadFolder"].InnerText		= 
				XmlConvert.ToString(userPreference.DisplayDownloadFolder);

			xmlDocument.DocumentElement["ScanFileFirstDelay"].InnerText		    = 
				XmlConvert.ToString(userPreference.ScanFileFirstDelay);
			xmlDocument.DocumentElement["ScanFileSecondDelay"].InnerText		= 
				XmlConvert.ToString(userPreference.ScanFileSecondDelay);
			xmlDocument.DocumentElement["TaxFileFirstDelay"].InnerText			= 
				XmlConvert.ToString(userPreference.TaxFileFirstDelay);
			xmlDocument.DocumentElement["TaxFileSecondDelay"].InnerText			= 
				XmlConvert.ToString(userPreference.TaxFileSecondDelay);
			
			// Only elements present in the file are updated, and the whole document is then saved
			// in one write.
			WriteXmlDocument(xmlDocument);
		}
	}
}
