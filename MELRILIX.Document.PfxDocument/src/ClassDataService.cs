using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using MELRILIX.Document.Services.Entity;


namespace MELRILIX.Document.PfxDocument.Classes
{
    #region ClassDataService
    /// <summary>
    /// Reads and writes the user class subclass document.
    /// </summary>
    internal sealed class ClassDataService : DataServices
    {
        #region Constants
        /// <summary>
        /// The root element and all child elements are created in this namespace so that the
        /// "pfxns" queries can match them.
        /// </summary>
        private const string ClassNamespace = @"http://profxdocument/schemas/ClassSubclass.xsd";
        #endregion

        #region Constructor

        #region ClassDataService ()
        public ClassDataService()
            : base()
        {
        }
        #endregion
        #endregion

        #region Methods

        #region OverRide Methods and Properties

        #region CreateDocument ()
        /// <summary>
        /// Creates a new, empty class subclass document.
        /// </summary>
        public override void CreateDocument()
        {
            //************************************************************
            // Document structure for the Class Subclass document
            //<?xml version="1.0" encoding="utf-8" standalone="yes"?>
            //<Classes 
            //    xmlns="http://profxdocument/schemas/ClassSubclass.xsd">
            //    <Class
            //        Code="271290"
            //        OrganizationCode ="ORG1" >
            //      <Name>General</Name>
            //      <RetentionPeriod>500</RetentionPeriod>
            //      <Subclasses>
            //        <Subclass Code="271291" Name="Access Request" RetentionPeriod="500" />
            //        <Subclass Code="271292" Name="Letters" RetentionPeriod="500" />
            //      </Subclasses>
            //    </Class ...
            //</Classes>

            //*************************************************************
            XmlDocument document = new XmlDocument();

            //create xml declaration
            XmlDeclaration xmlDeclaration = document.CreateXmlDeclaration("1.0", "utf-8", "yes");

            // create root element
            XmlElement rootElement = document.CreateElement("Classes", ClassNamespace);

            // add it to the document - Begin ...
            document.AppendChild(xmlDeclaration);
            // The declaration must be added before the root element to come first in the file.
            document.AppendChild(rootElement);

            // delete old document, if it exists
            File.Delete(PfxDocumentServices.UserClassSubClassXML);
            // Delete is a no-op if the file is missing, so this always leaves a document with an
            // empty Classes root.
            document.Save(PfxDocumentServices.UserClassSubClassXML);

        }
        #endregion

        #region GetXmlDocument ()
        /// <summary>
        /// Loads the user class subclass document.
        /// </summary>
        /// <returns>The loaded document.</returns>
        protected override XmlDocument ReadXmlDocument()
        {
            XmlDocument document = new XmlDocument();
            document.Load(PfxDocumentServices.UserClassSubClassXML);
            return document;
        }
        #endregion

        #region GetXPathDocument ()
        /// <summary>
        /// Gets the XPathDocument for user class subclass document
        /// </summary>
        /// <returns>The XPathDocument.</returns>
        protected override XPathDocument ReadXPathDocument()
        {
            return new XPathDocument(PfxDocumentServices.UserClassSubClassXML);
        }
        #endregion

        #region SaveDocument()
        /// <summary>
        /// saves the user class subclass document
        /// </summary>
        /// <param name="document">The document to save.</param>
        protected override void WriteXmlDocument(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Overwrites the class subclass file in place.
            document.Save(PfxDocumentServices.UserClassSubClassXML);
        }
        #endregion

        #endregion

        #region Classes Methods
        //***********************************************
        // Name			    : GetClasses
        // Description	    : get the classes and subclasses for a organization
        // Input		    : organizationCode
        // Out          	: ClassEntityList
        public ClassEntityList GetClasses(string organizationCode)
        {
            ClassEntityList entites = null;
            XPathDocument document = null;
            try
            {
                entites = new ClassEntityList();
                document = this.ReadXPathDocument();
                string xpath;

                // The code is placed inside single quotes, so an apostrophe in it breaks the
                // expression.
                xpath = string.Format(
                    "//pfxns:Classes/pfxns:Class[@OrganizationCode = '{0}']"
                    , organizationCode);

                XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "pfxns:Name", "pfxns", ClassNamespace);
                while (nodeIterator.MoveNext())
                {
                    ClassEntity classEntity = new ClassEntity();
                    classEntity.OrganizationCode = organizationCode;

                    XPathNavigator navigator = nodeIterator.Current.Clone();
                    // Code is read from the Class element because the node iterator is positioned
                    // on it.
                    navigator.MoveToAttribute("Code", string.Empty);
                    classEntity.ClassCode = Int32.Parse(navigator.Value);
                    navigator.MoveToParent();
                    // Children are read by position: Name, then RetentionPeriod, then Subclasses,
                    // as CreateClassElement writes them.
                    navigator.MoveToFirstChild();
                    classEntity.ClassName = navigator.Value;
                    navigator.MoveToNext();
                    // Int16 limits retention to 32767; larger values throw OverflowException,
                    // which is wrapped below.
                    classEntity.RetentionPeriod = Int16.Parse(navigator.Value) ;
                    navigator.MoveToNext();
                    // If Subclasses is empty this move fails and the subclass loop is skipped,
                    // leaving an empty list.
                    classEntity.Subclasses = new SubclassEntityList();
                    if (navigator.MoveToFirstChild())
                    do
                    {
                        navigator.MoveToFirstAttribute();
                        SubclassEntity subclassEntity = new SubclassEntity();
                        subclassEntity.ClassCode = classEntity.ClassCode;
                        do
                        {
                            switch (navigator.Name)
                            {
                                case "Code":
                                    subclassEntity.SubclassCode = Int32.Parse(navigator.Value);
                                    break;
                                case "Name":
                                    subclassEntity.SubclassName = navigator.Value;
                                    break;
                                case "RetentionPeriod":
                                    subclassEntity.RetentionPeriod = Int16.Parse( navigator.Value );
                                    break;
                            }
                        } while (navigator.MoveToNextAttribute() == true);
                        classEntity.Subclasses.Add(subclassEntity);
                        // Returns from the attribute to the Subclass element so that MoveToNext
                        // moves to the next Subclass.
                        navigator.MoveToParent();
                    } while (navigator.MoveToNext() == true);
                    navigator.MoveToParent();
                    entites.Add(classEntity);
                }
            }
            catch (Exception ex)
            {
				// All read errors are wrapped with this message; the cause is kept in the inner
				// exception.
				throw new ApplicationException("Classes fetch failed.",ex);
            }
            finally
            {
                document = null;
            }
            return entites;
        }

        #region AddClasses ()
        /// <summary>
        /// Adds the classes to the document, replacing existing ones.
        /// </summary>
        /// <param name="classes"></param>
        public void AddClasses(ClassEntityList classes)
        {
            if (classes == null)
            {
                throw new ArgumentNullException("classes");
            }
            try
            {
                string xpath;

                // The file must exist; CreateDocument writes an empty one.
                XmlDocument document = this.ReadXmlDocument();
                // Create XmlNamespaceManager, Add Namespace and prefix for the document, 
                // This for the selection of node selection using Xpath
                XmlNamespaceManager nameSpaceManager = new XmlNamespaceManager(document.NameTable);
                nameSpaceManager.AddNamespace("pfxns", ClassNamespace);

                XmlElement rootElement = (XmlElement)document.SelectSingleNode("//pfxns:Classes", nameSpaceManager);
                if (rootElement == null)
                {
                    // If there is no Classes root, nothing is written and no error is raised.
                    return;
                }
                foreach (ClassEntity classEntity in classes)
                {
                    // Create class
                    XmlElement classElement = this.CreateClassElement(document, classEntity);
                    // if class node exists; find it using xpath
                    xpath = string.Format(
                        "//pfxns:Classes/pfxns:Class[ @Code = {0} and @OrganizationCode = '{1}' ]"
                        ,classEntity.ClassCode,classEntity.OrganizationCode );
                    
                    // if it does not exist then append it to the xml document
                    XmlElement organizationNode = (XmlElement)document.SelectSingleNode(xpath, nameSpaceManager);
                    if (organizationNode == null)
                    {
                        rootElement.AppendChild(classElement);
                    }
                    else
                    {
                        // Replacing the element keeps its position and discards the stored
                        // subclasses instead of merging them.
                        organizationNode.ParentNode.ReplaceChild(classElement, organizationNode);
                    }
                }
                // The file is saved once, after all classes are applied, so a failure before this
                // line changes nothing on disk.
                this.WriteXmlDocument(document);
            }
            catch
            {
                // propagate the exception to the callee
                throw;
            }
        }
        #endregion

        #region CreateClassElement()
        /// <summary>
        /// Creates an empty class element.
        /// </summary>
        /// <param name="document"></param>
        private XmlElement CreateClassElement(XmlDocument document)
        {
            //**********************************************************
            //<Class  Code=""
            //        OrganizationCode =""
            //        xmlns="http://profxdocument/schemas/ClassSubclass.xsd">
            //        <Name />
            //        <RetentionPeriod />
            //        <Subclasses />
            //</Class>
            //***********************************************************
            XmlElement element = null;
            try
            {
                // Creating the element in the class namespace matters; without it the queries
                // using "pfxns" would not find it.
                element = document.CreateElement(@"Class", ClassNamespace);
                XmlAttribute attribute;
                XmlElement xmlElment;

                // Populate Class attributes
                attribute = document.CreateAttribute("Code");
                element.Attributes.Append(attribute);
                attribute = document.CreateAttribute("OrganizationCode");
                element.Attributes.Append(attribute);

                // Populate Class elements.
                xmlElment = document.CreateElement(@"Name", ClassNamespace);
                element.AppendChild(xmlElment);

                xmlElment = document.CreateElement(@"RetentionPeriod", ClassNamespace);
                element.AppendChild(xmlElment);

                xmlElment = document.CreateElement(@"Subclasses", ClassNamespace);
                element.AppendChild(xmlElment);
            }
            catch
            {
                // propagate the callee
                throw;
            }
            return element;
        }
        #endregion

        #region CreateClassElement()
        /// <summary>
        /// Creates a class element populated from the class entity.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="classEntity"></param>
        private XmlElement CreateClassElement(XmlDocument document, ClassEntity classEntity)
        {
            //**********************************************************
            //<Class  Code="271290"
            //        OrganizationCode ="ORG1"
            //        xmlns="http://profxdocument/schemas/ClassSubclass.xsd">
            //        <Name>General</Name>
            //        <RetentionPeriod>500</RetentionPeriod>
            //        <Subclasses>
            //          <Subclass Code="271291" Name="Access Request" RetentionPeriod="500" />
            //          <Subclass Code="271292" Name="Letters" RetentionPeriod="500" />
            //        </Subclasses>
            //</Class>
            //***********************************************************
            XmlElement element;
            try
            {
                element = document.CreateElement(@"Class", ClassNamespace);
                XmlAttribute attribute;

                // Populate Class attributes
                attribute = document.CreateAttribute("Code");
                // Written with Convert.ToString, which GetClasses reads back with Int32.Parse.
                attribute.InnerText = Convert.ToString(classEntity.ClassCode);
                element.Attributes.Append(attribute);

                attribute = document.CreateAttribute("OrganizationCode");
                attribute.InnerText = classEntity.OrganizationCode;
                element.Attributes.Append(attribute);

                // Create the child elements and add
                XmlElement classChildElement;
                
                // create the name element
                classChildElement = document.CreateElement("Name", ClassNamespace);
                
                // add the class name
                classChildElement.InnerText = classEntity.ClassName;
                
                // add it to the main class element
                element.AppendChild(classChildElement);

                // create the retention period element
                classChildElement = document.CreateElement(@"RetentionPeriod", ClassNamespace);

                // populate the inner text with data
                classChildElement.InnerText = Convert.ToString( classEntity.RetentionPeriod );

                // add it to the main element
                element.AppendChild(classChildElement);

                // creat the main subclasses element
                XmlElement subclassesElement = document.CreateElement(@"Subclasses", ClassNamespace);
                #region Create Subclasses element
                // Subclasses must not be null or the foreach throws; an empty list writes an empty
                // Subclasses element.
                foreach ( SubclassEntity subClassEntity in classEntity.Subclasses)
                {
                    classChildElement = document.CreateElement(@"Subclass", ClassNamespace);
                    // add code attribute
                    attribute = document.CreateAttribute("Code");
                    attribute.InnerText = Convert.ToString(subClassEntity.SubclassCode);
                    classChildElement.Attributes.Append(attribute);
                    // add subclass name
                    attribute = document.CreateAttribute("Name");
                    attribute.InnerText = subClassEntity.SubclassName;
                    classChildElement.Attributes.Append(attribute);
                    // add retention period
                    attribute = document.CreateAttribute("RetentionPeriod");
                    attribute.InnerText = Convert.ToString(subClassEntity.RetentionPeriod);
                    classChildElement.Attributes.Append(attribute);
                    
                    subclassesElement.AppendChild(classChildElement);
                }
                #endregion
                // Appended last, since GetClasses expects Subclasses to be the third child.
                element.AppendChild(subclassesElement);
            }
            catch
            {
                // propagate the callee
                throw;
            }
            return element;
        }
        #endregion
        #endregion
        #endregion
    }
    #endregion
}
