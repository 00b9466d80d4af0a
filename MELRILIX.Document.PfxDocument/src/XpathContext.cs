/*
 * Implements the two string functions that DocumentXsltContext resolves under its extension
 * prefix, each with a fixed argument count and fixed argument types.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace MELRILIX.Document.PfxDocument.Classes
{
    class ComparerXsltFunction : IXsltContextFunction
    {
        private XPathResultType[] _argTypes;

        public ComparerXsltFunction()
        {
            _argTypes = new XPathResultType[] { XPathResultType.String, XPathResultType.String };
        }

        public XPathResultType[] ArgTypes
        {
            get { return _argTypes; }
        }

        public XPathResultType ReturnType
        {
            get { return XPathResultType.Boolean; }
        }

        public int Minargs
        {
            get { return 2; }
        }

        public int Maxargs
        {
            get { return 2; }
        }

        /// <summary>
        /// Returns true when the two strings are equal ignoring case under the current culture; for
        /// example "abc" and "ABC" give true. The casts hold because ResolveFunction returns this
        /// class only for two string arguments.
        /// </summary>
        public object Invoke(XsltContext xsltContext, object[] args, XPathNavigator docContext)
        {
            return string.Compare((string)args[0], (string)args[1], true) == 0;
        }
    }

    class ToUpperXsltFunction : IXsltContextFunction
    {
        private XPathResultType[] _argTypes;

        public ToUpperXsltFunction()
        {
            _argTypes = new XPathResultType[] { XPathResultType.String};
        }

        public XPathResultType[] ArgTypes
        {
            get { return _argTypes; }
        }

        public XPathResultType ReturnType
        {
            get { return XPathResultType.String; }
        }

        public int Minargs
        {
            get { return 1; }
        }

        public int Maxargs
        {
            get { return 1; }
        }

        /// <summary>
        /// Upper-cases the single string argument using the current culture's rules.
        /// </summary>
        public object Invoke(XsltContext xsltContext, object[] args, XPathNavigator docContext)
        {
            return ((string)args[0]).ToUpper();
        }
    }
}
