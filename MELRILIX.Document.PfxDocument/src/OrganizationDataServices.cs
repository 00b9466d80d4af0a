/*
 * Reads the per-user organization XML file, an Accounts/Account/Office/Organization hierarchy, and
 * turns matching nodes into account, office, organization and metadata entities. Every query
 * method loads a fresh copy of the file, builds an XPath string with the prefix pfxns bound to
 * OrganizationNamespace, and reads the matched nodes through a cloned navigator or through DOM
 * parent links. In the offline connection state, office and organization lists are narrowed by
 * predicate text from DriveDataServices, and some organization values come from it instead of the
 * file. PopoulateOrganization is the one shared mapper behind GetOrganizations, GetOrganization
 * and GetDefaultOrganization. No data is cached between calls, and CreateDocument writes nothing,
 * so the file must already exist before any query runs.
 */
using System;
using System.Xml;
using System.Xml.XPath;

using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
    #region OrganizationDataServices
    /// <summary>
    /// Reads the user organization document.
    /// </summary>
    internal sealed class OrganizationDataServices : DataServices
    {
        #region Constants
        /// <summary>
        /// Namespace of every element in the organization document; each query binds it to the
        /// pfxns prefix, since unprefixed names in XPath would not match namespaced elements. It is
        /// internal, so other classes in the assembly can use the same value.
        /// </summary>
        internal const string OrganizationNamespace = @"http://profxdocument/schemas/Organizations.xsd";
        #endregion

        #region Constructor

        #region OrganizationDataServices ()
        public OrganizationDataServices()
            : base()
        {
        }
        #endregion
        #endregion

        #region Methods

        #region OverRide Methods and Properties

        #region CreateDocument ()
        /// <summary>
        /// Has an empty body, so calling it neither creates nor resets the organization file;
        /// queries on a file that does not exist fail in the load step.
        /// </summary>
        public override void CreateDocument()
        {
        }
        #endregion

        #region GetXmlDocument ()
        /// <summary>
        /// Loads the user organization document.
        /// </summary>
        /// <returns>The loaded document.</returns>
        protected override XmlDocument ReadXmlDocument()
        {
            // Loads the whole file as an editable DOM; GetMetadata and GetDocumentUrl use it
            // because they need SelectSingleNode and ParentNode navigation.
            XmlDocument document =  new XmlDocument();
            document.Load(PfxDocumentServices.UserOrganizationXML);
            return document;
        }
        #endregion

        #region GetXPathDocument ()
        /// <summary>
        /// Gets the XPathDocument for user organization document
        /// </summary>
        /// <returns>The XPathDocument.</returns>
        protected override  XPathDocument ReadXPathDocument()
        {
            // Read-only, navigator-based form of the same file, used by the iterator queries.
            return new XPathDocument(PfxDocumentServices.UserOrganizationXML);
        }
        #endregion

        #region SaveDocument()
        /// <summary>
        /// saves the user organization document
        /// </summary>
        /// <param name="document">The document to save.</param>
        protected override void WriteXmlDocument(XmlDocument document)
        {
            // The null check throws before anything is written, so the file on disk is left as it
            // was.
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Saves over the same path that both read methods load from.
            document.Save(PfxDocumentServices.UserOrganizationXML);
        }
        #endregion

        #endregion

        #region Account Methods
        //***********************************************
        // Name			    : GetAccounts
        // Description	    : Gets the accounts listed in the organization document
        // Out          	: AccountEntityList
        public AccountEntityList GetAccounts()
        {
            AccountEntityList entites = null;
            try
            {
                entites = new AccountEntityList();
                int bitCounter;
                string xpath;

                // Create XPathDocument
                XPathDocument document = this.ReadXPathDocument();

                // Matches every Account under any Accounts element; there is no filter, so all
                // accounts in the file are returned.
                xpath = @"//pfxns:Accounts/pfxns:Account";

                XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "@Name", "pfxns", OrganizationNamespace);

                while (nodeIterator.MoveNext())
                {
                    AccountEntity entity = new AccountEntity();

                    // Cloned so that moving over attributes does not shift the iterator's own
                    // position, which MoveNext continues from.
                    XPathNavigator navigator = nodeIterator.Current.Clone();
                    navigator.MoveToFirstAttribute();
                    // Counts how many of the two wanted attributes have been read, so the scan can
                    // stop once both are found; any attribute that is absent leaves its entity
                    // property at its default value.
                    bitCounter = 0;
                    do
                    {
                        switch (navigator.Name)
                        {
                            case "AccountId":
                                // Int32.Parse throws on a non-numeric id; the catch below rethrows
                                // it with its original stack.
                                entity.AccountId = Int32.Parse(navigator.Value);
                                ++bitCounter;
                                break;
                            case "Name":
                                entity.FirmName = navigator.Value;
                                ++bitCounter;
                                break;
                        }
                    } while (navigator.MoveToNextAttribute() == true && bitCounter != 2);
                    entites.Add(entity);
                }
            }
            catch
            {
                // propagate the exception to the parent
                throw;
            }
            return entites;
        }
        #endregion
        #region Office Methods

        //***********************************************
        // Name			    : GetOffices
        // Description	    : Returns OfficeEntityList Object which contains a list 
        //                    of Office Object
        // Input		    : 1. accountId
        //                    2. ConnectionStates
        // Out          	: OfficeEntityList
        public OfficeEntityList GetOffices(int accountId, ConnectionStates connectionState)
        {
            OfficeEntityList offices = null;
            try
            {
                string xpath;

                // Create XPathDocument
                XPathDocument document = this.ReadXPathDocument();

                // Created before the branch, so the offline path with no office ids returns an
                // empty list rather than null.
                offices = new OfficeEntityList();
                if (connectionState == ConnectionStates.Online)
                {
                    // Online: all Office children of the account whose AccountId equals the
                    // number. Example: accountId 7 gives "//pfxns:Accounts/pfxns:Account[
                    // @AccountId = 7]/pfxns:Office".
                    xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account[ @AccountId = {0}]/pfxns:Office",
                        accountId);
                }
                else
                {
                    DriveDataServices driveServices = new DriveDataServices();
                    // The returned text is placed as-is inside the Office[...] brackets, so it
                    // must be a complete XPath predicate expression; an empty string means no
                    // offices qualify, and the method returns before any query runs.
                    string officeIds = driveServices.GetDistinctOfficeIds();
                    if (officeIds == string.Empty)
                        return offices;

                    xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account[ @AccountId = {0}]/pfxns:Office[{1}]",
                        accountId, officeIds);
                }
                XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "@Name", "pfxns", OrganizationNamespace);
                while (nodeIterator.MoveNext())
                {
                    OfficeEntity entity = new OfficeEntity();
                    entity.AccountId = accountId;
                    XPathNavigator navigator = nodeIterator.Current.Clone();
                    // Every attribute is visited, with no early exit; only OfficeId, Name and
                    // DocumentUrl are read and the rest are ignored.
                    navigator.MoveToFirstAttribute();
                    do
                    {
                        switch (navigator.Name)
                        {
                            case "OfficeId":
                                entity.OfficeId = Int32.Parse(navigator.Value);
                                break;
                            case "Name":
                                entity.OfficeName = navigator.Value;
                                break;
                            case "DocumentUrl":
                                entity.DocumentUrl = navigator.Value;
                                break;
                        }
                    } while (navigator.MoveToNextAttribute() == true);
                    offices.Add(entity);
                }
            }
            catch
            {
                // propagate the exception to the parent
                throw;
            }
            return offices;
        }
        #endregion

        #region Organization Methods

        #region GetOrganization
        /// <summary>
        /// Gets all organizations falling under an office 
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="connectionState"></param>
        /// <returns>The organizations of the office.</returns>
        public OrganizationEntityList GetOrganizations(int officeId, ConnectionStates connectionState)
        {
            OrganizationEntityList organizations = null;
            try
            {
                string xpath;
                // Created once and handed to PopoulateOrganization for every matched node; it is
                // only consulted when the state is not Online.
                DriveDataServices driveServices = new DriveDataServices();

                // Create XPathDocument
                XPathDocument document = this.ReadXPathDocument();

                organizations = new OrganizationEntityList();
                if (connectionState == ConnectionStates.Online)
                {
                    // Selects organizations under the office with this id in any account, since
                    // the Account step has no predicate.
                    xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId = {0} ]/pfxns:Organization",
                        officeId);
                }
                else
                {
                    // Offline: the returned text is placed inside the Organization[...] brackets
                    // as a predicate; empty text returns the empty list without a query.
                    string organizationCodes = driveServices.GetDistinctOrganizationCodes(officeId);
                    if (organizationCodes == string.Empty)
                        return organizations;

                    xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId = {0} ]/pfxns:Organization[{1}]",
                        officeId, organizationCodes);
                }


                XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "@Name", "pfxns", OrganizationNamespace);
                while (nodeIterator.MoveNext())
                {
                    // The iterator itself is passed, and the mapper reads from its Current node,
                    // so this must run after MoveNext and before the next MoveNext.
                    organizations.Add(this.PopoulateOrganization(nodeIterator, officeId, driveServices, connectionState));
                }

            }
            catch
            {
                // propagate the exception to the parent
                throw;
            }
            return organizations;
        }
        #endregion

        #region GetOrganization
        /// <summary>
        /// Gets Organization based on organization code
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="organizationCode"></param>
        /// <param name="connectionState"></param>
        /// <returns>The organization, or null if it is not found.</returns>
        public OrganizationEntity GetOrganization( int officeId, string organizationCode, ConnectionStates connectionState )
        {
            // Stays null when no organization matches, which is the method's not-found result;
            // there is no try block here, so load and parse errors reach the caller directly.
            OrganizationEntity organization = null;
            string xpath;
            DriveDataServices driveServices = new DriveDataServices();

            // Create XPathDocument
            XPathDocument document = this.ReadXPathDocument();

            // The organization code is compared as a quoted string, while the office id is
            // compared as a number.
            xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId = {0} ]/pfxns:Organization[ @Code = '{1}']",
                        officeId, organizationCode);
                        
            XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "@Name", "pfxns", OrganizationNamespace);
            // Only the first match is mapped, even if the XPath selects more than one node.
            if (nodeIterator != null&& nodeIterator.MoveNext() == true)
            {
                organization = this.PopoulateOrganization(nodeIterator, officeId, driveServices, connectionState);

            }
            return organization;
        }
        #endregion

        #region private PopoulateOrganization ()
        /// <param name="nodeIterator"></param>
        /// <param name="officeId"></param>
        /// <param name="driveServices"></param>
        /// <param name="connectionState"></param>
        private OrganizationEntity PopoulateOrganization(XPathNodeIterator nodeIterator
            , int officeId, DriveDataServices driveServices, ConnectionStates connectionState)
        {
            // Reads the Organization element at the iterator's current position and relies on the
            // child order: client count first, templates second, then Config elements.
            OrganizationEntity organization = new OrganizationEntity();

            XPathNavigator navigator = nodeIterator.Current.Clone();
            navigator.MoveToFirstAttribute();
            // Same early-stop scan as in GetAccounts: it stops once both Code and Name are read.
            int bitCounter = 0;
            do
            {
                switch (navigator.Name)
                {
                    case "Code":
                        organization.OrganizationCode = navigator.Value;
                        ++bitCounter;
                        break;
                    case "Name":
                        organization.OrganizationName = navigator.Value;
                        ++bitCounter;
                        break;
                }
            } while (navigator.MoveToNextAttribute() == true && bitCounter != 2);

            // Returns from the attribute to the Organization element, so that MoveToFirstChild
            // lands on its first child, the client count.
            navigator.MoveToParent();
            navigator.MoveToFirstChild();
            if (connectionState == ConnectionStates.Online)
            {
                organization.TotalClients = Int32.Parse(navigator.Value);
                navigator.MoveToNext();
                organization.OrganizationTemplates = navigator.Value;
            }
            else
            {
                // Offline: the count and the templates come from drive data for this office and
                // organization, not from the file.
                organization.TotalClients = driveServices.GetTotalClients(officeId
                    , organization.OrganizationCode);

                // Still steps over the templates child, so the Config loop below starts from the
                // same position as in the online branch.
                navigator.MoveToNext();
                organization.OrganizationTemplates = driveServices.GetOrganizationTemplates(officeId
                    , organization.OrganizationCode);
            }

            // Consumes consecutive Config siblings and stops at the first sibling with another
            // name or at the end; a Config placed after some other sibling is never read.
            while (navigator.MoveToNext() == true && navigator.Name == "Config")
            {
                // The key is the Name attribute and the value is whichever attribute follows it,
                // so the value attribute must come directly after Name in the element.
                navigator.MoveToAttribute("Name", string.Empty);
                string attributeValue = navigator.Value;
                navigator.MoveToNextAttribute();

                switch (attributeValue)
                {
                    case "SYSCHECKOUTRETDAYS":
                        // The "0" prefix makes an empty value parse as zero: "" becomes "0" and
                        // gives 0, while "30" becomes "030" and gives 30.
                        organization.CheckoutRetentionDays = XmlConvert.ToInt32("0" + navigator.Value);
                        break;
                    case "SYSSHOWCASEWARE":
                        // True only for exactly "Y"; any other text, including "y" or an empty
                        // value, gives false.
                        organization.ShowCaseware = (navigator.Value == "Y");
                        break;
                    case "SYSCURRENTTAXYEAR":
                        organization.CurrentYear = XmlConvert.ToInt32("0" + navigator.Value);
                        break;
                    case "SYSMAPCLIENTWITHYEAR":
                        organization.MapClientFolderWithYear = (navigator.Value == "Y");
                        break;
                    case "SYSMAPPINGYEAR":
                        organization.MappingYear = XmlConvert.ToInt32("0" + navigator.Value);
                        break;
                    case "SYSMAPPINGCLIENTDIR":
                        organization.MappingFolderName = navigator.Value;
                        break;
                    case "SYSNEWDIRONADD":
                        organization.AddNewFolderOnAddDocument = (navigator.Value == "Y");
                        break;
                    case "SYSPERMFOLDERNAME":
                        organization.PermanentFolderName = navigator.Value;
                        break;
                    case "PERMISSION_EDITEXPIRATION":
                        organization.EditExpiration = (navigator.Value == "Y");
                        break;
                    case "SYSDEFCLASS":
                        // No "0" prefix for the default codes, so an empty value throws a
                        // FormatException rather than giving 0.
                        organization.ClassCode = XmlConvert.ToInt32(navigator.Value);
                        break;
                    case "SYSDEFSUBCLASS":
                        organization.SubClassCode = XmlConvert.ToInt32(navigator.Value);
                        break;
                    case "SYSDEFCABINET":
                        organization.CabinetCode = XmlConvert.ToInt32(navigator.Value);
                        break;
                    case "SYSDEFFOLDERS":
                        organization.FolderCode = XmlConvert.ToInt32(navigator.Value);
                        break;
                }
                // Moves from the value attribute back to the Config element, so the next
                // MoveToNext steps to its sibling rather than to another attribute.
                navigator.MoveToParent();
            }

            // Go to account node
            navigator.MoveToParent();
            // The navigator ends the loop on a child of Organization; the call above reaches
            // Organization, and this call and the next reach Office and then Account.
            navigator.MoveToParent();
            navigator.MoveToParent();
            // An empty namespace is passed because the AccountId attribute is unprefixed and so
            // belongs to no namespace.
            navigator.MoveToAttribute("AccountId", string.Empty);
            organization.AccountId = Int32.Parse(navigator.Value);
            return organization;
        }
        #endregion

        #endregion

        #region Metadata Methods
        //***********************************************
        // Name			    : GetMetadata
        // Description	    : Gets the office, account and firm information
        //                    of an organization
        // Input		    : officeId, organizationCode
        // Out          	: MetadataEntity
        public MetadataEntity GetMetadata( int officeId , string organizationCode )
        {
            // Fills in the two keys, then has the overload below complete the same object in place
            // and returns it.
            MetadataEntity metadata = new MetadataEntity();
            metadata.OfficeId = officeId;
            metadata.OrganizationCode = organizationCode;
            GetMetadata(metadata);
            return metadata;
        }
        /// <summary>
        /// Overwrites the entity's fields using OfficeId and OrganizationCode as lookup keys; the
        /// caller must set both first.
        /// </summary>
        public void GetMetadata( MetadataEntity metadata)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }
            try
            {
                string xpath;
                XmlDocument document = this.ReadXmlDocument();
                                
                // Create XmlNamespaceManager, Add Namespace and prefix for the document, 
                // This for the selection of node selection using Xpath
                XmlNamespaceManager nameSpaceManager = new XmlNamespaceManager(document.NameTable);
                nameSpaceManager.AddNamespace("pfxns", OrganizationNamespace);

                // Get the organization node.

                xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId = {0} ]/pfxns:Organization[ @Code = '{1}' ]", 
                        metadata.OfficeId , 
                        metadata.OrganizationCode);

                // Takes the first matching Organization element in document order.
                XmlElement organizationNode = (XmlElement)document.SelectSingleNode(xpath, nameSpaceManager);

                if (organizationNode == null)
                {
                    // A missing organization is reported by throwing, unlike GetOrganization,
                    // which returns null.
                    throw new ApplicationException("Company information fetch failed.");
                }
                // populate the metadata.
                metadata.OrganizationCode = organizationNode.Attributes["Code"].InnerText;
                metadata.OrganizationName = organizationNode.Attributes["Name"].InnerText;
                // The Organization's parent is its Office and the grandparent is its Account; the
                // attributes indexer returns null for an attribute that is absent, so reading
                // InnerText then throws.
                metadata.OfficeId = Int32.Parse(organizationNode.ParentNode.Attributes["OfficeId"].InnerText);
                metadata.OfficeName = organizationNode.ParentNode.Attributes["Name"].InnerText;
                metadata.AccountId = Int32.Parse(organizationNode.ParentNode.ParentNode.Attributes["AccountId"].InnerText);
                metadata.FirmName = organizationNode.ParentNode.ParentNode.Attributes["Name"].InnerText;
            }
            catch
            {
                // propagate the exception to callee
                throw;
            }
        }
        #endregion

        #region DocumentUrl Methods
        //***********************************************
        // Name			    : GetDocumentUrl
        // Description	    : Gets DocumentUrl
        // Input		    : officeId
        // Out          	: DocumentUrl of the office
        public string GetDocumentUrl( int officeId )
        {
            string xpath;
            XmlDocument document = this.ReadXmlDocument();

            // Create XmlNamespaceManager, Add Namespace and prefix for the document, 
            // This for the selection of node selection using Xpath
            XmlNamespaceManager nameSpaceManager = new XmlNamespaceManager(document.NameTable);
            nameSpaceManager.AddNamespace("pfxns", OrganizationNamespace);

            // Get the office node.
            xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId = {0} ]", officeId);

            // Takes the first Office with this id across all accounts.
            XmlNode officeNode = document.SelectSingleNode(xpath, nameSpaceManager);

            if (officeNode == null)
            {
                // Example: officeId 12 with no match gives "Office not found. OfficeId :[12]".
                throw new ApplicationException(
                    "Office not found. OfficeId :[" + officeId + "]");
            }
            // An empty URL is treated as an error, so any value returned is non-empty; an Office
            // with no DocumentUrl attribute at all fails on the null indexer result instead.
            if ( officeNode.Attributes["DocumentUrl"].InnerText == string.Empty)
            {
                throw new ApplicationException(
                    "OfficeUrl is empty. OfficeId :[" + officeId + "]");
            }
            return officeNode.Attributes["DocumentUrl"].InnerText;
        }
        #endregion

        #region AccountId Methods
        //***********************************************
        // Name			    : GetAccountId
        // Description	    : Gets AccountId
        // Input		    : officeId
        // Out          	: AccountId of the office
        public int GetAccountId( int officeId)
        {
            // Create XPathDocument
            XPathDocument document = this.ReadXPathDocument();
            
            
            // Selects the AccountId attribute node of the account that owns an Office with this
            // id, so the iterator yields attribute values directly.
            string xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account[ pfxns:Office/@OfficeId = {0}]/@AccountId", officeId);
            
            // Uses the SelectNodes overload without the "@Name" argument that the other queries
            // pass.
            XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "pfxns", OrganizationNamespace);
            if (nodeIterator.MoveNext() == true)
            {
                return Convert.ToInt32(nodeIterator.Current.Value);
            }
            // No match throws instead of returning a sentinel id, so callers always receive a real
            // account id or an exception.
            throw new ApplicationException( "Account information not found for the organization" );
        }
        #endregion

        #region default office and organization methods
        public OfficeEntity GetDefaultOffice()
        {
            OfficeEntity office = null;
            try
            {
                string xpath;
                // Create XPathDocument
                XPathDocument document = this.ReadXPathDocument();

                // An office qualifies only when it is marked default and at least one of its
                // organizations is too; the comparison is to the exact string 'true'.
                xpath = "//pfxns:Accounts/pfxns:Account/pfxns:Office" +
                        "[ @Default='true' and pfxns:Organization/@Default='true' ]";

                XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "@Name", "pfxns", OrganizationNamespace);
                
                // Only the first qualifying office is read; with no match, null is returned.
                if(nodeIterator.MoveNext())
                {
                   office = new OfficeEntity();
                   XPathNavigator navigator = nodeIterator.Current.Clone();
                   navigator.MoveToFirstAttribute();
                   do
                   {
                       switch (navigator.Name)
                       {
                           case "OfficeId":
                               office.OfficeId = Int32.Parse(navigator.Value);
                               break;
                           case "Name":
                               office.OfficeName = navigator.Value;
                               break;
                           case "DocumentUrl":
                               office.DocumentUrl = navigator.Value;
                               break;
                       }
                   } while (navigator.MoveToNextAttribute() == true);

                   // set the account id.
                   navigator.MoveToParent();
                   // The call above moves from the attribute to the Office element, and this one
                   // moves to its Account, where AccountId is read.
                   navigator.MoveToParent();
                   navigator.MoveToAttribute("AccountId", string.Empty);
                   office.AccountId = Convert.ToInt32( navigator.Value);
                }
            }
            catch
            {
                // propagate the exception to callee
                throw;
            }
            return office;
        }

        public OrganizationEntity GetDefaultOrganization(
            int officeId, ConnectionStates connectionState)
        {
            try
            {
                string xpath;
                XPathDocument document = this.ReadXPathDocument();
                DriveDataServices driveServices = new DriveDataServices();

                // Example: officeId 3 gives "//pfxns:Accounts/pfxns:Account/pfxns:Office[
                // @OfficeId=3 ]/pfxns:Organization[ @Default='true' ]".
                xpath = string.Format(
                        "//pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId={0} ]" +
                        "/pfxns:Organization[ @Default='true' ]", officeId);
                
                XPathNodeIterator nodeIterator = this.SelectNodes(document, xpath, "@Name", "pfxns", OrganizationNamespace);
                if (nodeIterator.MoveNext())
                {
                    // The first default organization is mapped with the same rules as
                    // GetOrganizations, including the offline use of drive data.
                    return this.PopoulateOrganization(nodeIterator, officeId, driveServices, connectionState);
                    
                }
            }
            catch
            {
                throw;
            }
            // Reached only when no organization under the office is marked default.
            return null;
        }
        #endregion
        #endregion
    }
    #endregion

}
