/*
 * Supplies an XPath context that binds the prefix DocStrExt to the string-extension namespace and
 * resolves two functions in it, compare and toupper, to the classes in XpathContext.cs. Variables
 * are never resolved, whitespace is always preserved, and an undeclared prefix raises
 * XsltException.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace MELRILIX.Document.PfxDocument.Classes
{
    class DocumentXsltContext : XsltContext
    {
        public static readonly string StringXsltExtensionNS = "http://profxdocument/xpath/extensionfunctions/string";
        private XsltArgumentList _arguments;

        /// <summary>
        /// The name table must be a NameTable instance, since it is cast before it reaches the base
        /// constructor.
        /// </summary>
        public DocumentXsltContext(XmlNameTable nameTable)
            : base((NameTable)nameTable)
        {
            AddNamespace("DocStrExt", StringXsltExtensionNS);
        }

        public DocumentXsltContext(XmlNameTable nameTable, XsltArgumentList arguments)
            : this(nameTable)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }
            _arguments = arguments;
        }

        public XsltArgumentList Arguments
        {
            get { return _arguments; }
        }

        /// <summary>
        /// A function resolves only when its prefix maps to the extension namespace and the
        /// argument types match exactly: compare needs two strings, toupper one. Anything else
        /// returns null, and an undeclared prefix makes the lookup itself throw.
        /// </summary>
        public override IXsltContextFunction ResolveFunction(string prefix, string name,
            XPathResultType[] ArgTypes)
        {
            if (LookupNamespace(prefix) == StringXsltExtensionNS)
            {
                if (name != null)
                {
                    switch (name)
                    {
                        case "compare":
                            if (ArgTypes.Length == 2 && ArgTypes[0] == XPathResultType.String &&
                                ArgTypes[1] == XPathResultType.String)
                            {
                                return new ComparerXsltFunction();
                            }
                            break;
                        case "toupper":
                            if (ArgTypes.Length == 1 && ArgTypes[0] == XPathResultType.String)
                            {
                                return new ToUpperXsltFunction();
                            }
                            break;
                    }
                }
            }
            return null;
        }

        public override IXsltContextVariable ResolveVariable(string prefix, string name)
        {
            return null;
        }

        /// <summary>
        /// Orders documents by comparing their base URIs case-sensitively under the invariant
        /// culture.
        /// </summary>
        public override int CompareDocument(string baseUri, string nextbaseUri)
        {
            return string.Compare(baseUri, nextbaseUri, false, CultureInfo.InvariantCulture);
        }

        public override bool PreserveWhitespace(XPathNavigator node)
        {
            return true;
        }

        public override bool Whitespace
        {
            get { return true; }
        }

        /// <summary>
        /// The empty prefix maps to no namespace. Other prefixes are atomized through the name
        /// table before the base lookup.
        /// </summary>
        public override string LookupNamespace(string prefix)
        {
            if (prefix == string.Empty)
                return string.Empty;

            string ns = base.LookupNamespace(NameTable.Get(prefix));
            if (ns == null)
                throw new XsltException("Undeclared namespace prefix - " + prefix, null);
            return ns;
        }
    }
}
