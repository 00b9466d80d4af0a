/*
 * Hosts a document directory grid and an advanced search tool inside an Add-in Express Outlook
 * form, with a title bar that holds a word-search box and a toggle for the search tool. There are
 * two search paths. PerformSearch takes its criteria from the search tool's controls, and
 * PerformWordSearch builds criteria from the text box. Both look up the chosen office's
 * DocumentUrl among the account's offices, query a MultiOfficeService there, convert each result
 * row into a DocumentEntity and load the array into the grid. lastSearchPerformed records which
 * path ran last, so the grid's refresh event reruns the same kind of search. The form also stores
 * its own and the grid's window handles in static fields, saves recently opened client folders as
 * XML strings in user settings, enables the search panel only while the document service is
 * online, and can show a centred marquee panel while clients synchronize.
 */
namespace MELRILIX.Document.EmailManagement
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.Xml;

    using AddinExpress.OL;

    using MELRILIX.Document.ClientLogic;
    using MELRILIX.Document.ClientLogic.Classes;
    using MELRILIX.Document.ClientLogic.DataSets;
    using MELRILIX.Document.ClientLogic.Properties;
    using MELRILIX.Document.ClientLogic.UI.Controls;
    using MELRILIX.Document.PfxDocument.Classes;
    using MELRILIX.Document.Services.Entity;

    using DevExpress.XtraEditors;

    public class WebViewFormHost : ADXOlForm
    {
        /// <summary>
        /// Static, so every instance of the form shares it and it holds the handle of whichever
        /// instance set it last; it is written when the form's handle is created and again after
        /// each show while the user is logged in and online.
        /// </summary>
        private static IntPtr currentHostHandle;
        /// <summary>
        /// Written when the grid's handle is created; the same handle is also handed to
        /// AddinModule.CurrentDVPtr.
        /// </summary>
        private static IntPtr directoryViewHandle;
        private static IntPtr searchInterfaceHandle;
        private System.Windows.Forms.Button DoWordSearchButton;
        private System.Windows.Forms.Panel docViewTitlePanel;
        private System.Windows.Forms.Panel DocumentSearchInputPanel;
        private DevExpress.XtraEditors.CheckEdit showSearchToolOption;
        private System.Windows.Forms.TextBox DocumentSearchInput;
        public System.Windows.Forms.Label WebViewFormHostLabel;
        private System.Windows.Forms.TableLayoutPanel hostTable;
        private EmDirectoryGrid directoryView;
        private MELRILIX.Document.ClientLogic.UI.Controls.SearchTool searchTool;
        /// <summary>
        /// PerformSearch sets this to Advanced and PerformWordSearch sets it to Word;
        /// directoryView_RefreshSearchEvent reads it, and any value other than Advanced makes a
        /// refresh rerun the word search.
        /// </summary>
        private SearchActions lastSearchPerformed;
        /// <summary>
        /// Null except while the sync panel is showing: ShowSyncProgressBar creates it,
        /// HideSyncProgressBar disposes it and sets it back to null, and the Resize handler
        /// recentres it only while it exists.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel _syncPanel;
        private System.ComponentModel.IContainer components;

        internal SearchActions LastSearchPerformed
        {
            get { return lastSearchPerformed; }
            set { lastSearchPerformed = value; }
        }

        /// <summary>
        /// The Handle to the instance of the WebViewFormHost
        /// </summary>
        public static IntPtr CurrentHostHandle
        {
            get
            {
                return WebViewFormHost.currentHostHandle;
            }
        }

        /// <summary>
        /// The directory view that this host form is displaying on its surface
        /// </summary>
        public EmDirectoryGrid CurrentDirectoryView
        {
            get { return directoryView; }
        }

        /// <summary>
        /// All child controls and every event subscription used below are created in
        /// InitializeComponent, so the handlers only run once this call has completed.
        /// </summary>
        public WebViewFormHost()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The panel is built only when none exists, so calling this again while it is showing just
        /// raises the existing panel; it holds a label and a marquee progress bar stacked top to
        /// bottom.
        /// </summary>
        public void ShowSyncProgressBar()
        {
            if (_syncPanel == null)
            {
                _syncPanel = new FlowLayoutPanel();
                _syncPanel.SuspendLayout();

                // 
                // label1
                // 
                Label label1 = new Label();
                label1.Location = new Point(6, 3);
                label1.Name = "label1";
                label1.Size = new Size(207, 13);
                label1.Text = "Synchronizing Clients";

                // 
                // progressBar1
                // 
                ProgressBar progressBar1 = new ProgressBar();

                progressBar1.Location = new Point(6, 19);
                progressBar1.MarqueeAnimationSpeed = 40;
                progressBar1.Name = "progressBar1";
                progressBar1.Size = new Size(276, 20);
                progressBar1.Style = ProgressBarStyle.Marquee;

                this._syncPanel.Controls.Add(label1);
                this._syncPanel.Controls.Add(progressBar1);
                this._syncPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
                this._syncPanel.Name = "flowLayoutPanel1";
                this._syncPanel.Padding = new System.Windows.Forms.Padding(3);
                this._syncPanel.BackColor = System.Drawing.Color.Transparent;
                this._syncPanel.Size = new Size(293, 46);
                this._syncPanel.TabStop = false;
                // Centres the panel by integer division; for a 645x410 form and the 293x46 panel
                // this gives ((645-293)/2, (410-46)/2) = (176, 182).
                this._syncPanel.Location = new Point((this.Width - _syncPanel.Width) / 2, (this.Height - _syncPanel.Height) / 2);

                this.Controls.Add(_syncPanel);
            }

            // Controls.Add places the new panel behind the docked hostTable in the z-order, so
            // without this call the panel would be hidden under the grid.
            _syncPanel.BringToFront();
        }

        /// <summary>
        /// Does nothing when no panel is showing; otherwise it removes and disposes the panel and
        /// clears the field, so the next ShowSyncProgressBar builds a fresh one and Resize stops
        /// moving it.
        /// </summary>
        public void HideSyncProgressBar()
        {
            if (_syncPanel != null)
            {
                _syncPanel.Visible = false;
                this.Controls.Remove(_syncPanel);
                _syncPanel.Dispose();
                _syncPanel = null;
            }
        }

        /// <summary>
        /// Runs on every show. The search tool always starts hidden, but the toggle's checked state
        /// is not changed here. The static handle is recorded only when the user is logged in and
        /// the service is online. Going offline disables the search panel, and only the grid's
        /// title and update events enable it again.
        /// </summary>
        private void WebViewFormHost_ADXAfterFormShow()
        {
            this.searchTool.Hide();
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn && UserSessionManager.CurrentInstance.DocService.ConnectionStatus == Services.Entity.ConnectionStates.Online)
            {
                WebViewFormHost.currentHostHandle = this.Handle;
            }
            if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == Services.Entity.ConnectionStates.Offline)
            {
                DocumentSearchInputPanel.Enabled = false;
            }
        }

        /// <summary>
        /// Subscribed to both ResetSearch and DoSearch on the search tool, so resetting the tool
        /// also runs a full advanced search.
        /// </summary>
        private void documentSearchTool_DoSearch(object sender, AdvancedSearchArgs e)
        {
            this.PerformSearch();
        }

        private void directoryView_AddRecentFolderEvent(object sender, ClientLogic.Delegates.RecentFolderEventArgs e)
        {
            ClientRoutingInfo clientInfo = e.ClientInfo;
            this.EMAddRecentFolder(clientInfo);
        }

        /// <summary>
        /// Only nodes named "Client" or "d" are stored; any other node returns without touching
        /// settings. The folder is saved as the OuterXml of a recentClient element carrying Tag, id
        /// and Name attributes, with a clientInfo child holding guid, node name, folder code, XPath
        /// and office id. Duplicates are found by exact string comparison of that XML.
        /// </summary>
        private void EMAddRecentFolder(ClientRoutingInfo clientInfo)
        {
            if (clientInfo.ClientListNodeName == "Client" || clientInfo.ClientListNodeName == "d")
            {
                string folderName = DocumentClientFunctions.GetTemplateFolderName(clientInfo);
                XmlDocument doc = new XmlDocument();

                XmlElement recentClients = doc.CreateElement("recentClient");

                XmlAttribute tag = doc.CreateAttribute("Tag");
                XmlAttribute id = doc.CreateAttribute("id");
                XmlAttribute name = doc.CreateAttribute("Name");

                // The display name is read from the first cached client row whose ClientGuid
                // matches the routing info.
                DataRow[] rows = UserSessionManager.ClientList.Client.Select("ClientGuid ='" + clientInfo.ClientGuid + "'");

                // A "Client" node shows just the client name, while a "d" node shows the folder
                // inside its client; for folder "Tax" in client "A & B" the Name attribute becomes
                // "Tax in A & B".
                switch (clientInfo.ClientListNodeName)
                {
                    case "Client":
                        name.Value = (string)rows[0]["ClientName"];
                        break;
                    case "d":
                        name.Value = folderName + " in " + (string)rows[0]["ClientName"];
                        break;
                    default:
                        name.Value = (string)rows[0]["ClientName"];
                        break;
                }

                // Tag and id both carry the template folder name, so two folders with the same
                // name under different clients differ only in Name and the clientInfo child.
                tag.Value = folderName;
                id.Value = folderName;

                XmlNode node1 = doc.CreateElement("clientInfo");

                XmlElement clientGuid = doc.CreateElement("clientGuid");
                clientGuid.InnerText = clientInfo.ClientGuid.ToString();
                node1.AppendChild(clientGuid);

                XmlElement clientListNodeName = doc.CreateElement("clientListNodeName");
                clientListNodeName.InnerText = clientInfo.ClientListNodeName;
                node1.AppendChild(clientListNodeName);

                XmlElement folderCode = doc.CreateElement("folderCode");
                folderCode.InnerText = clientInfo.FolderCode.ToString();
                node1.AppendChild(folderCode);

                XmlElement nodeXPath = doc.CreateElement("nodeXPath");
                nodeXPath.InnerText = clientInfo.NodeXPath;
                node1.AppendChild(nodeXPath);

                XmlElement officeId = doc.CreateElement("officeId");
                officeId.InnerText = clientInfo.OfficeId.ToString();
                node1.AppendChild(officeId);

                recentClients.AppendChild(node1);

                //now add the attributes to the xml document
                recentClients.Attributes.Append(tag);
                recentClients.Attributes.Append(id);
                recentClients.Attributes.Append(name);

                //lastly, check to make sure the selected client/folder combination isn't already in the recent clients list
                //if the client/folder combo does NOT already exist in user settings then add this one to the list
                bool exists = false;
                // The loop keeps scanning after a match; only the final true/false result matters.
                foreach (string recentClientFolder in UserSettings.Default.RecentClientsList)
                {
                    if (recentClientFolder.Equals(recentClients.OuterXml))
                    {
                        exists = true;
                    }
                }

                // The newest entry goes to the end and at most one entry is dropped from the
                // front; with RecentClientsShown = 5 and five stored entries, adding a sixth
                // removes index 0 and leaves five. If the limit is lowered, the list shrinks by
                // only one entry per new addition.
                if (!exists)
                {
                    UserSettings.Default.RecentClientsList.Add(recentClients.OuterXml);

                    if (UserSettings.Default.RecentClientsList.Count > UserSettings.Default.RecentClientsShown)
                    {
                        UserSettings.Default.RecentClientsList.RemoveAt(0);
                    }//end-if
                }//end-if for exists

                // The monitor is handed the settings list before the save, and the save runs even
                // when the entry already existed.
                UserSettingsMonitor.RecentClientsList = UserSettings.Default.RecentClientsList;

                UserSettings.Default.Save();
            }//end-if for ClientListNodeNames.Client
        }

        private void DoWordSearchButton_Click(object sender, EventArgs e)
        {
            this.PerformWordSearch();
        }

        private void WebViewFormHost_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The grid's handle is published in two places: the static field and the add-in module's
        /// CurrentDVPtr.
        /// </summary>
        private void directoryView_HandleCreated(object sender, EventArgs e)
        {
            WebViewFormHost.directoryViewHandle = this.directoryView.Handle;
            EmailManagement.AddinModule.CurrentDVPtr = this.directoryView.Handle;
        }

        /// <summary>
        /// The search box uses placeholder text "  Word Search" with two leading spaces, drawn in
        /// grey bold italic. Entering the box always restores the default font and colour, but it
        /// clears the text only when it exactly equals the placeholder, so text the user typed
        /// earlier is kept.
        /// </summary>
        private void DocumentSearchInput_Enter(object sender, EventArgs e)
        {
            DocumentSearchInput.Font = DefaultFont;
            DocumentSearchInput.ForeColor = DefaultForeColor;

            if (DocumentSearchInput.Text == "  Word Search")
            {
                DocumentSearchInput.Text = string.Empty;
            }
        }

        /// <summary>
        /// Whitespace-only text is treated as empty and replaced with the placeholder, restoring
        /// its grey bold italic style.
        /// </summary>
        private void DocumentSearchInput_Leave(object sender, EventArgs e)
        {

            if (DocumentSearchInput.Text.Trim()=="" || DocumentSearchInput.Text.Trim()==string.Empty)
            {
                DocumentSearchInput.Font = new Font("Arial", 9.75f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
                DocumentSearchInput.ForeColor = Color.Gray;
                DocumentSearchInput.Text = "  Word Search";
            }
        }

        /// <summary>
        /// Scopes the search to the user's default organization by looking up its company row in
        /// the cached client list. Account, organization code and office id come from that row, and
        /// every other numeric filter on the client and document entities is set to -1. The text is
        /// trimmed and single quotes become double quotes, so it's becomes it"s. The three entities
        /// are then assigned to the search tool, with the document entity's WordSearchData pointing
        /// at the word entity.
        /// </summary>
        internal void BuildWordSearchElements(string wordSearchString)
        {
            PfxDocumentServices documentClient = UserSessionManager.CurrentInstance.DocService;
            clientListCache.AccountRow account = (clientListCache.AccountRow)UserSessionManager.ClientList.Account.Select()[0];
            string organizationId = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode;

            //get the appropriate column of row being returned in the client list for this organization
            MELRILIX.Document.ClientLogic.DataSets.clientListCache.CompanyRow company = (MELRILIX.Document.ClientLogic.DataSets.clientListCache.CompanyRow)UserSessionManager.ClientList.Company.Select("CompanyID ='" + organizationId + "'")[0];

            ClientSearchEntity1 clientSearchEnt = new ClientSearchEntity1();
            clientSearchEnt.ClientEntityKey = -1;
            clientSearchEnt.co_add_client_portal = -1;
            clientSearchEnt.co_discussion = -1;
            clientSearchEnt.co_templatecode = -1;
            clientSearchEnt.co_diskcost = -1;
            clientSearchEnt.co_filecount = -1;
            clientSearchEnt.InactiveFlag = -1;

            clientSearchEnt.AddUserKey = -1;
            clientSearchEnt.UpdateUserKey = -1;
            clientSearchEnt.AccountID = company.OfficeRow.AccountID;
            clientSearchEnt.co_organizationcode = company.CompanyID;
            clientSearchEnt.co_OfficeId = company.OfficeID;

            DocumentSearchEntity docSearchEnt = new DocumentSearchEntity();
            docSearchEnt.AccountID = company.OfficeRow.AccountID;
            docSearchEnt.do_organizationcode = company.CompanyID;
            docSearchEnt.do_OfficeId = company.OfficeID;
            docSearchEnt.do_classCode = -1;
            docSearchEnt.do_subclassCode = -1;
            docSearchEnt.do_permtype = -1;
            docSearchEnt.do_checkedoutfrom = -1;
            docSearchEnt.do_discuss_attach = -1;
            docSearchEnt.do_filesizeFrom = -1;
            docSearchEnt.do_filesizeTo = -1;
            docSearchEnt.do_pub_to_extranet = -1;
            docSearchEnt.do_cuser = -1;
            docSearchEnt.do_muser = -1;
            docSearchEnt.do_version = -1;
            docSearchEnt.do_checkoutuser = -1;
            docSearchEnt.do_discussion = -1;

            WordSearchEntity wordSearchEnt = new WordSearchEntity();
            // Trimming and the quote replacement happen here, so the search tool receives the
            // cleaned text rather than the raw input.
            wordSearchEnt.SearchText = wordSearchString.Trim().Replace('\'', '"');
            wordSearchEnt.SearchType = WordSearchTypes.Both;
            docSearchEnt.WordSearchData = wordSearchEnt;
            this.searchTool.ClientSearchEnt = null;
            this.searchTool.ClientSearchEnt = clientSearchEnt;
            this.searchTool.DocSearchEnt = null;
            this.searchTool.DocSearchEnt = docSearchEnt;
            this.searchTool.WordSearchEnt = null;
            this.searchTool.WordSearchEnt = wordSearchEnt;
            this.searchTool.DocSearchEnt.WordSearchData = null;
            this.searchTool.DocSearchEnt.WordSearchData = wordSearchEnt;
        }

        /// <summary>
        /// Builds the same shape of criteria as BuildWordSearchElements, but it takes account,
        /// office and organization from its parameters and returns the entities through out
        /// parameters instead of storing them on the search tool. PerformWordSearch uses it to feed
        /// SearchDocumentWithCheckPermission. Because PerformWordSearch checks for blank text
        /// before this trim, input made only of spaces arrives here as an empty SearchText.
        /// </summary>
        internal void BuildWordSearchElementsEx(string wordSearchString, int accountId, int officeId, string organizationCode, out DocumentSearchEntity1 docSearchEnt, out ClientSearchEntity clientSearchEnt)
        {
            clientSearchEnt = new ClientSearchEntity();
            clientSearchEnt.ClientEntityKey = -1;
            clientSearchEnt.co_add_client_portal = -1;
            clientSearchEnt.co_discussion = -1;
            clientSearchEnt.co_templatecode = -1;
            clientSearchEnt.co_diskcost = -1;
            clientSearchEnt.co_filecount = -1;
            clientSearchEnt.InactiveFlag = -1;
            clientSearchEnt.AddUserKey = -1;
            clientSearchEnt.UpdateUserKey = -1;
            clientSearchEnt.AccountID = accountId;
            clientSearchEnt.co_organizationcode = organizationCode;
            clientSearchEnt.co_OfficeId = officeId;

            docSearchEnt = new DocumentSearchEntity1();
            docSearchEnt.AccountID = accountId;
            docSearchEnt.do_organizationcode = organizationCode;
            docSearchEnt.do_OfficeId = officeId;
            docSearchEnt.do_classCode = -1;
            docSearchEnt.do_subclassCode = -1;
            docSearchEnt.do_permtype = -1;
            docSearchEnt.do_checkedoutfrom = -1;
            docSearchEnt.do_discuss_attach = -1;
            docSearchEnt.do_filesizeFrom = -1;
            docSearchEnt.do_filesizeTo = -1;
            docSearchEnt.do_pub_to_extranet = -1;
            docSearchEnt.do_cuser = -1;
            docSearchEnt.do_muser = -1;
            docSearchEnt.do_version = -1;
            docSearchEnt.do_checkoutuser = -1;
            docSearchEnt.do_discussion = -1;

            WordSearchEntity1 wordSearchEnt = new WordSearchEntity1();
            wordSearchEnt.SearchText = wordSearchString.Trim().Replace('\'', '"');
            wordSearchEnt.SearchType = WordSearchTypes1.Both;
            docSearchEnt.WordSearchData = wordSearchEnt;
        }

        /// <summary>
        /// Maps a word-search result row onto a DocumentEntity. Both guids are parsed from strings.
        /// IsPublished is true only when do_pub_to_extranet equals 1, so 0 or 2 both give false.
        /// The Word flag is OR-ed into DocumentMode. A status letter outside I, O, D, H, L, T, Z
        /// and S leaves Status at the entity's default. Version is narrowed to short.
        /// </summary>
        private DocumentEntity ConvertDocSearchToEntity(DocumentSearch searchResult)
        {
            DocumentEntity newEntity = new DocumentEntity();

            newEntity.CheckedOutUser = searchResult.CheckOutUserName;
            newEntity.ClientGuid = new Guid(searchResult.do_clientGUID);
            newEntity.CreatedUser = searchResult.CreatedUserName;
            newEntity.DisplayName = searchResult.do_title;
            newEntity.DocumentGuid = new Guid(searchResult.do_documentGUID);
            newEntity.FileName = searchResult.do_filename;
            newEntity.IsPublished = ((searchResult.do_pub_to_extranet == 1) ? 1 : 0) == 0 ? false : true;
            newEntity.LastModified = searchResult.do_modified;
            newEntity.ModifiedUser = searchResult.ModifiedUserName;
            newEntity.OfficeId = searchResult.do_OfficeId;
            newEntity.DocumentMode |= DocumentMode.Word;
            ClientEntity clientEntity = UserSessionManager.CurrentInstance.DocService.GetClient(newEntity.OfficeId, newEntity.ClientGuid);

            // Each single-letter status code maps to one DocumentStatus value; for example "O"
            // becomes CheckedOut and "T" becomes PortalCheckedIn.
            switch (searchResult.do_status)
            {
                case "I":
                    newEntity.Status = DocumentStatus.CheckedIn;
                    break;
                case "O":
                    newEntity.Status = DocumentStatus.CheckedOut;
                    break;
                case "D":
                    newEntity.Status = DocumentStatus.Deleted;
                    break;
                case "H":
                    newEntity.Status = DocumentStatus.HyperLink;
                    break;
                case "L":
                    newEntity.Status = DocumentStatus.Locked;
                    break;
                case "T":
                    newEntity.Status = DocumentStatus.PortalCheckedIn;
                    break;
                case "Z":
                    newEntity.Status = DocumentStatus.PortalCheckedOut;
                    break;
                case "S":
                    newEntity.Status = DocumentStatus.RoutingSlip;
                    break;
                default:
                    break;
            }
            newEntity.Size = searchResult.do_filesize;
            newEntity.Version = (short)searchResult.do_version;
            return newEntity;
        }

        /// <summary>
        /// Same mapping as the DocumentSearch overload but for the DocumentSearch1 rows returned by
        /// the advanced search; the two must be changed together or the two search paths will show
        /// documents differently.
        /// </summary>
        private DocumentEntity ConvertDocSearchToEntity(DocumentSearch1 searchResult)
        {
            DocumentEntity newEntity = new DocumentEntity();

            newEntity.CheckedOutUser = searchResult.CheckOutUserName;
            newEntity.ClientGuid = new Guid(searchResult.do_clientGUID);
            newEntity.CreatedUser = searchResult.CreatedUserName;
            newEntity.DisplayName = searchResult.do_title;
            newEntity.DocumentGuid = new Guid(searchResult.do_documentGUID);
            newEntity.FileName = searchResult.do_filename;
            newEntity.IsPublished = ((searchResult.do_pub_to_extranet == 1) ? 1 : 0) == 0 ? false : true;
            newEntity.LastModified = searchResult.do_modified;
            newEntity.ModifiedUser = searchResult.ModifiedUserName;
            newEntity.OfficeId = searchResult.do_OfficeId;
            newEntity.DocumentMode |= DocumentMode.Word;
            ClientEntity clientEntity = UserSessionManager.CurrentInstance.DocService.GetClient(newEntity.OfficeId, newEntity.ClientGuid);

            switch (searchResult.do_status)
            {
                case "I":
                    newEntity.Status = DocumentStatus.CheckedIn;
                    break;
                case "O":
                    newEntity.Status = DocumentStatus.CheckedOut;
                    break;
                case "D":
                    newEntity.Status = DocumentStatus.Deleted;
                    break;
                case "H":
                    newEntity.Status = DocumentStatus.HyperLink;
                    break;
                case "L":
                    newEntity.Status = DocumentStatus.Locked;
                    break;
                case "T":
                    newEntity.Status = DocumentStatus.PortalCheckedIn;
                    break;
                case "Z":
                    newEntity.Status = DocumentStatus.PortalCheckedOut;
                    break;
                case "S":
                    newEntity.Status = DocumentStatus.RoutingSlip;
                    break;
                default:
                    break;
            }
            newEntity.Size = searchResult.do_filesize;
            newEntity.Version = (short)searchResult.do_version;
            return newEntity;
        }

        /// <summary>
        /// A PUBLIC method that issues a document search, converts the results to DocumentEntity objects and then calls the LoadDocumentData method on the directoryView passing in the list
        /// </summary>
        public void PerformSearch()
        {
            // The order matters here. The label and cursor signal loading, Advanced is recorded
            // for later refreshes, and the tool's controls are copied into its entities. The grid
            // cache is then cleared and the search layout loaded. Finally WordSearchData is
            // removed, so text from an earlier word search is not sent with the advanced criteria.
            this.WebViewFormHostLabel.Text = "Search Results (loading...)";

            this.Cursor = Cursors.WaitCursor;
            this.lastSearchPerformed = SearchActions.Advanced;
            this.searchTool.UpdateSearchEntities();

            this.directoryView.ClearCache();
            this.directoryView.LoadSearchLayout();
            this.searchTool.DocSearchEnt.WordSearchData = null;
            GeneralFunctions generalFunctions = new GeneralFunctions();
            PfxDocumentServices documentClient = UserSessionManager.CurrentInstance.DocService;

            //for multi-office
            List<OfficeEntity> offices = documentClient.GetOffices(UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.AccountId);
            // The target office is the one whose OfficeId matches the office chosen in the search
            // tool's client criteria, and its DocumentUrl is the endpoint the MultiOfficeService
            // queries.
            string documentUrl = offices.Find(
                delegate(OfficeEntity office)
                {
                    return office.OfficeId == this.searchTool.ClientSearchEnt.co_OfficeId;
                }).DocumentUrl;

            MultiOfficeService mos = new MultiOfficeService(documentUrl, documentClient.CurrentUser.Token);

            try
            {
                // Results are converted one by one in service order, so the grid shows them in the
                // order the service returned them.
                DocumentSearch1[] searchResults = mos.SearchDocument(this.searchTool.DocSearchEnt, this.searchTool.ClientSearchEnt, default(SearchCriteria1), 0, documentClient.CurrentUser.UserId);

                if (searchResults.Length > 0)
                {
                    DocumentEntity[] docs = new DocumentEntity[searchResults.Length];
                    int index = 0;

                    foreach (DocumentSearch1 searchResult in searchResults)
                    {
                        docs[index] = ConvertDocSearchToEntity(searchResult);
                        index++;
                    }
                    directoryView.LoadDocumentData(docs);
                    this.WebViewFormHostLabel.Text = "Search Results";
                }
                else
                {
                    // With zero results LoadDocumentData is not called; only the label changes.
                    this.WebViewFormHostLabel.Text = "Search Results (No results found)";
                }
            }
            catch (Exception e)
            {
                // Any failure in the search or the conversion is logged and the label loses its
                // "(loading...)" suffix, with no results loaded.
                LogFunctions.WriteLog(e, true);
                this.WebViewFormHostLabel.Text = "Search Results";
            }
            finally
            {
                // Runs on success, on empty results and on failure, so the wait cursor never
                // outlives the call once the try block has started.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A PUBLIC method that issues a word search and displays the results in the directory view.
        /// </summary>
        public void PerformWordSearch()
        {
            // The search tool's buttons are disabled for the whole search. Every exit re-enables
            // them: the blank-text branch does it directly, and the finally block covers the rest.
            this.WebViewFormHostLabel.Text = "Search Results (loading...)";
            this.Cursor = Cursors.WaitCursor;
            this.searchTool.DisableFormButtons();
            this.lastSearchPerformed = SearchActions.Word;
            this.directoryView.ClearCache();
            this.directoryView.LoadSearchLayout();

            // Single quotes become double quotes, and the blank check below compares this
            // untrimmed text, so only a truly empty box is rejected here.
            string wordSearchString = this.DocumentSearchInput.Text.Replace('\'', '"');

            // This branch returns before the try/finally, so it must restore the cursor, the label
            // and the buttons itself.
            if (wordSearchString == string.Empty)
            {
                MessageBox.Show("Word Search cannot be blank...", "ProSystem fx Document", MessageBoxButtons.OK);
                this.Cursor = Cursors.Default;
                this.WebViewFormHostLabel.Text = "Search Results";
                this.searchTool.EnableFormButtons();
                return;
            }

            GeneralFunctions generalFunctions = new GeneralFunctions();
            PfxDocumentServices documentClient = UserSessionManager.CurrentInstance.DocService;

            try
            {
                //for multi-office
                OfficeEntity defaultOffice = UserSessionManager.CurrentInstance.GetDefaultOffice();
                int selectOfficeId;
                string selectDocumentUrl = null;
                string selectOrganizationCode;

                this.searchTool.GetSelectedOfficeAndOrganization(out selectOfficeId, out selectOrganizationCode);
                selectDocumentUrl = documentClient.GetOffices(defaultOffice.AccountId).Find(
                delegate(OfficeEntity office)
                {
                    return office.OfficeId == selectOfficeId;
                }).DocumentUrl;

                MultiOfficeService mos = new MultiOfficeService(selectDocumentUrl, documentClient.CurrentUser.Token);
                DocumentSearchEntity1 docS;
                ClientSearchEntity clientS;
                BuildWordSearchElementsEx(wordSearchString, defaultOffice.AccountId, selectOfficeId, selectOrganizationCode, out docS, out clientS);

                DocumentSearch[] searchResults = mos.SearchDocumentWithCheckPermission(defaultOffice.AccountId, selectOfficeId, selectOrganizationCode, docS, clientS, default(SearchCriteria), 0, documentClient.CurrentUser.UserId);

                // A null result array and an empty one are both reported as no results, and the
                // grid is not loaded in either case.
                if (searchResults != null)
                {
                    if (searchResults.Length > 0)
                    {
                        DocumentEntity[] docs = new DocumentEntity[searchResults.Length];
                        int index = 0;

                        foreach (DocumentSearch searchResult in searchResults)
                        {
                            docs[index] = ConvertDocSearchToEntity(searchResult);
                            index++;
                        }
                        directoryView.LoadDocumentData(docs);
                        this.WebViewFormHostLabel.Text = "Search Results";
                    }
                    else
                    {
                        this.WebViewFormHostLabel.Text = "Search Results (No results found)";
                    }
                }
                else
                {
                    this.WebViewFormHostLabel.Text = "Search Results (No results found)";
                }
            }
            catch (Exception e)
            {
                LogFunctions.WriteLog(e, true);
                this.WebViewFormHostLabel.Text = "Search Results";
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.searchTool.EnableFormButtons();
            }
        }

        /// <summary>
        /// Keeps the sync panel centred using the same formula as ShowSyncProgressBar; nothing
        /// happens while no panel exists.
        /// </summary>
        private void WebViewFormHost_Resize(object sender, EventArgs e)
        {
            if (_syncPanel != null)
            {
                _syncPanel.Location = new Point((this.Width - _syncPanel.Width) / 2, (this.Height - _syncPanel.Height) / 2);
            }
        }

        /// <summary>
        /// Runs each time the form's window handle is created, so the static handle follows handle
        /// recreation.
        /// </summary>
        private void WebViewFormHost_HandleCreated(object sender, EventArgs e)
        {
            WebViewFormHost.currentHostHandle = this.Handle;
        }

        private void DocumentSearchInput_TextChanged(object sender, EventArgs e)
        {
        }

        private void DoWordSearchButton_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The Enter key arrives as '\r' and starts a word search; every other key is left to the
        /// text box.
        /// </summary>
        private void DocumentSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.PerformWordSearch();
            }
        }

        /// <summary>
        /// Hovering the search button clears the placeholder, so a click never searches for "  Word
        /// Search". With only the placeholder showing, a click finds empty text and produces the
        /// blank-search message.
        /// </summary>
        private void DoWordSearchButton_MouseEnter(object sender, EventArgs e)
        {
            DocumentSearchInput.Font = DefaultFont;
            DocumentSearchInput.ForeColor = DefaultForeColor;

            if (DocumentSearchInput.Text == "  Word Search")
            {
                DocumentSearchInput.Text = string.Empty;
            }
        }

        /// <summary>
        /// The placeholder is restored only if the text is blank and the box does not have focus,
        /// so moving off the button never overwrites what the user is typing.
        /// </summary>
        private void DoWordSearchButton_MouseLeave(object sender, EventArgs e)
        {
            if ((DocumentSearchInput.Text.Trim() == "" && !DocumentSearchInput.Focused) || (DocumentSearchInput.Text.Trim() == string.Empty && !DocumentSearchInput.Focused))
            {
                DocumentSearchInput.Font = new Font("Arial", 9.75f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
                DocumentSearchInput.ForeColor = Color.Gray;
                DocumentSearchInput.Text = "  Word Search";
            }
        }

        /// <summary>
        /// The checkbox directly drives the search tool's visibility: checked shows it, unchecked
        /// hides it.
        /// </summary>
        private void showSearchToolOption_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            if (checkEdit.Checked)
            {
                this.searchTool.Show();
            }
            else
            {
                this.searchTool.Hide();
            }
        }

        /// <summary>
        /// If the toggle was checked, unchecking it also raises CheckedChanged, which hides the
        /// tool a second time; the explicit Hide covers the case where it was already unchecked.
        /// </summary>
        public void RemoveSearchTool()
        {
            this.searchTool.Hide();
            this.showSearchToolOption.Checked = false;
        }

        private void directoryView_DirectoryTitleEvent(object sender, UpdateDirectoryViewArgs e)
        {
            string directoryTitle = e.DirectoryTitle;
            // Ampersands are doubled because a Label treats a single & as a mnemonic prefix; "A &
            // B" becomes "A && B" and displays as "A & B".
            this.WebViewFormHostLabel.Text = directoryTitle.Replace("&", "&&");
            if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == Services.Entity.ConnectionStates.Online)
            {
                DocumentSearchInputPanel.Enabled = true;
            }
            else
            {
                DocumentSearchInputPanel.Enabled = false;
            }
        }

        private void directoryView_UpdateDirectoryViewEvent(object sender, UpdateDirectoryViewArgs e)
        {
            // Both grid events re-evaluate the connection state, and this is the only place that
            // re-enables the search panel after it has been disabled offline.
            if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == Services.Entity.ConnectionStates.Online)
            {
                DocumentSearchInputPanel.Enabled = true;
            }
            else
            {
                DocumentSearchInputPanel.Enabled = false;
            }
        }

        private void directoryView_DoubleClick(object sender, EventArgs e)
        {
        }

        private void directoryView_RefreshSearchEvent(object sender, EventArgs e)
        {
            // Reruns whichever search ran last, using the current search tool values or the
            // current text box contents rather than a saved copy of the earlier criteria.
            if (this.lastSearchPerformed == SearchActions.Advanced)
            {
                this.PerformSearch();
            }
            else
            {
                this.PerformWordSearch();
            }
        }

        /// <summary>
        /// A logged-out user gets a disabled form, and nothing in this handler enables it again. On
        /// every show the form registers itself with the add-in module as its current host form.
        /// </summary>
        private void WebViewFormHost_ADXBeforeFormShow()
        {
            if (!UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                this.Enabled = false;
            }
            ((AddinModule)this.AddinModule).CurrentWVFH = this;
        }

        private void directoryView_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
        }

        private delegate void SetHostFormHandle(IntPtr hostHandle);

        private delegate void SetOutlookViewFlag(bool currentState);

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's component container when disposing, then always calls the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the form out as a one-column table. The first row is a fixed 28-pixel title bar
        /// holding the label and, docked right, the search box, search button and tool toggle. The
        /// second row auto-sizes to the search tool, and the third gives the grid all remaining
        /// height. The search box starts showing the placeholder text in grey bold italic.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebViewFormHost));
            this.DoWordSearchButton = new System.Windows.Forms.Button();
            this.docViewTitlePanel = new System.Windows.Forms.Panel();
            this.DocumentSearchInputPanel = new System.Windows.Forms.Panel();
            this.showSearchToolOption = new DevExpress.XtraEditors.CheckEdit();
            this.DocumentSearchInput = new System.Windows.Forms.TextBox();
            this.WebViewFormHostLabel = new System.Windows.Forms.Label();
            this.hostTable = new System.Windows.Forms.TableLayoutPanel();
            this.searchTool = new MELRILIX.Document.ClientLogic.UI.Controls.SearchTool();
            this.directoryView = new EmDirectoryGrid();
            this.docViewTitlePanel.SuspendLayout();
            this.DocumentSearchInputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showSearchToolOption.Properties)).BeginInit();
            this.hostTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // DoWordSearchButton
            // 
            this.DoWordSearchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DoWordSearchButton.BackgroundImage")));
            this.DoWordSearchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DoWordSearchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DoWordSearchButton.Image = ((System.Drawing.Image)(resources.GetObject("DoWordSearchButton.Image")));
            this.DoWordSearchButton.Location = new System.Drawing.Point(186, 2);
            this.DoWordSearchButton.Name = "DoWordSearchButton";
            this.DoWordSearchButton.Size = new System.Drawing.Size(22, 24);
            this.DoWordSearchButton.TabIndex = 2;
            this.DoWordSearchButton.UseVisualStyleBackColor = true;
            this.DoWordSearchButton.MouseLeave += new System.EventHandler(this.DoWordSearchButton_MouseLeave);
            this.DoWordSearchButton.Click += new System.EventHandler(this.DoWordSearchButton_Click);
            this.DoWordSearchButton.MouseEnter += new System.EventHandler(this.DoWordSearchButton_MouseEnter);
            // 
            // docViewTitlePanel
            // 
            this.docViewTitlePanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.docViewTitlePanel.Controls.Add(this.DocumentSearchInputPanel);
            this.docViewTitlePanel.Controls.Add(this.WebViewFormHostLabel);
            this.docViewTitlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docViewTitlePanel.Location = new System.Drawing.Point(0, 0);
            this.docViewTitlePanel.Margin = new System.Windows.Forms.Padding(0);
            this.docViewTitlePanel.Name = "docViewTitlePanel";
            this.docViewTitlePanel.Size = new System.Drawing.Size(645, 28);
            this.docViewTitlePanel.TabIndex = 4;
            // 
            // DocumentSearchInputPanel
            // 
            this.DocumentSearchInputPanel.Controls.Add(this.showSearchToolOption);
            this.DocumentSearchInputPanel.Controls.Add(this.DocumentSearchInput);
            this.DocumentSearchInputPanel.Controls.Add(this.DoWordSearchButton);
            this.DocumentSearchInputPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.DocumentSearchInputPanel.Location = new System.Drawing.Point(412, 0);
            this.DocumentSearchInputPanel.Name = "DocumentSearchInputPanel";
            this.DocumentSearchInputPanel.Size = new System.Drawing.Size(233, 28);
            this.DocumentSearchInputPanel.TabIndex = 3;
            // 
            // showSearchToolOption
            // 
            this.showSearchToolOption.Location = new System.Drawing.Point(206, 2);
            this.showSearchToolOption.Name = "showSearchToolOption";
            this.showSearchToolOption.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.showSearchToolOption.Properties.Caption = "";
            this.showSearchToolOption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.showSearchToolOption.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.showSearchToolOption.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("showSearchToolOption.Properties.PictureChecked")));
            this.showSearchToolOption.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("showSearchToolOption.Properties.PictureUnchecked")));
            this.showSearchToolOption.Size = new System.Drawing.Size(22, 24);
            this.showSearchToolOption.TabIndex = 2;
            this.showSearchToolOption.CheckedChanged += new System.EventHandler(this.showSearchToolOption_CheckedChanged);
            // 
            // DocumentSearchInput
            // 
            this.DocumentSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DocumentSearchInput.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DocumentSearchInput.ForeColor = System.Drawing.Color.Gray;
            this.DocumentSearchInput.Location = new System.Drawing.Point(7, 2);
            this.DocumentSearchInput.MinimumSize = new System.Drawing.Size(180, 24);
            this.DocumentSearchInput.Name = "DocumentSearchInput";
            this.DocumentSearchInput.Size = new System.Drawing.Size(180, 24);
            this.DocumentSearchInput.TabIndex = 0;
            this.DocumentSearchInput.Text = "  Word Search";
            this.DocumentSearchInput.TextChanged += new System.EventHandler(this.DocumentSearchInput_TextChanged);
            this.DocumentSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DocumentSearchInput_KeyPress);
            this.DocumentSearchInput.Leave += new System.EventHandler(this.DocumentSearchInput_Leave);
            this.DocumentSearchInput.Enter += new System.EventHandler(this.DocumentSearchInput_Enter);
            // 
            // WebViewFormHostLabel
            // 
            this.WebViewFormHostLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WebViewFormHostLabel.AutoSize = true;
            this.WebViewFormHostLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.WebViewFormHostLabel.Location = new System.Drawing.Point(19, 9);
            this.WebViewFormHostLabel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.WebViewFormHostLabel.Name = "WebViewFormHostLabel";
            this.WebViewFormHostLabel.Size = new System.Drawing.Size(141, 13);
            this.WebViewFormHostLabel.TabIndex = 0;
            this.WebViewFormHostLabel.Text = "ProSystem fx Document";
            // 
            // hostTable
            // 
            this.hostTable.AutoScroll = true;
            this.hostTable.BackColor = System.Drawing.Color.WhiteSmoke;
            this.hostTable.ColumnCount = 1;
            this.hostTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.hostTable.Controls.Add(this.docViewTitlePanel, 0, 0);
            this.hostTable.Controls.Add(this.searchTool, 0, 1);
            this.hostTable.Controls.Add(this.directoryView, 0, 2);
            this.hostTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostTable.Location = new System.Drawing.Point(0, 0);
            this.hostTable.Margin = new System.Windows.Forms.Padding(0);
            this.hostTable.Name = "hostTable";
            this.hostTable.RowCount = 3;
            this.hostTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.hostTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.hostTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.hostTable.Size = new System.Drawing.Size(645, 410);
            this.hostTable.TabIndex = 6;
            // 
            // searchTool
            // 
            this.searchTool.AutoScroll = true;
            this.searchTool.ClientSearchEnt = null;
            this.searchTool.DocSearchEnt = null;
            this.searchTool.Location = new System.Drawing.Point(3, 31);
            this.searchTool.Name = "searchTool";
            this.searchTool.SelectedClass = null;
            this.searchTool.SelectedClientGuid = null;
            this.searchTool.SelectedCompanyID = null;
            this.searchTool.SelectedDirectory = "hidden";
            this.searchTool.SelectedDocumentName = null;
            this.searchTool.SelectedEndDateRange = new System.DateTime(((long)(0)));
            this.searchTool.SelectedKeywords = null;
            this.searchTool.SelectedOfficeID = 0;
            this.searchTool.SelectedProjectID = null;
            this.searchTool.SelectedStartDateRange = new System.DateTime(((long)(0)));
            this.searchTool.SelectedSubClass = null;
            this.searchTool.SelectedYear = null;
            this.searchTool.Size = new System.Drawing.Size(560, 218);
            this.searchTool.TabIndex = 0;
            this.searchTool.WordSearchEnt = null;
            this.searchTool.ResetSearch += new MELRILIX.Document.ClientLogic.UI.Controls.SearchTool.SearchResetEventHandler(this.documentSearchTool_DoSearch);
            this.searchTool.DoSearch += new MELRILIX.Document.ClientLogic.UI.Controls.SearchTool.SearchEntitiesUpdatedEventHandler(this.documentSearchTool_DoSearch);
            // 
            // directoryView
            // 
            this.directoryView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directoryView.Location = new System.Drawing.Point(3, 255);
            this.directoryView.Name = "directoryView";
            this.directoryView.Size = new System.Drawing.Size(639, 152);
            this.directoryView.TabIndex = 5;
            this.directoryView.DirectoryTitleEvent += new DirectoryTitleEventHandler(this.directoryView_DirectoryTitleEvent);
            this.directoryView.AddRecentFolderEvent += new AddRecentFolderEventHandler(this.directoryView_AddRecentFolderEvent);
            this.directoryView.DoubleClick += new System.EventHandler(this.directoryView_DoubleClick);
            this.directoryView.HandleCreated += new System.EventHandler(this.directoryView_HandleCreated);
            this.directoryView.RefreshSearchEvent += new RefreshSearchResultsEventHandler(this.directoryView_RefreshSearchEvent);
            this.directoryView.UpdateDirectoryViewEvent += new UpdateDirectoryViewEventHandler(this.directoryView_UpdateDirectoryViewEvent);
            // 
            // WebViewFormHost
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(645, 410);
            this.Controls.Add(this.hostTable);
            this.Name = "WebViewFormHost";
            this.Text = "FormHost";
            this.Leave += new System.EventHandler(this.WebViewFormHost_Leave);
            this.HandleCreated += new System.EventHandler(this.WebViewFormHost_HandleCreated);
            this.ADXBeforeFormShow += new AddinExpress.OL.ADXOlForm.BeforeFormShow_EventHandler(this.WebViewFormHost_ADXBeforeFormShow);
            this.ADXAfterFormShow += new AddinExpress.OL.ADXOlForm.AfterFormShow_EventHandler(this.WebViewFormHost_ADXAfterFormShow);
            this.Resize += new System.EventHandler(this.WebViewFormHost_Resize);
            this.docViewTitlePanel.ResumeLayout(false);
            this.docViewTitlePanel.PerformLayout();
            this.DocumentSearchInputPanel.ResumeLayout(false);
            this.DocumentSearchInputPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showSearchToolOption.Properties)).EndInit();
            this.hostTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
