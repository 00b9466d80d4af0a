/*
 * Keeps the user's scan document records in a single XML file whose path is
 * PfxDocumentServices.UserScanDocumentsXML. The file has a ScanDocuments root with one
 * ScanDocument element per entry, keyed by a DocumentGuid attribute. Each public operation loads
 * the whole file through ReadXmlDocument and finds entries with XPath queries that bind the pfxns
 * prefix to ScanNamespace. Operations that change data save the whole document back through
 * WriteXmlDocument. AccountId is never stored; every read fills it in from the current user's
 * default office, and the add methods call CreateDocument when the loaded document has no root.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using MELRILIX.Document.Services.Entity;
using System.Xml.Schema;
using System.Web.Services.Protocols;
using System.Web.Services;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// Every element this class writes, and every name its queries match, is in ScanNamespace. If a
    /// file's root uses another namespace, lookups find nothing, UpdateScanDocument throws, and the
    /// add methods return without writing.
    /// </summary>
    internal sealed class ScanDataServices:
        DataServices
    {
        
        /// <summary>
        /// This value is the namespace of every written element and the pfxns binding of every
        /// query, so changing it leaves entries in existing files unmatched.
        /// </summary>
        private const string ScanNamespace = "http://profxdocument/schemas/ScanDocuments.xsd";

		public ScanDataServices()
		{
		}

        /// <summary>
        /// Resets storage to a declaration plus an empty ScanDocuments root.
        /// </summary>
        public override void CreateDocument()
        {
            XmlDocument document = new XmlDocument();
            XmlDeclaration declaration = document.CreateXmlDeclaration("1.0", "utf-8", "yes");
            XmlElement element = document.CreateElement("ScanDocuments", ScanNamespace);

            document.AppendChild(declaration);
            document.AppendChild(element);

            // Any existing file and all its entries are discarded. File.Delete does not throw when
            // the file is absent, so this also works on first use.
            File.Delete(PfxDocumentServices.UserScanDocumentsXML);
            document.Save(PfxDocumentServices.UserScanDocumentsXML);
        }

        protected override XmlDocument ReadXmlDocument()
        {
            XmlDocument document = new XmlDocument();
            // A null resolver keeps loading from fetching external DTDs or entities that the file
            // might reference.
            document.XmlResolver = null;
            // Load throws when the file is missing or is not well-formed XML. None of the public
            // methods catch that, so it reaches their callers.
            document.Load(PfxDocumentServices.UserScanDocumentsXML);

            return document;            
        }

        protected override XPathDocument ReadXPathDocument()
        {
            // XPathDocument reads the whole input in its constructor, so disposing the reader
            // before the document is returned is fine.
            using (XmlReader reader = XmlReader.Create(PfxDocumentServices.UserScanDocumentsXML))
            {
                return new XPathDocument(reader);
            }
        }

        protected override void WriteXmlDocument(XmlDocument document)
        {
            if (document == null) { throw new ArgumentNullException("document"); }
            // Save replaces the entire file with the in-memory document, so callers must pass a
            // document loaded from this file and then changed.
            document.Save(PfxDocumentServices.UserScanDocumentsXML);
        }

        #region Select Document Entity

        public bool IsScanDocumentExists(Guid documentGuid)
        {
            try
            {
                ScanEntity scanEntity = new ScanEntity();
                string queryString;
                XmlDocument document = this.ReadXmlDocument();
                // XmlConvert.ToString writes the guid in lowercase hyphenated form, which matches
                // what CreateScanElement stores. The attribute test is an exact string match, so a
                // guid stored in another form, such as uppercase or braced, is not found.
                queryString = string.Format("//pfxns:ScanDocuments/pfxns:ScanDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(documentGuid));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", ScanNamespace);

                XmlElement element = (XmlElement)document.SelectSingleNode(queryString, nsmgr);
                // The result is true when at least one entry carries the guid.
                return !(element == null);

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Returns the first scan documents that matches the name
        /// </summary>
        public ScanEntity GetScanDocument(string name)
        {
            try
            {
                ScanEntity scanEntity = new ScanEntity();
                string queryString;
                XmlDocument document = this.ReadXmlDocument();
                // The match ignores case by uppercasing both sides: translate maps only the ASCII
                // letters a to z on the stored Name and on the argument. Only the first match in
                // document order is returned.
                queryString = string.Format("//pfxns:ScanDocuments/pfxns:ScanDocument[ translate(pfxns:Name,'abcdefghijklmnopqrstuvwxyz','ABCDEFGHIJKLMNOPQRSTUVWXYZ')=translate({0},'abcdefghijklmnopqrstuvwxyz','ABCDEFGHIJKLMNOPQRSTUVWXYZ')]", ToXPathLiteral(name));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", ScanNamespace);

                // The name goes through ToXPathLiteral so that quotes inside it cannot break the
                // query string.
                XmlElement element = (XmlElement)document.SelectSingleNode(queryString, nsmgr);

                if (element == null)
                {
                    return null;
                }

                // Each field is read from a fixed child element name. An entry that lacks one of
                // them, or holds text that does not parse, raises an exception instead of
                // returning a partial entity.
                scanEntity.DocumentGuid = new Guid(element.Attributes["DocumentGuid"].InnerText);
                scanEntity.Name = element["Name"].InnerText;
                // The cast does not check that the integer is a defined RoutingStatus value, so
                // unknown numbers pass through unchanged.
                scanEntity.Status = (RoutingStatus)Convert.ToInt32(element["Status"].InnerText);
                scanEntity.Message = element["Message"].InnerText;

                // Both dates are parsed in local mode, matching how CreateScanElement and
                // UpdateScanDocument write them.
                scanEntity.Created = XmlConvert.ToDateTime(element["Created"].InnerText, XmlDateTimeSerializationMode.Local);
                scanEntity.LastModified = XmlConvert.ToDateTime(element["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                scanEntity.Size = XmlConvert.ToInt32(element["Size"].InnerText);

                // AccountId is not stored in the file. It comes from the current user's default
                // office, so every returned entry gets the same value.
                scanEntity.AccountId = PfxDocumentServices.UserEntity.DefaultOffice.AccountId;

                return scanEntity;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Returns the scan document with the given document guid
        /// </summary>
        public ScanEntity GetScanDocument(Guid documentGuid)
        {
            try
            {
                ScanEntity scanEntity = new ScanEntity();
                string queryString;
                XmlDocument document = this.ReadXmlDocument();
                queryString = string.Format("//pfxns:ScanDocuments/pfxns:ScanDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(documentGuid));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", ScanNamespace);

                XmlElement element = (XmlElement)document.SelectSingleNode(queryString, nsmgr);

                if (element == null)
                {
                    return null;
                }

                // The guid is taken from the argument rather than re-read, because the attribute
                // already matched it exactly.
                scanEntity.DocumentGuid = documentGuid;
                scanEntity.Name = element["Name"].InnerText;
                scanEntity.Status = (RoutingStatus)Convert.ToInt32(element["Status"].InnerText);
                scanEntity.Message = element["Message"].InnerText;

                scanEntity.Created = XmlConvert.ToDateTime(element["Created"].InnerText, XmlDateTimeSerializationMode.Local);
                scanEntity.LastModified = XmlConvert.ToDateTime(element["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                scanEntity.Size = XmlConvert.ToInt32(element["Size"].InnerText);
                scanEntity.AccountId = PfxDocumentServices.UserEntity.DefaultOffice.AccountId;

                return scanEntity;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Get scan documents of user.
        /// </summary>
        public ScanEntityList GetScanDocuments()
        {
            // The result is an empty list when the file has no entries. Entries keep document
            // order.
            ScanEntityList scanDocumentList = null;

            try
            {
                scanDocumentList = new ScanEntityList();
                string queryString;                
                ScanEntity scanEntity;
                XmlNamespaceManager nsmgr;
                XmlNodeList nodeList;
                
                XmlDocument document = this.ReadXmlDocument();

                queryString = "//pfxns:ScanDocuments/pfxns:ScanDocument";
                nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", ScanNamespace);

                nodeList = document.SelectNodes(queryString, nsmgr);

                // One unreadable entry stops the loop, and the exception propagates, so callers
                // get no partial list.
                foreach (XmlNode node in nodeList)
                {
                    scanEntity = new ScanEntity();
                    scanEntity.DocumentGuid = new Guid(node.Attributes["DocumentGuid"].InnerText);
                    scanEntity.Name = node["Name"].InnerText;
                    scanEntity.Status = (RoutingStatus)Convert.ToInt32(node["Status"].InnerText);
                    scanEntity.Message = node["Message"].InnerText;
                    scanEntity.Created = XmlConvert.ToDateTime(node["Created"].InnerText, XmlDateTimeSerializationMode.Local);
                    scanEntity.LastModified = XmlConvert.ToDateTime(node["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                    scanEntity.Size = XmlConvert.ToInt32(node["Size"].InnerText);

                    scanEntity.AccountId = PfxDocumentServices.UserEntity.DefaultOffice.AccountId;

                    scanDocumentList.Add(scanEntity);                    
                }

            }
            catch
            {                
                throw;
            }

            return scanDocumentList;
        }

        #endregion

        #region Insert Document Entity

        /// <summary>
        /// Add new scan document.
        /// </summary>
        public void AddScanDocument(ScanEntity scanDocument)
        {
            this.AddScanDocument(scanDocument, false);
        }

        /// <summary>
        /// With overwrite set, the first entry with the same guid is replaced in place. Without it,
        /// the new element is always appended.
        /// </summary>
        public void AddScanDocument(ScanEntity scanDocument, bool overwrite)
        {
            if (scanDocument == null)
            {
                throw new ArgumentNullException("scanDocuments");
            }

            
            string nodeString;
            XmlElement element, documentElement, node;
            XmlDocument document = this.ReadXmlDocument();

            // A loaded document without a root element is rebuilt through CreateDocument and
            // loaded again, so the steps below always work on the freshly saved file.
            if (document.DocumentElement == null)
            {
                this.CreateDocument();
                document = this.ReadXmlDocument();
            }


            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("pfxns", ScanNamespace);
                        

            documentElement = (XmlElement)document.SelectSingleNode("//pfxns:ScanDocuments", nsmgr);

            // When the root is not a ScanDocuments element in ScanNamespace, the method returns
            // without saving anything.
            if (documentElement == null)
            {
                return;
            }
            
            // The element must be created by the same document it is inserted into.
            element = this.CreateScanElement(document, scanDocument);

            if (overwrite)
            {
                // Because the query starts with //, it searches the whole document even though it
                // is run from documentElement.
                nodeString = string.Format("//pfxns:ScanDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(scanDocument.DocumentGuid));
                node = (XmlElement)documentElement.SelectSingleNode(nodeString, nsmgr);

                if (node == null)
                {
                    documentElement.AppendChild(element);
                }
                else
                {
                    // ReplaceChild keeps the entry's position. Only the first match is replaced,
                    // and any later duplicates remain.
                    documentElement.ReplaceChild(element, node);
                }
            }
            else
            {
                // There is no duplicate check here. Adding the same guid twice leaves two entries,
                // and the guid lookups then only ever see the first one.
                documentElement.AppendChild(element);
            }
            
            this.WriteXmlDocument(document);
        }

        #endregion

        #region Update Document Entity

        /// <summary>
        /// To Update scan document
        /// </summary>
        public void UpdateScanDocument(ScanEntity scanDocument)
        {
            try
            {
                string queryString;
                XmlDocument document = this.ReadXmlDocument();
                queryString = string.Format("//pfxns:ScanDocuments/pfxns:ScanDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(scanDocument.DocumentGuid));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", ScanNamespace);

                XmlElement element = (XmlElement)document.SelectSingleNode(queryString, nsmgr);

                if (element == null)
                {
                    // A missing entry is reported as an exception, unlike DeleteScanDocument,
                    // which quietly does nothing.
                    throw new ApplicationException("Scan Document not found. Update Failed");
                }

                // Only these six children are rewritten. The DocumentGuid attribute and any other
                // child, such as Retry from the one-argument CreateScanElement, are left as they
                // were.
                element["Name"].InnerText = scanDocument.Name;
                element["Status"].InnerText = XmlConvert.ToString((int)scanDocument.Status);
                element["Message"].InnerText = scanDocument.Message;
                // Dates are written in local mode so that the readers' local-mode parsing
                // round-trips them.
                element["Created"].InnerText = XmlConvert.ToString(scanDocument.Created, XmlDateTimeSerializationMode.Local);
                element["LastModified"].InnerText = XmlConvert.ToString(scanDocument.LastModified, XmlDateTimeSerializationMode.Local);
                element["Size"].InnerText = XmlConvert.ToString(scanDocument.Size);

                this.WriteXmlDocument(document);
            }
            catch
            {                
                throw;
            }
        }

        #endregion

        #region Delete Document Entity

        /// <summary>
        /// Only the first entry with the guid is removed. When none exists, the method returns
        /// without saving.
        /// </summary>
        public void DeleteScanDocument(Guid documentGuid)
        {
            string queryString = string.Format("//pfxns:ScanDocuments/pfxns:ScanDocument[ @DocumentGuid = '{0}' ]", XmlConvert.ToString(documentGuid));
            XmlDocument document = this.ReadXmlDocument();
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("pfxns", ScanNamespace);

            XmlElement element = (XmlElement)document.SelectSingleNode(queryString, nsmgr);

            if (element == null)
            {
                return;
            }

            element.ParentNode.RemoveChild(element);

            this.WriteXmlDocument(document);

        }
        #endregion
        
        #region Add Document Entities

        /// <summary>
        /// All entries are appended in list order and written with a single save. An empty list
        /// still rewrites the file unchanged, and existing guids are not checked.
        /// </summary>
        public void AddScanDocuments(ScanEntityList scanDocuments)
        {
            if (scanDocuments == null)
            {
                throw new ArgumentNullException("scanDocuments");
            }

            XmlElement element, documentElement;
            XmlDocument document = this.ReadXmlDocument();

            if (document.DocumentElement == null)
            {
                this.CreateDocument();
                document = this.ReadXmlDocument();
            }


            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("pfxns", ScanNamespace);
            

            // The add methods share this step: if the root is not in ScanNamespace, they return
            // without writing.
            documentElement = (XmlElement)document.SelectSingleNode("//pfxns:ScanDocuments", nsmgr);

            if (documentElement == null)
            {
                return;
            }

            foreach (ScanEntity scanDocument in scanDocuments)
            {
                element = this.CreateScanElement(document,scanDocument);

                documentElement.AppendChild(element);
            }

            this.WriteXmlDocument(document);            
        }

        #endregion
               

        #region Private Methods

        /// <summary>
        /// XPath 1.0 string literals have no escape syntax, so this method picks whichever quote
        /// character the value lacks. When the value contains both, it builds a concat call, for
        /// example a"b'c becomes concat("a",'"',"b'c"). A null value throws NullReferenceException
        /// at IndexOf.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }

            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }

            return "concat(\"" + value.Replace("\"", "\",'\"',\"") + "\")";
        }

        /// <summary>
        /// Builds an entry skeleton with an empty DocumentGuid attribute and empty children. It
        /// includes a Retry child, which the entity overload does not create.
        /// </summary>
        private XmlElement CreateScanElement(XmlDocument document)
        {
            XmlElement element = null;

            element = document.CreateElement("ScanDocument", ScanNamespace);
            element.Attributes.Append(document.CreateAttribute("DocumentGuid"));
            
            XmlElement node =document.CreateElement("Name", ScanNamespace);
            element.AppendChild(node);

            node = document.CreateElement("Status", ScanNamespace);
            element.AppendChild(node);

            node = document.CreateElement("Message", ScanNamespace);
            element.AppendChild(node);

            node = document.CreateElement("Created", ScanNamespace);
            element.AppendChild(node);

            node = document.CreateElement("LastModified", ScanNamespace);
            element.AppendChild(node);

            node = document.CreateElement("Size", ScanNamespace);
            element.AppendChild(node);

            node = document.CreateElement("Retry", ScanNamespace);
            element.AppendChild(node);

            return element;
        }

        /// <summary>
        /// Create scan element for passed on information
        /// </summary>
        private XmlElement CreateScanElement(XmlDocument document, ScanEntity scanEntity)
        {
            XmlElement element = null;
                        
            try
            {
                // Children are created unprefixed in ScanNamespace, so the readers'
                // element["Name"]-style lookups find them by plain name.
                element = document.CreateElement("ScanDocument", ScanNamespace);
                
                XmlAttribute attribute = document.CreateAttribute("DocumentGuid");
                // This uses the same guid text form that every query in this class compares
                // against.
                attribute.InnerText = XmlConvert.ToString(scanEntity.DocumentGuid);
                element.Attributes.Append(attribute);

                XmlElement node = document.CreateElement("Name", ScanNamespace);
                node.InnerText = scanEntity.Name;
                element.AppendChild(node);

                node = document.CreateElement("Status", ScanNamespace);
                // Status is stored as its underlying integer, which the readers convert back with
                // Convert.ToInt32.
                node.InnerText = XmlConvert.ToString((int)scanEntity.Status);
                element.AppendChild(node);

                node = document.CreateElement("Message", ScanNamespace);
                node.InnerText = scanEntity.Message;
                element.AppendChild(node);

                node = document.CreateElement("Created", ScanNamespace);
                // Local serialization mode pairs with the local-mode parsing in every reader.
                node.InnerText = XmlConvert.ToString(scanEntity.Created, XmlDateTimeSerializationMode.Local);
                element.AppendChild(node);

                node = document.CreateElement("LastModified", ScanNamespace);
                node.InnerText = XmlConvert.ToString(scanEntity.LastModified, XmlDateTimeSerializationMode.Local);
                element.AppendChild(node);

                node = document.CreateElement("Size", ScanNamespace);
                node.InnerText = XmlConvert.ToString(scanEntity.Size);
                element.AppendChild(node);

            }
            catch
            {
                throw;
            }

            return element;
        }
        #endregion
    }
}
