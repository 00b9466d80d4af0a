using System;
using System.Xml;
using System.Xml.XPath;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
	/// <summary>
	/// Base class for the XML-file stores. A subclass supplies the file input and output, and this
	/// class supplies namespace-aware XPath selection where every result is sorted.
	/// </summary>
	internal abstract class DataServices
	{
		protected DataServices()
		{
		}

		/// <summary>
		/// This abstract method allows consumers to create the XML document 
		/// </summary>
		public abstract void CreateDocument();

		/// <summary>
		/// This abstract method read the XML document and return it
		/// </summary>
		/// <returns>XPathDocument contain the XML document data</returns>
		protected abstract XPathDocument ReadXPathDocument();

		/// <summary>
		/// This abstract method read the XML document and return it
		/// </summary>
		/// <returns>XmlDocument contain the XML document data</returns>
		protected abstract XmlDocument ReadXmlDocument();

		/// <summary>
		/// This method write the XML document
		/// </summary>
		/// <param name="document">the XML document contains the data you want to store into the XML file</param>
		protected abstract void WriteXmlDocument(XmlDocument document);

		/// <summary>
		/// This method untilize the XPath query object to return the XML node we want
		/// </summary>
		/// <param name="xmlNavigator">object the contains the XML document structure</param>
		/// <param name="xPathQuery">it is the XPath query string used to seek the particular XML node</param>
		/// <param name="sortField">it is the field used to sort the data</param>
		/// <param name="namespacePrefix">XML namespace prefix</param>
		/// <param name="schemaNamespace">the namespace which can be found from the XML prefer attribute, should only be formed as URI and should not any slash at the end </param>
		/// <returns>object contains the XML data</returns>
		protected XPathNodeIterator SelectNodes(IXPathNavigable xmlNavigator, string xPathQuery,  
			string sortField, string namespacePrefix, string schemaNamespace)
		{
			// This overload and the one below wrap the IXPathNavigable in a navigator and then use
			// the XPathNavigator versions.
			return SelectNodes(xmlNavigator.CreateNavigator(), xPathQuery, sortField, namespacePrefix, schemaNamespace);
		}

		protected XPathNodeIterator SelectNodes(IXPathNavigable xmlNavigator, string xPathQuery, 
			string sortField, XmlSortOrder sortOrder, string namespacePrefix, string schemaNamespace)
		{
			return SelectNodes(xmlNavigator.CreateNavigator(), xPathQuery, sortField, sortOrder, namespacePrefix, schemaNamespace);
		}

		/// <summary>
		/// This method untilize the XPath query object to return the XML node we want
		/// </summary>
		/// <param name="xPathNavigator">object that contains the XML document structure</param>
		/// <param name="xPathQuery">it is the XPath query string used to seek the particular XML node</param>
		/// <param name="sortField">it is the field used to sort the data</param>
		/// <param name="namespacePrefix">XML namespace prefix</param>
		/// <param name="schemaNamespace">the namespace which can be found from the XML prefer attribute, should only be formed as URI and should not any slash at the end </param>
		/// <returns>object contains the XML data</returns>
		protected XPathNodeIterator SelectNodes(XPathNavigator xPathNavigator, string xPathQuery,
			string sortField, string namespacePrefix, string schemaNamespace)
		{
			// When no sort order is given, the order is ascending.
			return SelectNodes(xPathNavigator, xPathQuery, sortField, XmlSortOrder.Ascending, namespacePrefix, schemaNamespace);
		}
	
		/// <summary>
		/// This method untilize the XPath query object to return the XML node we want
		/// </summary>
        /// <param name="xPathNavigator">object that contains the XML document structure</param>
		/// <param name="xPathQuery">it is the XPath query string used to seek the particular XML node</param>
		/// <param name="sortField">it is the field used to sort the data</param>
        /// <param name="sortOrder">sort order</param>
		/// <param name="namespacePrefix">XML namespace prefix</param>
		/// <param name="schemaNamespace">the namespace which can be found from the XML prefer attribute, should only be formed as URI and should not any slash at the end </param>
		/// <returns>an object contains the XML data</returns>
		protected XPathNodeIterator SelectNodes(XPathNavigator xPathNavigator, string xPathQuery, 
			string sortField, XmlSortOrder sortOrder, string namespacePrefix, string schemaNamespace)
		{
			// Whatever goes wrong below, from a bad prefix or query to an invalid sort field,
			// reaches the caller as an ApplicationException with the text "No data found." and the
			// original error kept as the inner exception.
			XPathNodeIterator result = null;

			try 
			{
				// Use this to resolve the namespaces in the document 
				XmlNamespaceManager contextManager = 
					new DocumentXsltContext(xPathNavigator.NameTable);
				// The prefix must match the one used inside xPathQuery and sortField, otherwise a
				// prefixed name fails to resolve and the call throws instead of returning an empty
				// iterator.
				contextManager.AddNamespace(namespacePrefix, schemaNamespace);

			    // Compile the XPath expression
				XPathExpression xPathExpression   = xPathNavigator.Compile(xPathQuery);
				// The context has to be set before AddSort, because the sort key is evaluated
				// against the same namespace bindings as the query.
				xPathExpression.SetContext(contextManager);

			    // The sort key is compiled as an expression of its own, so it can be any relative
			    // XPath such as a child element name, evaluated once for each selected node.
			    XPathExpression xPathExpression2  = xPathNavigator.Compile(sortField);
				xPathExpression2.SetContext(contextManager);		

                // Sorting is by text with no case order, so numbers compare as strings; for
                // example "100" sorts before "20".
                xPathExpression.AddSort(xPathExpression2, sortOrder, XmlCaseOrder.None, 
					String.Empty, XmlDataType.Text);

				// Query
				result = xPathNavigator.Select(xPathExpression);
			} 
			catch (Exception saxpEx)
			{
				throw new ApplicationException("No data found.", saxpEx);
			}
			return result;
		}

		/// <summary>
		/// This method untilize the XPath query object to return the XML node we want
		/// </summary>
		/// <param name="xmlNavigator">object the contains the XML document structure</param>
		/// <param name="xPathQuery">it is the XPath query string used to seek the particular XML node</param>
		/// <param name="namespacePrefix">XML namespace prefix</param>
		/// <param name="schemaNamespace">the namespace which can be found from the XML prefer attribute, should only be formed as URI and should not any slash at the end </param>
		/// <returns>object contains the XML data</returns>
		protected XPathNodeIterator SelectNodes(IXPathNavigable xmlNavigator, string xPathQuery, 
			string namespacePrefix, string schemaNamespace)
		{
			return SelectNodes(xmlNavigator.CreateNavigator(), xPathQuery, namespacePrefix, schemaNamespace);
		}
	
		/// <summary>
		/// This method untilize the XPath query object to return the XML node we want
		/// </summary>
        /// <param name="xPathNavigator">object that contains the XML document structure</param>
		/// <param name="xPathQuery">it is the XPath query string used to seek the particular XML node</param>
		/// <param name="namespacePrefix">XML namespace prefix</param>
		/// <param name="schemaNamespace">the namespace which can be found from the XML prefer attribute, should only be formed as URI and should not any slash at the end </param>
		/// <returns>an object contains the XML data</returns>
		protected XPathNodeIterator SelectNodes(XPathNavigator xPathNavigator, string xPathQuery, 
			string namespacePrefix, string schemaNamespace)
		{
			// Same rules as the sorted version: any failure is wrapped as "No data found." with
			// the cause kept as the inner exception.
			XPathNodeIterator result = null;

			try 
			{
				//Use this to resolve the namespaces in the document 
				XmlNamespaceManager contextManager = 
					new DocumentXsltContext(xPathNavigator.NameTable);
				contextManager.AddNamespace(namespacePrefix, schemaNamespace);

			    // Compile the XPath expression
				XPathExpression xPathExpression = xPathNavigator.Compile(xPathQuery);
				xPathExpression.SetContext(contextManager);
				// Without an explicit sort field, nodes are ordered by their own string value,
				// ascending and compared as text.
				xPathExpression.AddSort(".", 
					XmlSortOrder.Ascending, XmlCaseOrder.None, 
					String.Empty, XmlDataType.Text);

				//query
				result = xPathNavigator.Select(xPathExpression);
			}
			catch (Exception saxpEx)
			{
				throw new ApplicationException("No data found.", saxpEx);
			}
			return result;
		}
	}
}
