using MELRILIX.Document.Services.DataObjects;
using MELRILIX.Document.PfxDocument.Classes;

namespace MELRILIX.Document.ClientLogic.Classes
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.XPath;

    /// <summary>
    /// This class defines data layer methods.
    /// </summary>
    internal abstract class DataServices
    {
        #region Abstract Class Methods

        /// <summary>
        /// Each derived class builds an empty document with its own root element and namespace,
        /// overwriting any file already there, before values are added.
        /// </summary>
        public abstract void CreateDocument();

        /// <summary>
        /// This fucntion reads XPathdocument.
        /// </summary>
        /// <returns>XPath document.</returns>
        protected abstract XPathDocument ReadXPathDocument();

        /// <summary>
        /// This function reads XML document.
        /// </summary>
        /// <returns>XML document.</returns>
        protected abstract XmlDocument ReadXmlDocument();

        /// <summary>
        /// This function writes XML document.
        /// </summary>
        /// <param name="document">Input XmlDocument object.</param>
        protected abstract void WriteXmlDocument(XmlDocument document);
        #endregion

        #region Protected Class Methods

        /// <summary>
        /// This function executes XPath query and return an Xpath node iterator.
        /// </summary>
        /// <param name="xmlNavigator">Path navigator</param>
        /// <param name="xPathQuery">XPath query</param>
        /// <param name="sortField">Sort field</param>
        /// <param name="namespacePrefix">Namespace prefix</param>
        /// <param name="schemaNamespace">Schema namespace</param>
        /// <returns>XPath node iterator</returns>
        protected XPathNodeIterator SelectNodes(IXPathNavigable xmlNavigator, string xPathQuery, string sortField, string namespacePrefix, string schemaNamespace)
        {
            // These overloads only turn the navigable source into a navigator and pass it on, so
            // they share the same namespace, sort and error rules.
            return this.SelectNodes(xmlNavigator.CreateNavigator(), xPathQuery, sortField, namespacePrefix, schemaNamespace);
        }

        /// <summary>
        /// This function executes XPath query and return an Xpath node iterator.
        /// </summary>
        /// <param name="xmlNavigator">Path navigator</param>
        /// <param name="xPathQuery">XPath query</param>
        /// <param name="sortField">Sort field</param>
        /// <param name="sortOrder">Sort order</param>
        /// <param name="namespacePrefix">Namespace prefix</param>
        /// <param name="schemaNamespace">Schema namespace</param>
        /// <returns>XPath node iterator</returns>
        protected XPathNodeIterator SelectNodes(IXPathNavigable xmlNavigator, string xPathQuery, string sortField, System.Xml.XPath.XmlSortOrder sortOrder, string namespacePrefix, string schemaNamespace)
        {
            return this.SelectNodes(xmlNavigator.CreateNavigator(), xPathQuery, sortField, sortOrder, namespacePrefix, schemaNamespace);
        }

        /// <summary>
        /// This function executes XPath query and return an Xpath node iterator.
        /// </summary>
        /// <param name="xPathNavigator">XPath navigator</param>
        /// <param name="xPathQuery">XPath query</param>
        /// <param name="sortField">Sort field</param>
        /// <param name="namespacePrefix">Namespace prefix</param>
        /// <param name="schemaNamespace">Schema namespace</param>
        /// <returns>XPath node iterator</returns>
        protected XPathNodeIterator SelectNodes(XPathNavigator xPathNavigator, string xPathQuery, string sortField, string namespacePrefix, string schemaNamespace)
        {
            // With no sort order given, results come back in ascending order.
            return this.SelectNodes(xPathNavigator, xPathQuery, sortField, XmlSortOrder.Ascending, namespacePrefix, schemaNamespace);
        }

        /// <summary>
        /// This function executes XPath query and return an Xpath node iterator.
        /// </summary>
        /// <param name="xPathNavigator">XPath navigator</param>
        /// <param name="xPathQuery">XPath query</param>
        /// <param name="sortField">Sort field</param>
        /// <param name="sortOrder">Sort order</param>
        /// <param name="namespacePrefix">Namespace prefix</param>
        /// <param name="schemaNamespace">Schema namespace</param>
        /// <returns>XPath node iterator</returns>
        protected XPathNodeIterator SelectNodes(XPathNavigator xPathNavigator, string xPathQuery, string sortField, XmlSortOrder sortOrder, string namespacePrefix, string schemaNamespace)
        {
            XPathNodeIterator xPathNodeIterator = null;

            try
            {
                // The query and the sort key are compiled against this context, so any prefix they
                // use must be the one registered here, or compiling fails.
                XmlNamespaceManager namespaceManager = new DocumentXsltContext(xPathNavigator.NameTable);
                namespaceManager.AddNamespace(namespacePrefix, schemaNamespace);

                // Any failure from a bad query, a bad sort field or an unknown prefix ends up
                // wrapped in the catch below.
                XPathExpression xPathExpression = xPathNavigator.Compile(xPathQuery);
                xPathExpression.SetContext(namespaceManager);

                XPathExpression sortXPathExpression = xPathNavigator.Compile(sortField);
                sortXPathExpression.SetContext(namespaceManager);

                // The sort compares values as text, so numbers order by their characters: "100"
                // sorts before "20".
                xPathExpression.AddSort(sortXPathExpression, sortOrder, XmlCaseOrder.None, string.Empty, XmlDataType.Text);
                xPathNodeIterator = xPathNavigator.Select(xPathExpression);
            }
            catch (Exception Ex)
            {
                // Every failure surfaces as this one message, and the real cause is kept only as
                // the inner exception.
                throw new ApplicationException("No data found.", Ex);
            }

            // This only stays null if an exception was thrown, and in that case the catch rethrows
            // first, so callers never get null back.
            return xPathNodeIterator;
        }

        /// <summary>
        /// This function executes XPath query and return an Xpath node iterator.
        /// </summary>
        /// <param name="xmlNavigator">Path navigator</param>
        /// <param name="xPathQuery">XPath query</param>
        /// <param name="namespacePrefix">Namespace prefix</param>
        /// <param name="schemaNamespace">Schema namespace</param>
        /// <returns>XPath node iterator</returns>
        protected XPathNodeIterator SelectNodes(IXPathNavigable xmlNavigator, string xPathQuery, string namespacePrefix, string schemaNamespace)
        {
            return this.SelectNodes(xmlNavigator.CreateNavigator(), xPathQuery, namespacePrefix, schemaNamespace);
        }

        /// <summary>
        /// This function executes XPath query and return an Xpath node iterator.
        /// </summary>
        /// <param name="xPathNavigator">XPath navigator</param>
        /// <param name="xPathQuery">XPath query</param>
        /// <param name="namespacePrefix">Namespace prefix</param>
        /// <param name="schemaNamespace">Schema namespace</param>
        /// <returns>XPath node iterator</returns>
        protected XPathNodeIterator SelectNodes(XPathNavigator xPathNavigator, string xPathQuery, string namespacePrefix, string schemaNamespace)
        {
            XPathNodeIterator xPathNodeIterator = null;

            try
            {
                XmlNamespaceManager namespaceManager = new DocumentXsltContext(xPathNavigator.NameTable);
                namespaceManager.AddNamespace(namespacePrefix, schemaNamespace);

                XPathExpression xPathExpression = xPathNavigator.Compile(xPathQuery);
                xPathExpression.SetContext(namespaceManager);

                // With no sort field, nodes are sorted ascending by their own string value, also
                // compared as text.
                xPathExpression.AddSort(".", XmlSortOrder.Ascending, XmlCaseOrder.None, string.Empty, XmlDataType.Text);
                xPathNodeIterator = xPathNavigator.Select(xPathExpression);
            }
            catch (Exception Ex)
            {
                throw new ApplicationException("No data found.", Ex);
            }

            return xPathNodeIterator;
        }
        #endregion
    }
}
