/*
 * Keeps tax document records in one XML file under a TaxDocuments root in the tax namespace, one
 * TaxDocument element per record, keyed by a DocumentGuid attribute. Every operation loads the
 * whole file, finds records by XPath with the prefix pfxns bound to that namespace, and saves the
 * whole file back after any change. Reads map the child elements Name, Status, Message, Created,
 * LastModified, Size and Retry onto TaxEntity. CreateTaxElement writes the same layout, so readers
 * and writer must change together.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
    sealed class TaxDataServices : DataServices
    {
        /// <summary>
        /// Namespace of the root and of every record element and child; the DocumentGuid attribute
        /// has no namespace.
        /// </summary>
        private const string TaxNamespace = "http://profxdocument/schemas/TaxDocuments.xsd";

        public TaxDataServices()
            : base()
        {
        }

        #region overriden methods
        /// <summary>
        /// Replaces the file with a declaration and an empty root, so any existing records are
        /// lost. File.Delete does nothing when the file is absent.
        /// </summary>
        public override void CreateDocument()
        {
            XmlDocument document = new XmlDocument();
            XmlDeclaration xmlDeclaration = document.CreateXmlDeclaration("1.0", "utf-8", "yes");
            XmlElement rootNode = document.CreateElement("TaxDocuments", TaxNamespace);

            document.AppendChild(xmlDeclaration);
            document.AppendChild(rootNode);
            File.Delete(PfxDocumentServices.UserTaxDocumentsXML);
            document.Save(PfxDocumentServices.UserTaxDocumentsXML);
        }

        /// <summary>
        /// Loads the full file on each call; no copy is kept between operations.
        /// </summary>
        protected override XmlDocument ReadXmlDocument()
        {
            XmlDocument document = new XmlDocument();
            document.Load(PfxDocumentServices.UserTaxDocumentsXML);
            return document;
        }

        /// <summary>
        /// Returns a read-only XPath view of the same file.
        /// </summary>
        protected override XPathDocument ReadXPathDocument()
        {
            return new XPathDocument(PfxDocumentServices.UserTaxDocumentsXML);
        }

        /// <summary>
        /// Overwrites the file with the whole document and rejects a null document.
        /// </summary>
        protected override void WriteXmlDocument(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            document.Save(PfxDocumentServices.UserTaxDocumentsXML);
        }
        #endregion

        #region Tax Specific Methods
        /// <summary>
        /// Matches the DocumentGuid attribute text against the GUID in XmlConvert form, the same
        /// form CreateTaxElement writes. A GUID stored in any other textual form would not match.
        /// </summary>
        public bool IsTaxDocumentExists(Guid documentGuid)
        {
            try
            {
                TaxEntity taxEntity = new TaxEntity();

                XmlDocument document = this.ReadXmlDocument();

                string xpath = string.Format("//pfxns:TaxDocuments/pfxns:TaxDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(documentGuid));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", TaxNamespace);
                XmlElement oTaxDocument = (XmlElement)document.SelectSingleNode(xpath, nsmgr);

                if (oTaxDocument == null)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first record whose Name matches without regard to a-z case, or null when
        /// none matches. A null name throws inside ToXPathLiteral.
        /// </summary>
        public TaxEntity GetTaxDocument(string name)
        {
            try
            {
                TaxEntity taxEntity = new TaxEntity();

                XmlDocument document = this.ReadXmlDocument();

                string xpath = "";
                // Both the stored name and the argument are upper-cased only for a to z.
                // For example, "tax 2020" matches "TAX 2020". The literal is quoted by
                // ToXPathLiteral, so quotes in the name cannot break the expression.
                xpath = string.Format("//pfxns:TaxDocuments/pfxns:TaxDocument[ " +
                        "translate(pfxns:Name,'abcdefghijklmnopqrstuvwxyz','ABCDEFGHIJKLMNOPQRSTUVWXYZ')=translate({0},'abcdefghijklmnopqrstuvwxyz','ABCDEFGHIJKLMNOPQRSTUVWXYZ')]", ToXPathLiteral(name));

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", TaxNamespace);
                XmlElement oTaxDocument = (XmlElement)document.SelectSingleNode(xpath, nsmgr);

                if (oTaxDocument == null)
                {
                    return null;
                }

                // The XmlElement indexer finds children by qualified name, so a missing child
                // throws NullReferenceException and a malformed value throws while parsing. Dates
                // come back as local time, and Status is stored as the enum's integer.
                taxEntity.DocumentGuid = new Guid(oTaxDocument.Attributes["DocumentGuid"].InnerText);
                taxEntity.Name = oTaxDocument["Name"].InnerText;
                taxEntity.Status = (RoutingStatus)Convert.ToInt32(oTaxDocument["Status"].InnerText);
                taxEntity.Message = oTaxDocument["Message"].InnerText;
                taxEntity.Created = XmlConvert.ToDateTime(oTaxDocument["Created"].InnerText, XmlDateTimeSerializationMode.Local);
                taxEntity.LastModified = XmlConvert.ToDateTime(oTaxDocument["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                taxEntity.Size = XmlConvert.ToInt32(oTaxDocument["Size"].InnerText);
                taxEntity.Retry = XmlConvert.ToBoolean(oTaxDocument["Retry"].InnerText);
                return taxEntity;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same mapping, keyed by GUID; DocumentGuid is taken from the argument rather
        /// than reread. Returns null when no record matches, and the first record when several
        /// share the GUID.
        /// </summary>
        public TaxEntity GetTaxDocument(Guid documentGuid)
        {
            try
            {
                TaxEntity taxEntity = new TaxEntity();

                XmlDocument document = this.ReadXmlDocument();

                string xpath = "";
                xpath = string.Format("//pfxns:TaxDocuments/pfxns:TaxDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(documentGuid));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", TaxNamespace);
                XmlElement oTaxDocument = (XmlElement)document.SelectSingleNode(xpath, nsmgr);

                if (oTaxDocument == null)
                {
                    return null;
                }

                taxEntity.DocumentGuid = documentGuid;
                taxEntity.Name = oTaxDocument["Name"].InnerText;
                taxEntity.Status = (RoutingStatus)Convert.ToInt32(oTaxDocument["Status"].InnerText);
                taxEntity.Message = oTaxDocument["Message"].InnerText;
                taxEntity.Created = XmlConvert.ToDateTime(oTaxDocument["Created"].InnerText, XmlDateTimeSerializationMode.Local);
                taxEntity.LastModified = XmlConvert.ToDateTime(oTaxDocument["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                taxEntity.Size = XmlConvert.ToInt32(oTaxDocument["Size"].InnerText);
                taxEntity.Retry = XmlConvert.ToBoolean(oTaxDocument["Retry"].InnerText);

                return taxEntity;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one TaxEntity per record in document order, or an empty list when the root holds
        /// none. A single malformed record makes the whole call throw.
        /// </summary>
        public TaxEntityList GetTaxDocuments()
        {
            TaxEntityList taxEntityList = null;

            try
            {
                taxEntityList = new TaxEntityList();

                // Get the node list with all of the documents.
                string xpath = "";
                TaxEntity taxEntity = null;

                XmlDocument document = this.ReadXmlDocument();
                xpath = "//pfxns:TaxDocuments/pfxns:TaxDocument";
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", TaxNamespace);

                XmlNodeList nodeList = document.SelectNodes(xpath, nsmgr);
                foreach (XmlNode node in nodeList)
                {
                    taxEntity = new TaxEntity();
                    taxEntity.DocumentGuid = new Guid(node.Attributes["DocumentGuid"].InnerText);
                    taxEntity.Name = node["Name"].InnerText;
                    taxEntity.Status = (RoutingStatus)Convert.ToInt32(node["Status"].InnerText);
                    taxEntity.Message = node["Message"].InnerText;
                    taxEntity.Created = XmlConvert.ToDateTime(node["Created"].InnerText, XmlDateTimeSerializationMode.Local);
                    taxEntity.LastModified = XmlConvert.ToDateTime(node["LastModified"].InnerText, XmlDateTimeSerializationMode.Local);
                    taxEntity.Size = XmlConvert.ToInt32(node["Size"].InnerText);
                    taxEntity.Retry = XmlConvert.ToBoolean(node["Retry"].InnerText);

                    taxEntityList.Add(taxEntity);
                }
            }
            catch
            {
                throw;
            }
            return taxEntityList;
        }

        /// <summary>
        /// Appends without checking for an existing record with the same GUID.
        /// </summary>
        public void AddTaxDocument(TaxEntity taxDocument)
        {
            AddTaxDocument(taxDocument, false);
        }

        /// <summary>
        /// With overwrite, the first record with the same GUID is replaced in place, keeping its
        /// position, or the new record is appended when none exists. Without overwrite, a duplicate
        /// GUID is appended, and later GUID lookups still return the earlier record. If the root
        /// isn't TaxDocuments in the tax namespace, the call ends and nothing is written.
        /// </summary>
        public void AddTaxDocument(TaxEntity taxDocument, bool overwrite)
        {
            if (taxDocument == null)
            {
                throw new ArgumentNullException("taxDocuments");
            }

            string xpath;
            XmlElement xmlTaxDocument;
            XmlDocument document = this.ReadXmlDocument();

            // Without a root element, the file is rebuilt empty and reloaded before the record is
            // added.
            if (document.DocumentElement == null)
            {
                this.CreateDocument();
                document = this.ReadXmlDocument();
            }

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("pfxns", TaxNamespace);
            xmlTaxDocument = (XmlElement)document.SelectSingleNode("//pfxns:TaxDocuments", nsmgr);
            if (xmlTaxDocument == null)
            {
                return;
            }

            // Built before the overwrite decision because every branch inserts this same element.
            XmlElement node = this.CreateTaxElement(document, taxDocument);

            if (overwrite)
            {
                xpath = string.Format("//pfxns:TaxDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(taxDocument.DocumentGuid));
                XmlElement xmlOldTaxDocument = (XmlElement)xmlTaxDocument.SelectSingleNode(xpath, nsmgr);
                if (xmlOldTaxDocument == null)
                {
                    xmlTaxDocument.AppendChild(node);
                }
                else
                {
                    xmlTaxDocument.ReplaceChild(node, xmlOldTaxDocument);
                }
            }
            else
            {
                xmlTaxDocument.AppendChild(node);
            }
            this.WriteXmlDocument(document);
        }

        /// <summary>
        /// Rewrites every child value of the first record with the entity's GUID; the GUID itself
        /// never changes. An unknown GUID throws ApplicationException. The file is saved only after
        /// all fields are set.
        /// </summary>
        public void UpdateTaxDocument(TaxEntity taxDocument)
        {
            try
            {
                string xpath;

                XmlDocument document = this.ReadXmlDocument();

                xpath = string.Format("//pfxns:TaxDocuments/pfxns:TaxDocument[ @DocumentGuid='{0}']", XmlConvert.ToString(taxDocument.DocumentGuid));
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("pfxns", TaxNamespace);
                XmlElement oTaxDocument = (XmlElement)document.SelectSingleNode(xpath, nsmgr);

                if (oTaxDocument == null)
                {
                    throw new ApplicationException("Tax Document not found. Update Failed");
                }

                oTaxDocument["Name"].InnerText = taxDocument.Name;
                oTaxDocument["Status"].InnerText = XmlConvert.ToString((int)taxDocument.Status);
                oTaxDocument["Message"].InnerText = taxDocument.Message;
                oTaxDocument["Created"].InnerText = XmlConvert.ToString(taxDocument.Created, XmlDateTimeSerializationMode.Local);
                oTaxDocument["LastModified"].InnerText = XmlConvert.ToString(taxDocument.LastModified, XmlDateTimeSerializationMode.Local);
                oTaxDocument["Size"].InnerText = XmlConvert.ToString(taxDocument.Size);
                oTaxDocument["Retry"].InnerText = XmlConvert.ToString(taxDocument.Retry);

                this.WriteXmlDocument(document);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes only the first record with the GUID. An unknown GUID returns without rewriting
        /// the file.
        /// </summary>
        public void DeleteTaxDocument(Guid documentGuid)
        {
            string xpath;

            xpath = string.Format("//pfxns:TaxDocuments/pfxns:TaxDocument[ @DocumentGuid = '{0}' ]", XmlConvert.ToString(documentGuid));

            XmlDocument document = this.ReadXmlDocument();

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("pfxns", TaxNamespace);
            XmlElement oTaxDocument = (XmlElement)document.SelectSingleNode(xpath, nsmgr);

            if (oTaxDocument == null)
            {
                return;
            }

            oTaxDocument.ParentNode.RemoveChild(oTaxDocument);

            this.WriteXmlDocument(document);
        }

        /// <summary>
        /// Appends each entity in list order and saves once at the end, with no duplicate check. An
        /// empty list still rewrites the file unchanged.
        /// </summary>
        public void AddTaxDocuments(TaxEntityList taxDocuments)
        {
            if (taxDocuments == null)
            {
                throw new ArgumentNullException("taxDocuments");
            }

            XmlElement node, xmlTaxDocument;
            XmlDocument document = this.ReadXmlDocument();

            if (document.DocumentElement == null)
            {
                this.CreateDocument();
                document = this.ReadXmlDocument();
            }

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("pfxns", TaxNamespace);
            xmlTaxDocument = (XmlElement)document.SelectSingleNode("//pfxns:TaxDocuments", nsmgr);
            if (xmlTaxDocument == null)
            {
                return;
            }

            foreach (TaxEntity taxDocument in taxDocuments)
            {
                node = CreateTaxElement(document, taxDocument);
                xmlTaxDocument.AppendChild(node);
            }

            this.WriteXmlDocument(document);
        }
        #endregion

        #region private methods
        /// <summary>
        /// XPath 1.0 literals have no escape character. Text without double quotes is wrapped in
        /// them, and text holding only double quotes is wrapped in single quotes. Text with both
        /// kinds is split into concat pieces: He said "it's" becomes concat("He said ", '"',
        /// "it's", '"', "").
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
            return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
        }

        private XmlElement CreateTaxElement(XmlDocument document)
        {
            XmlElement node = null;
            node = document.CreateElement("TaxDocument", TaxNamespace);
            node.Attributes.Append(document.CreateAttribute("DocumentGuid"));
            XmlElement subNode = document.CreateElement("Name", TaxNamespace);
            node.AppendChild(subNode);
            subNode = document.CreateElement("Status", TaxNamespace);
            node.AppendChild(subNode);
            subNode = document.CreateElement("Message", TaxNamespace);
            node.AppendChild(subNode);
            subNode = document.CreateElement("Created", TaxNamespace);
            node.AppendChild(subNode);
            subNode = document.CreateElement("LastModified", TaxNamespace);
            node.AppendChild(subNode);
            subNode = document.CreateElement("Size", TaxNamespace);
            node.AppendChild(subNode);
            subNode = document.CreateElement("Retry", TaxNamespace);
            node.AppendChild(subNode);

            return node;
        }

        /// <summary>
        /// Builds one detached record element in the owner document; the caller inserts it. Values
        /// go through XmlConvert, with dates in local mode, so the Get methods can parse them back.
        /// </summary>
        private XmlElement CreateTaxElement(XmlDocument document, TaxEntity taxEntity)
        {
            XmlElement node;

            try
            {
                node = document.CreateElement("TaxDocument", TaxNamespace);

                XmlElement subNode;
                XmlAttribute attribute;
                attribute = document.CreateAttribute("DocumentGuid");
                attribute.InnerText = XmlConvert.ToString(taxEntity.DocumentGuid);
                node.Attributes.Append(attribute);
                subNode = document.CreateElement("Name", TaxNamespace);
                subNode.InnerText = taxEntity.Name;
                node.AppendChild(subNode);
                subNode = document.CreateElement("Status", TaxNamespace);
                subNode.InnerText = XmlConvert.ToString((int)taxEntity.Status);
                node.AppendChild(subNode);
                subNode = document.CreateElement("Message", TaxNamespace);
                subNode.InnerText = taxEntity.Message;
                node.AppendChild(subNode);
                subNode = document.CreateElement("Created", TaxNamespace);
                subNode.InnerText = XmlConvert.ToString(taxEntity.Created, XmlDateTimeSerializationMode.Local);
                node.AppendChild(subNode);
                subNode = document.CreateElement("LastModified", TaxNamespace);
                subNode.InnerText = XmlConvert.ToString(taxEntity.LastModified, XmlDateTimeSerializationMode.Local);
                node.AppendChild(subNode);
                subNode = document.CreateElement("Size", TaxNamespace);
                subNode.InnerText = XmlConvert.ToString(taxEntity.Size);
                node.AppendChild(subNode);
                subNode = document.CreateElement("Retry", TaxNamespace);
                subNode.InnerText = XmlConvert.ToString(taxEntity.Retry);
                node.AppendChild(subNode);
            }
            catch
            {
                throw;
            }
            return node;
        }
        #endregion
    }
}
