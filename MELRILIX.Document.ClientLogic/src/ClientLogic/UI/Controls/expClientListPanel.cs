/*
 * Builds a three-tab client picker. The first tab is a tree of accounts, offices, companies,
 * client groups, clients and their template folders, read from the cached client list. The other
 * two are favorite and recent folder lists, read from XML strings kept in the user's settings.
 * Every tree node and list item carries a ClientRoutingInfo in its Tag, and selecting or
 * activating one leads to OnFolderChosen, which raises UpdateDirectoryView and, for clients and
 * coded folders, AddRecentClients. PopulateClientLists pulls the settings in and makes the first
 * tree build, and the sync button refreshes the cache through SyncService, rebuilds everything and
 * raises UpdateClientList.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.Delegates;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// The client list panel: a tab with every client (account, office, company, its client groups
    /// and clients, each client's template folders), a tab with the favorites and a tab with the
    /// recent folders. Choosing a folder raises UpdateDirectoryView with its routing information,
    /// and a client or client folder is also handed on through AddRecentClients.
    /// </summary>
    public class expClientListPanel : System.Windows.Forms.UserControl
    {
        #region Member Variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl clientListTabs;
        private System.Windows.Forms.TabPage allClientsTab;
        private System.Windows.Forms.TabPage favoritesTab;
        private System.Windows.Forms.TabPage recentFoldersTab;
        private System.Windows.Forms.TreeView clientTreeView;
        private System.Windows.Forms.ListView favoritesListView;
        private System.Windows.Forms.ListView recentFoldersListView;
        private System.Windows.Forms.ToolStrip clientListToolStrip;
        private System.Windows.Forms.ToolStripButton syncFoldersButton;
        private System.Windows.Forms.ContextMenuStrip clientTreeMenu;
        private System.Windows.Forms.ToolStripMenuItem addFavoriteMenuItem;
        private System.Windows.Forms.ContextMenuStrip favoritesMenu;
        private System.Windows.Forms.ToolStripMenuItem removeFavoriteMenuItem;
        #endregion

        #region Private Attributes
        /// <summary>
        /// Favorite entries as XML strings; after PopulateClientLists this is the same collection
        /// object as the settings' FavoritesList, so edits made here are what Save writes.
        /// </summary>
        private StringCollection favoritesList;
        /// <summary>
        /// Recent entries, oldest first; LoadFolderList walks the collection from its end so the
        /// newest is shown first.
        /// </summary>
        private StringCollection recentFolderList;
        /// <summary>
        /// Cap on how many recent entries are shown; zero or a negative value shows none.
        /// </summary>
        private int recentFoldersShown;
        private int showAlphaClientMin;
        private bool showAlphaFolders;
        private bool skipLoadingClients;
        // Set once the tree has been built, so the designer's property values rebuild nothing.
        private bool clientsLoaded;
        #endregion

        #region Events And Delegates
        /// <summary>
        /// Raised with no arguments after a sync has refreshed the cache and rebuilt the panel
        /// without an exception.
        /// </summary>
        public event UpdateClientListDelegate UpdateClientList;
        /// <summary>
        /// Raised for every chosen node or list entry except a template folder that has no code.
        /// </summary>
        public event UpdateDirectoryViewEventHandler UpdateDirectoryView;
        /// <summary>
        /// Raised only for clients and template folders; the recent list is redrawn right after it
        /// returns.
        /// </summary>
        public event AddRecentClientsEventHandler AddRecentClients;
        #endregion

        public expClientListPanel()
        {
            InitializeComponent();
        }

        #region Public Properties
        /// <summary>
        /// 0 all clients, 1 favorites, 2 recent folders (DocumentUserSettings.DefaultTabIndex).
        /// </summary>
        public int DefaultSelectedTab
        {
            get { return clientListTabs.SelectedIndex; }
            // Out-of-range values are ignored, so a stored index of 3 with three tabs leaves the
            // current tab selected.
            set { if (value >= 0 && value < clientListTabs.TabCount) clientListTabs.SelectedIndex = value; }
        }

        /// <summary>
        /// The favorite entries, one XML element per folder as DocumentFunctions.AddFavorite writes them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringCollection FavoritesList
        {
            get { return favoritesList; }
            // int.MaxValue as the count means every favorite is shown.
            set { favoritesList = value; LoadFolderList(favoritesListView, favoritesList, int.MaxValue); }
        }

        /// <summary>
        /// The recent folder entries, oldest first, as DocumentFunctions.AddRecentFolder writes them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringCollection RecentFolderList
        {
            get { return recentFolderList; }
            set { recentFolderList = value; LoadFolderList(recentFoldersListView, recentFolderList, recentFoldersShown); }
        }

        public int RecentFoldersShown
        {
            get { return recentFoldersShown; }
            // Redraws at once with the new cap, from whatever recentFolderList holds, null
            // included.
            set { recentFoldersShown = value; LoadFolderList(recentFoldersListView, recentFolderList, recentFoldersShown); }
        }

        /// <summary>
        /// With ShowAlphaFolders, a company or group holding more clients than this shows them in
        /// one folder per first letter.
        /// </summary>
        public int ShowAlphaClientMin
        {
            get { return showAlphaClientMin; }
            set { showAlphaClientMin = value; if (clientsLoaded) LoadClientTree(); }
        }

        public bool ShowAlphaFolders
        {
            get { return showAlphaFolders; }
            set { showAlphaFolders = value; if (clientsLoaded) LoadClientTree(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelectedNode
        {
            get { return clientTreeView.SelectedNode; }
            set { clientTreeView.SelectedNode = value; }
        }

        /// <summary>
        /// The chosen favorite or recent folder.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListViewItem SelectedLVItem { get; set; }

        /// <summary>
        /// While set, PopulateClientLists and RefreshDataSources leave the client tree alone.
        /// </summary>
        public bool SkipLoadingClients
        {
            get { return skipLoadingClients; }
            set { skipLoadingClients = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Takes the tab, the list sizes, the alphabetical grouping and the favorite and recent
        /// folders from the user's settings, creating the two lists there when they are missing.
        /// </summary>
        public void PopulateClientLists()
        {
            DocumentUserSettings settings = UserSessionManager.CurrentInstance.DocUserSettings;
            // Missing lists are created and stored back, so the add and remove handlers always
            // find a collection in the settings.
            if (settings.FavoritesList == null)
                settings.FavoritesList = new StringCollection();
            if (settings.RecentClientsList == null)
                settings.RecentClientsList = new StringCollection();

            DefaultSelectedTab = settings.DefaultTabIndex;
            // The backing fields are set directly and before the list setters below, so
            // RecentFolderList loads with the new cap and neither alpha setter triggers a rebuild
            // of its own.
            showAlphaClientMin = settings.ShowAlphaAfterClientCount;
            showAlphaFolders = settings.ShowAlphaAfterClientCountEnabled;
            recentFoldersShown = settings.RecentClientsShown;
            FavoritesList = settings.FavoritesList;
            RecentFolderList = settings.RecentClientsList;
            if (!skipLoadingClients)
                LoadClientTree();
        }

        /// <summary>
        /// Rebuilds the tree from UserSessionManager.ClientList and the two folder lists.
        /// </summary>
        public void RefreshDataSources()
        {
            if (!skipLoadingClients)
                LoadClientTree();
            // Favorites and recents are redrawn even while SkipLoadingClients holds the tree back.
            LoadFolderList(favoritesListView, favoritesList, int.MaxValue);
            LoadFolderList(recentFoldersListView, recentFolderList, recentFoldersShown);
        }

        /// <summary>
        /// A refresh reads the data sources again, as the client list may have been replaced.
        /// </summary>
        public override void Refresh()
        {
            // Rereads the data first, so the repaint shows the rebuilt controls.
            RefreshDataSources();
            base.Refresh();
        }

        public void DisableSyncFoldersButton()
        {
            syncFoldersButton.Enabled = false;
        }

        public void EnableSyncFoldersButton()
        {
            syncFoldersButton.Enabled = true;
        }
        #endregion

        #region Private Methods
        private void LoadClientTree()
        {
            clientListCache clientList = UserSessionManager.ClientList;
            // BeginUpdate and EndUpdate hold off repainting while the whole tree is cleared and
            // refilled.
            clientTreeView.BeginUpdate();
            clientTreeView.Nodes.Clear();
            foreach (clientListCache.AccountRow account in clientList.Account)
            {
                // Account nodes carry office 0 and no company, as they sit above both.
                TreeNode accountNode = AddNode(clientTreeView.Nodes, account.FirmName, "Account", 0, null);
                // The office filter is a DataTable.Select expression built from the numeric
                // AccountID, with rows sorted by OfficeName.
                foreach (clientListCache.OfficeRow office in clientList.Office.Select("AccountID = " + account.AccountID, "OfficeName"))
                {
                    TreeNode officeNode = AddNode(accountNode.Nodes, office.OfficeName, "Office", office.OfficeID, null);
                    foreach (clientListCache.CompanyRow company in office.GetCompanyRows())
                    {
                        TreeNode companyNode = AddNode(officeNode.Nodes, company.CompanyName, "Company", office.OfficeID, company.CompanyID);
                        foreach (clientListCache.ClientGroupRow clientGroup in clientList.ClientGroup.Select("CompanyRowID = " + company.CompanyRowID, "ClientGroupName"))
                        {
                            TreeNode groupNode = AddNode(companyNode.Nodes, clientGroup.ClientGroupName, "ClientGroup", office.OfficeID, company.CompanyID);
                            // A group's clients must match both the company row and the group id.
                            AddClientNodes(groupNode, clientList.Client.Select("CompanyRowID = " + company.CompanyRowID + " AND ClientGroup = " + clientGroup.ClientGroupID, "ClientName"));
                        }
                        // This filter uses CompanyRowID alone, so it takes every client row of the
                        // company, whether or not it belongs to a group.
                        AddClientNodes(companyNode, clientList.Client.Select("CompanyRowID = " + company.CompanyRowID, "ClientName"));
                    }
                    // Offices and accounts open expanded; companies and everything below them stay
                    // collapsed.
                    officeNode.Expand();
                }
                accountNode.Expand();
            }
            clientTreeView.EndUpdate();
            clientsLoaded = true;
        }

        /// <summary>
        /// Adds the clients under parent, in one folder per first letter when there are more than
        /// ShowAlphaClientMin of them (names not starting with a letter go under "#").
        /// </summary>
        private void AddClientNodes(TreeNode parent, System.Data.DataRow[] clients)
        {
            // Every parent passed here was made by AddNode, so its Tag is a ClientRoutingInfo
            // whose office and company ids the children inherit.
            ClientRoutingInfo parentInfo = (ClientRoutingInfo)parent.Tag;
            // Only this parent's clients are counted: with ShowAlphaClientMin at 20, 21 clients
            // are grouped by letter and 20 are not.
            bool alphaFolders = showAlphaFolders && clients.Length > showAlphaClientMin;
            foreach (clientListCache.ClientRow client in clients)
            {
                TreeNodeCollection nodes = parent.Nodes;
                if (alphaFolders)
                {
                    // For example, "acme" goes under "A", while "3M" or an empty name goes under
                    // "#".
                    string letter = client.ClientName.Length > 0 && char.IsLetter(client.ClientName[0]) ? char.ToUpper(client.ClientName[0]).ToString() : "#";
                    // The indexer looks the key up by node Name, which AddNode leaves unset; the
                    // next line sets it, so later clients with the same letter find this folder
                    // instead of adding another.
                    TreeNode alphaNode = parent.Nodes[letter] ?? AddNode(parent.Nodes, letter, "AlphaFolder", parentInfo.OfficeId, parentInfo.CompanyId);
                    alphaNode.Name = letter;
                    nodes = alphaNode.Nodes;
                }
                // Letter folders are not part of the routing, so the client keeps the parent's
                // office and company.
                TreeNode clientNode = AddNode(nodes, client.ClientName, "Client", parentInfo.OfficeId, parentInfo.CompanyId);
                ((ClientRoutingInfo)clientNode.Tag).ClientGuid = client.ClientGuid;
                if (client.CompanyTemplatesRow != null && !string.IsNullOrEmpty(client.CompanyTemplatesRow.Template))
                {
                    XmlDocument template = new XmlDocument();
                    // With no resolver set, a DTD or external reference in the template is not
                    // fetched.
                    template.XmlResolver = null;
                    // A template that is not well-formed makes LoadXml throw, and nothing in the
                    // tree build catches it.
                    template.LoadXml(client.CompanyTemplatesRow.Template);
                    AddFolderNodes(clientNode, template.DocumentElement);
                }
            }
        }

        /// <summary>
        /// Adds a node per template folder (d[@n, @c]); a folder without a code only holds others.
        /// </summary>
        private void AddFolderNodes(TreeNode parent, XmlNode templateNode)
        {
            // Folder nodes inherit the office, company and client guid of the node they hang
            // under.
            ClientRoutingInfo parentInfo = (ClientRoutingInfo)parent.Tag;
            // Only direct d children are taken at each level; the recursive call below walks the
            // deeper ones.
            foreach (XmlNode folder in templateNode.SelectNodes("d"))
            {
                // The n attribute is read without a check, so a d element lacking it throws here.
                TreeNode folderNode = AddNode(parent.Nodes, folder.Attributes["n"].Value, "d", parentInfo.OfficeId, parentInfo.CompanyId);
                ClientRoutingInfo info = (ClientRoutingInfo)folderNode.Tag;
                info.ClientGuid = parentInfo.ClientGuid;
                // -1 marks a folder with no code, which OnFolderChosen ignores and the tree menu
                // refuses; a c value that is not an integer makes int.Parse throw.
                info.FolderCode = folder.Attributes["c"] != null ? int.Parse(folder.Attributes["c"].Value) : -1;
                AddFolderNodes(folderNode, folder);
            }
        }

        /// <summary>
        /// Gives every node its own ClientRoutingInfo, so handlers can cast Tag without a check;
        /// FolderName is the text shown.
        /// </summary>
        private TreeNode AddNode(TreeNodeCollection nodes, string text, string nodeName, int officeId, string companyId)
        {
            ClientRoutingInfo info = new ClientRoutingInfo();
            info.ClientListNodeName = nodeName;
            info.OfficeId = officeId;
            info.CompanyId = companyId;
            info.FolderName = text;
            TreeNode node = nodes.Add(text);
            node.Tag = info;
            return node;
        }

        /// <summary>
        /// Shows the newest count entries of a folder list, newest first.
        /// </summary>
        private void LoadFolderList(ListView listView, StringCollection entries, int count)
        {
            listView.Items.Clear();
            if (entries == null)
                return;
            // Walks back from the newest end and stops once count items are shown: with 10 entries
            // and a count of 4, entries 9 down to 6 appear.
            for (int i = entries.Count - 1; i >= 0 && listView.Items.Count < count; i--)
            {
                XmlDocument entry = new XmlDocument();
                // Each entry is its own XML document; the //name lookups match at any depth, and a
                // missing element leaves SelectSingleNode null, so reading InnerText throws.
                entry.LoadXml(entries[i]);
                ClientRoutingInfo info = new ClientRoutingInfo();
                info.ClientGuid = new Guid(entry.SelectSingleNode("//clientGuid").InnerText);
                info.ClientListNodeName = entry.SelectSingleNode("//clientListNodeName").InnerText;
                info.FolderCode = int.Parse(entry.SelectSingleNode("//folderCode").InnerText);
                info.NodeXPath = entry.SelectSingleNode("//nodeXPath").InnerText;
                info.OfficeId = int.Parse(entry.SelectSingleNode("//officeId").InnerText);
                // The shown name is the root element's Name attribute; CompanyId is not filled in
                // for list items.
                info.FolderName = entry.DocumentElement.GetAttribute("Name");
                ListViewItem item = listView.Items.Add(info.FolderName);
                item.Tag = info;
                // The raw entry string is kept as the item's Name, so removal can find that exact
                // string in the collection.
                item.Name = entries[i];
            }
        }

        private void OnFolderChosen(ClientRoutingInfo info)
        {
            // A code-less template folder only groups others, so choosing it raises nothing.
            if (info.ClientListNodeName == "d" && info.FolderCode < 0)
                return;
            UpdateDirectoryViewArgs args = new UpdateDirectoryViewArgs();
            args.UpdatedClientRoutingInfo = info;
            args.DirectoryTitle = info.FolderName;
            if (UpdateDirectoryView != null)
                UpdateDirectoryView(this, args);
            // Only clients and coded folders count as recent; accounts, offices, companies, groups
            // and letter folders do not.
            if ((info.ClientListNodeName == "Client" || info.ClientListNodeName == "d") && AddRecentClients != null)
            {
                RecentFolderEventArgs recentArgs = new RecentFolderEventArgs();
                recentArgs.ClientInfo = info;
                recentArgs.FolderName = info.FolderName;
                AddRecentClients(this, recentArgs);
                // Redrawn after the handler returns, so the list shows recentFolderList as the
                // handler left it.
                LoadFolderList(recentFoldersListView, recentFolderList, recentFoldersShown);
            }
        }

        private void clientTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // AfterSelect also fires for selections made in code, including the right-click below,
            // so those open the folder too.
            OnFolderChosen((ClientRoutingInfo)e.Node.Tag);
        }

        private void folderListView_ItemActivate(object sender, EventArgs e)
        {
            // If no item has focus, nothing is opened.
            SelectedLVItem = ((ListView)sender).FocusedItem;
            if (SelectedLVItem != null)
                OnFolderChosen((ClientRoutingInfo)SelectedLVItem.Tag);
        }

        private void clientTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right-clicking selects the node first, so the context menu and its Add handler act
            // on the node under the mouse.
            if (e.Button == MouseButtons.Right)
                clientTreeView.SelectedNode = e.Node;
        }

        private void clientTreeMenu_Opening(object sender, CancelEventArgs e)
        {
            ClientRoutingInfo info = clientTreeView.SelectedNode == null ? null : (ClientRoutingInfo)clientTreeView.SelectedNode.Tag;
            // The menu opens only for a client or a coded template folder, the same kinds
            // OnFolderChosen records as recent.
            e.Cancel = info == null || !(info.ClientListNodeName == "Client" || (info.ClientListNodeName == "d" && info.FolderCode >= 0));
        }

        private void addFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedNode is set here, because the Opening check cancels the menu when no node is
            // selected.
            DocumentFunctions.AddFavorite((ClientRoutingInfo)clientTreeView.SelectedNode.Tag);
            // Going through the setter stores the settings' collection and redraws the favorites
            // from it.
            FavoritesList = UserSessionManager.CurrentInstance.DocUserSettings.FavoritesList;
        }

        private void removeFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the first entry equal to the item's raw string; with MultiSelect off, at
            // most one item is selected.
            foreach (ListViewItem item in favoritesListView.SelectedItems)
                favoritesList.Remove(item.Name);
            // Saving works because favoritesList is the settings' own collection once it has been
            // assigned from them.
            UserSessionManager.CurrentInstance.DocUserSettings.Save();
            LoadFolderList(favoritesListView, favoritesList, int.MaxValue);
        }

        /// <summary>
        /// Brings the cached client list up to date with the server and shows it.
        /// </summary>
        private void syncFoldersButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // The button stays disabled during the call so a second sync cannot start; the finally
            // block restores it even after an error.
            DisableSyncFoldersButton();
            try
            {
                // The cache is refreshed first, so RefreshDataSources rebuilds from the new client
                // list.
                new SyncService().RefreshClientList();
                RefreshDataSources();
                if (UpdateClientList != null)
                    UpdateClientList();
            }
            catch (Exception ex)
            {
                // Errors are logged and UpdateClientList is not raised; the tree is left as it
                // stood when the exception was thrown.
                LogFunctions.WriteLog(ex, true);
            }
            finally
            {
                EnableSyncFoldersButton();
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Both list views share folderListView_ItemActivate, and only the favorites list gets the
        /// remove menu. The tool strip is added after the tab control so its docked edge is laid
        /// out before the tabs fill the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.clientListTabs = new System.Windows.Forms.TabControl();
            this.allClientsTab = new System.Windows.Forms.TabPage();
            this.favoritesTab = new System.Windows.Forms.TabPage();
            this.recentFoldersTab = new System.Windows.Forms.TabPage();
            this.clientTreeView = new System.Windows.Forms.TreeView();
            this.favoritesListView = new System.Windows.Forms.ListView();
            this.recentFoldersListView = new System.Windows.Forms.ListView();
            this.clientListToolStrip = new System.Windows.Forms.ToolStrip();
            this.syncFoldersButton = new System.Windows.Forms.ToolStripButton();
            this.clientTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.favoritesMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // clientListToolStrip
            // 
            this.syncFoldersButton.Name = "syncFoldersButton";
            this.syncFoldersButton.Text = "Sync Folders";
            this.syncFoldersButton.ToolTipText = "Update the client list from the server";
            this.syncFoldersButton.Click += new System.EventHandler(this.syncFoldersButton_Click);
            this.clientListToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.clientListToolStrip.Items.Add(this.syncFoldersButton);
            this.clientListToolStrip.Name = "clientListToolStrip";
            // 
            // clientTreeView
            // 
            this.addFavoriteMenuItem.Text = "Add to Favorites";
            this.addFavoriteMenuItem.Click += new System.EventHandler(this.addFavoriteMenuItem_Click);
            this.clientTreeMenu.Items.Add(this.addFavoriteMenuItem);
            this.clientTreeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.clientTreeMenu_Opening);
            this.clientTreeView.ContextMenuStrip = this.clientTreeMenu;
            this.clientTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientTreeView.HideSelection = false;
            this.clientTreeView.Name = "clientTreeView";
            this.clientTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.clientTreeView_AfterSelect);
            this.clientTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.clientTreeView_NodeMouseClick);
            // 
            // favoritesListView, recentFoldersListView
            // 
            this.removeFavoriteMenuItem.Text = "Remove from Favorites";
            this.removeFavoriteMenuItem.Click += new System.EventHandler(this.removeFavoriteMenuItem_Click);
            this.favoritesMenu.Items.Add(this.removeFavoriteMenuItem);
            this.favoritesListView.ContextMenuStrip = this.favoritesMenu;
            foreach (ListView listView in new ListView[] { this.favoritesListView, this.recentFoldersListView })
            {
                listView.Dock = System.Windows.Forms.DockStyle.Fill;
                listView.View = System.Windows.Forms.View.List;
                listView.MultiSelect = false;
                listView.HideSelection = false;
                listView.ItemActivate += new System.EventHandler(this.folderListView_ItemActivate);
            }
            // 
            // clientListTabs
            // 
            this.allClientsTab.Text = "All Clients";
            this.allClientsTab.Controls.Add(this.clientTreeView);
            this.favoritesTab.Text = "Favorites";
            this.favoritesTab.Controls.Add(this.favoritesListView);
            this.recentFoldersTab.Text = "Recent Folders";
            this.recentFoldersTab.Controls.Add(this.recentFoldersListView);
            this.clientListTabs.Controls.Add(this.allClientsTab);
            this.clientListTabs.Controls.Add(this.favoritesTab);
            this.clientListTabs.Controls.Add(this.recentFoldersTab);
            this.clientListTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientListTabs.Name = "clientListTabs";
            // 
            // expClientListPanel
            // 
            this.Controls.Add(this.clientListTabs);
            this.Controls.Add(this.clientListToolStrip);
            this.Name = "expClientListPanel";
            this.Size = new System.Drawing.Size(168, 228);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the two context menus, which were created with it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
