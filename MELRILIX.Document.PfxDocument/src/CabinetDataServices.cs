using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// Contains functions that facilitate read and write from the Xml database that is used for the cabinet
    /// component of the proficient DMS system.
    /// </summary>
    internal sealed class CabinetDataServices : DataServices
    {
        /// <summary>
        /// Cabinet namespace used for proficient document management systems database creation.
        /// This name space should not change.
        /// </summary>
        private const string CabinetNamespace = "http://profxdocument/schemas/CabinetFolders.xsd";

        #region Constructor
        public CabinetDataServices()
        {
        }

        #endregion

        #region Operations

        #region CreateDocument

        /// <summary>
        /// This creates a new instance of cabinets database for the logged in user.
        /// </summary>
        public override void CreateDocument()
        {
            //Create memory XML.
            XmlDocument document = new XmlDocument();
            XmlElement rootElement = null;
            XmlDeclaration declaration = null;

            //Create declaration and appened it.
            declaration = document.CreateXmlDeclaration("1.0", "utf-8", "yes");
            rootElement = document.CreateElement("Cabinets", CabinetNamespace);

            document.AppendChild(declaration);
            // The declaration must be appended before the root element.
            document.AppendChild(rootElement);
            /*Delete existing file, if exists.
             * using File.Delete() does not throw any file not found exceptions.
             */
            File.Delete(PfxDocumentServices.UserCabinetsXML);
            document.Save(PfxDocumentServices.UserCabinetsXML);

        }

        #endregion

        #region ReadXmlDocument
        /// <summary>
        /// Returns an instance of cabinets.xml database for the logged in user.
        /// </summary>
        /// <returns></returns>
        protected override XmlDocument ReadXmlDocument()
        {
            XmlDocument document = new XmlDocument();
            document.Load(PfxDocumentServices.UserCabinetsXML);
            return document;
        }

        #endregion

        #region ReadXPathDocument
        /// <summary>
        /// Returns an instance of cabinets.xml database for the logged in user.
        /// This is less costlier operaion than ReadXmlDocument.
        /// </summary>
        /// <returns></returns>
        protected override XPathDocument ReadXPathDocument()
        {
            // XPathDocument is read-only. Use ReadXmlDocument when the document must be changed
            // and saved.
            return new XPathDocument(PfxDocumentServices.UserCabinetsXML);
        }

        #endregion

        #region WriteDocument
       
        /// <summary>
        /// Writes to the cabinet database of the logged user, the XmlDocument 
        /// that is being passed as a parameter.
        /// </summary>
        /// <param name="document"></param>
        protected override void WriteXmlDocument(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            document.Save(PfxDocumentServices.UserCabinetsXML);
        }
        #endregion
        /// <summary>
        /// Selects all the cabinets for a speciic organization.
        /// </summary>
        /// <param name="organizationCode"></param>
        /// <returns></returns>
        public CabinetsEntityList GetCabinets(string organizationCode)
        {
            CabinetsEntityList cabinets = null;
            XPathDocument document = null;
            try
            {
                cabinets = new CabinetsEntityList();
                document = this.ReadXPathDocument();

                // "//pfxns:Cabinets/pfxns:Cabinet" - Selects all the Cabinet elements under 
                // the Cabinets element.
                // pfxns is the namespace alias and Cabinet' element belongs to the namespace 'CabinetNamespace'

                //Adding the criteria that the OrganizationCode have the value specified. 
                //These attribute selection format should follow W3C standards.
                string xPath = string.Format("//pfxns:Cabinets/pfxns:Cabinet[@OrganizationCode = '{0}']",
                                                    organizationCode);
                CabinetsEntity cabinet;
                CabinetFoldersEntity folder;
                XPathNodeIterator cabinetIterator = SelectNodes(document, xPath, "pfxns:Name", "pfxns",
                    CabinetNamespace);
                //Select all cabinets that have the OrganizationCode 
                while (cabinetIterator.MoveNext() == true)
                {
                    cabinet = new CabinetsEntity();
                    cabinet.OrganizationCode = organizationCode;

                    //Make a deep copy of the XPathNavigator object. 
                    XPathNavigator cloneCabinetNavigator = cabinetIterator.Current.Clone();

                    //Navigate the XPath to the current "Cabinet" node selcted by the XPath 
                    //expression in the SelectNodes() function.
                    //This we will do by selecting the attribute "Code" of the node "Cabinet".
                    cloneCabinetNavigator.MoveToAttribute("Code", string.Empty);
                    // Reads the Code attribute as Int32. A missing or non-numeric Code throws, and
                    // the whole fetch fails.
                    cabinet.CabinetCode = Int32.Parse(cloneCabinetNavigator.Value);

                    //Move the cursor back to the Cabinet node
                    cloneCabinetNavigator.MoveToParent();

                    //Move the cursor to the first child node of Cabinet node
                    //<Name>
                    cloneCabinetNavigator.MoveToFirstChild();
                    // This parsing depends on child order: Name first, then PublishArea, then
                    // Folders. Any change to that order in CreateCabinetElement breaks it.
                    cabinet.CabinetName = cloneCabinetNavigator.Value;
                    //Not lets get the next node - <PublishArea>
                    //Based on the XML nodes listed in the Xml database file for the user the next
                    //node (after Name) should be PublishArea else the assignment will not be to the 
                    //correct node.
                    cloneCabinetNavigator.MoveToNext();
                    // Char.Parse needs exactly one character, so an empty or longer PublishArea
                    // makes the fetch fail.
                    cabinet.PublishArea = Char.Parse(cloneCabinetNavigator.Value);

                    //Now let's get the next node - <Folders>
                    cloneCabinetNavigator.MoveToNext();

                    //Move to the first child of the <Folders> node
                    bool hasFolders = cloneCabinetNavigator.MoveToFirstChild();

                    // The do-loop runs only when the Folders element has children, so a cabinet
                    // with an empty Folders element gets an empty folder list.
                    cabinet.Folders = new CabinetFoldersEntityList();
                    int attCount;
                    if (hasFolders)
                    do
                    {
                        cloneCabinetNavigator.MoveToFirstAttribute();
                        folder = new CabinetFoldersEntity();
                        folder.CabinetCode = cabinet.CabinetCode;
                        attCount = 0;
                        do
                        {
                            switch (cloneCabinetNavigator.Name)
                            {
                                case "Code":
                                    folder.FolderCode = Int32.Parse(cloneCabinetNavigator.Value);
                                    attCount++;
                                    break;
                                case "Name":
                                    folder.FolderName = cloneCabinetNavigator.Value; attCount++;
                                    break;
                            }
                        } while (cloneCabinetNavigator.MoveToNextAttribute() == true && attCount != 2);
                        cabinet.Folders.Add(folder);
                        cloneCabinetNavigator.MoveToParent();
                    } while (cloneCabinetNavigator.MoveToNext() == true);
                    //At this point, cloneCabinetNavigator is at the <Folders> node.
                    cloneCabinetNavigator.MoveToParent();
                    //At this point, cloneCabinetNavigator is at the <Cabinet Code = "2" > node.
                    cabinets.Add(cabinet);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Cabinet fetch failed.", ex);
            }
            finally
            {
                document = null;
            }
            return cabinets;
        }

        /// <summary>
        /// Adds the specified cabinets, overwriting those that already exist
        /// </summary>
        /// <param name="cabinets"></param>
        public void AddCabinets(CabinetsEntityList cabinets)
        {

            if (cabinets == null)
            {
                throw new ArgumentNullException("cabinets");
            }
            try
            {
                string xPath;
                XmlElement cabinetElement, newCabinetElement, cabinetsElement;
                XmlDocument document = this.ReadXmlDocument();
                XmlNamespaceManager nsm = new XmlNamespaceManager(document.NameTable);
                nsm.AddNamespace("pfxns", CabinetNamespace);
                cabinetsElement = (XmlElement)document.SelectSingleNode("//pfxns:Cabinets", nsm);

                if (cabinetsElement == null)
                {
                    // If the file has no Cabinets root, the call returns without writing anything
                    // and without an error.
                    return;
                }

                foreach (CabinetsEntity cabinet in cabinets)
                {
                    newCabinetElement = this.CreateCabinetElement(document, cabinet);
                    // Code is matched numerically and OrganizationCode as a quoted string. The
                    // pair identifies one cabinet, and a matching cabinet is replaced whole,
                    // folders included.
                    xPath = string.Format("//pfxns:Cabinets/pfxns:Cabinet[ @Code = {0} and @OrganizationCode = '{1}' ]",
                                    cabinet.CabinetCode,
                                    cabinet.OrganizationCode);
                    cabinetElement = (XmlElement)document.SelectSingleNode(xPath, nsm);
                    if (cabinetElement == null)
                    {
                        cabinetsElement.AppendChild(newCabinetElement);
                    }
                    else //Overwrite
                    {
                        cabinetElement.ParentNode.ReplaceChild(newCabinetElement, cabinetElement);
                    }
                }
                this.WriteXmlDocument(document);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Creates a XMLElement named 'Cabinet'
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private XmlElement CreateCabinetElement(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            XmlElement cabinetElement = null;
            try
            {
                cabinetElement = document.CreateElement("Cabinet", CabinetNamespace);

                //Attributes
                XmlElement element;
                XmlAttribute attribute = document.CreateAttribute("Code");
                cabinetElement.Attributes.Append(attribute);
                attribute = document.CreateAttribute("OrganizationCode");
                cabinetElement.Attributes.Append(attribute);

                //Name
                element = document.CreateElement("Name", CabinetNamespace);
                cabinetElement.AppendChild(element);

                //PublishArea
                element = document.CreateElement("PublishArea", CabinetNamespace);
                cabinetElement.AppendChild(element);
                //Folders parent
                element = document.CreateElement("Folders", CabinetNamespace);
                cabinetElement.AppendChild(element);
            }
            catch
            {
                throw;
            }
            return cabinetElement;
        }

        /// <summary>
        /// Builds a complete Cabinet element in the order Name, PublishArea, Folders. GetCabinets
        /// relies on exactly this order.
        /// </summary>
        private XmlElement CreateCabinetElement(XmlDocument document, CabinetsEntity cabinet)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            if (cabinet == null)
            {
                throw new ArgumentNullException("cabinet");
            }
            XmlElement cabinetElement = null;
            try
            {
                cabinetElement = document.CreateElement("Cabinet", CabinetNamespace);

                //Attributes
                XmlElement element;
                XmlAttribute attribute = document.CreateAttribute("Code");
                attribute.InnerText = cabinet.CabinetCode.ToString();
                cabinetElement.Attributes.Append(attribute);
                attribute = document.CreateAttribute("OrganizationCode");
                attribute.InnerText = cabinet.OrganizationCode;
                cabinetElement.Attributes.Append(attribute);
                //Name
                element = document.CreateElement("Name", CabinetNamespace);
                element.InnerText = cabinet.CabinetName;
                cabinetElement.AppendChild(element);

                //PublishArea
                element = document.CreateElement("PublishArea", CabinetNamespace);
                element.InnerText = cabinet.PublishArea.ToString();
                cabinetElement.AppendChild(element);
                //Folders parent
                XmlElement foldersElement = document.CreateElement("Folders", CabinetNamespace);

                // cabinet.Folders and each FolderName must be non-null, otherwise
                // NullReferenceException is thrown.
                foreach (CabinetFoldersEntity folder in cabinet.Folders)
                {
                    element = document.CreateElement("Folder", CabinetNamespace);
                    attribute = document.CreateAttribute("Code");
                    attribute.InnerText = folder.FolderCode.ToString();
                    element.Attributes.Append(attribute);
                    attribute = document.CreateAttribute("Name");
                    attribute.InnerText = folder.FolderName.ToString();
                    element.Attributes.Append(attribute);
                    foldersElement.AppendChild(element);
                }

                cabinetElement.AppendChild(foldersElement);
            }
            catch
            {
                throw;
            }
            return cabinetElement;
        }
        #endregion
    }
}
