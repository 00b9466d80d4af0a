namespace DocumentExplorer
{
    partial class docExplorerBrowser
    {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(docExplorerBrowser));
            this.searchToolDocExplorerSplitPanel = new System.Windows.Forms.SplitContainer();
            this.localRemoteSplitPanel = new System.Windows.Forms.SplitContainer();
            this.localDriveDirectorySplitPanel = new System.Windows.Forms.SplitContainer();
            this.localHostTreeView = new System.Windows.Forms.TreeView();
            this.vistaDefaultIcons = new System.Windows.Forms.ImageList(this.components);
            this.localDriveListView = new System.Windows.Forms.ListView();
            this.largeIconList = new System.Windows.Forms.ImageList(this.components);
            this.smallIconList = new System.Windows.Forms.ImageList(this.components);
            this.clientListDocGridSplitPanel = new System.Windows.Forms.SplitContainer();
            this.clientListPanel = new MELRILIX.Document.ClientLogic.UI.Controls.expClientListPanel();
            this.documentGrid = new MELRILIX.Document.ClientLogic.UI.Controls.directoryGrid();
            this.vertSearchTool = new MELRILIX.Document.ClientLogic.UI.Controls.VertSearchTool();
            this.searchActivateButton = new System.Windows.Forms.Button();
            this.docExplorerMenu = new System.Windows.Forms.MenuStrip();
            this.backgroundServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.explorerBodyLayoutTable = new System.Windows.Forms.TableLayoutPanel();
            this.docStatusStrip = new System.Windows.Forms.StatusStrip();
            this.ConnectionStatusIndicator = new System.Windows.Forms.ToolStripStatusLabel();
            this.docStatusStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.searchToolDocExplorerSplitPanel.Panel1.SuspendLayout();
            this.searchToolDocExplorerSplitPanel.Panel2.SuspendLayout();
            this.searchToolDocExplorerSplitPanel.SuspendLayout();
            this.localRemoteSplitPanel.Panel1.SuspendLayout();
            this.localRemoteSplitPanel.Panel2.SuspendLayout();
            this.localRemoteSplitPanel.SuspendLayout();
            this.localDriveDirectorySplitPanel.Panel1.SuspendLayout();
            this.localDriveDirectorySplitPanel.Panel2.SuspendLayout();
            this.localDriveDirectorySplitPanel.SuspendLayout();
            this.clientListDocGridSplitPanel.Panel1.SuspendLayout();
            this.clientListDocGridSplitPanel.Panel2.SuspendLayout();
            this.clientListDocGridSplitPanel.SuspendLayout();
            this.docExplorerMenu.SuspendLayout();
            this.explorerBodyLayoutTable.SuspendLayout();
            this.docStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchToolDocExplorerSplitPanel
            // 
            this.searchToolDocExplorerSplitPanel.AllowDrop = true;
            this.searchToolDocExplorerSplitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchToolDocExplorerSplitPanel.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.searchToolDocExplorerSplitPanel.Location = new System.Drawing.Point(3, 27);
            this.searchToolDocExplorerSplitPanel.Name = "searchToolDocExplorerSplitPanel";
            // 
            // searchToolDocExplorerSplitPanel.Panel1
            // 
            this.searchToolDocExplorerSplitPanel.Panel1.AllowDrop = true;
            this.searchToolDocExplorerSplitPanel.Panel1.Controls.Add(this.localRemoteSplitPanel);
            // 
            // searchToolDocExplorerSplitPanel.Panel2
            // 
            this.searchToolDocExplorerSplitPanel.Panel2.AutoScroll = true;
            this.searchToolDocExplorerSplitPanel.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.searchToolDocExplorerSplitPanel.Panel2.Controls.Add(this.vertSearchTool);
            this.searchToolDocExplorerSplitPanel.Panel2.Controls.Add(this.searchActivateButton);
            this.searchToolDocExplorerSplitPanel.Panel2.DoubleClick += new System.EventHandler(this.searchToolDocExplorerSplitPanel_Panel2_DoubleClick);
            this.searchToolDocExplorerSplitPanel.Panel2.Click += new System.EventHandler(this.searchToolDocExplorerSplitPanel_Panel2_Click);
            this.searchToolDocExplorerSplitPanel.Panel2MinSize = 22;
            this.searchToolDocExplorerSplitPanel.Size = new System.Drawing.Size(780, 413);
            this.searchToolDocExplorerSplitPanel.SplitterDistance = 573;
            this.searchToolDocExplorerSplitPanel.SplitterWidth = 2;
            this.searchToolDocExplorerSplitPanel.TabIndex = 1;
            this.searchToolDocExplorerSplitPanel.Click += new System.EventHandler(this.searchToolDocExplorerSplitPanel_Click);
            // 
            // localRemoteSplitPanel
            // 
            this.localRemoteSplitPanel.AllowDrop = true;
            this.localRemoteSplitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localRemoteSplitPanel.Location = new System.Drawing.Point(0, 0);
            this.localRemoteSplitPanel.Name = "localRemoteSplitPanel";
            this.localRemoteSplitPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // localRemoteSplitPanel.Panel1
            // 
            this.localRemoteSplitPanel.Panel1.Controls.Add(this.localDriveDirectorySplitPanel);
            // 
            // localRemoteSplitPanel.Panel2
            // 
            this.localRemoteSplitPanel.Panel2.AllowDrop = true;
            this.localRemoteSplitPanel.Panel2.Controls.Add(this.clientListDocGridSplitPanel);
            this.localRemoteSplitPanel.Size = new System.Drawing.Size(573, 413);
            this.localRemoteSplitPanel.SplitterDistance = 181;
            this.localRemoteSplitPanel.TabIndex = 0;
            // 
            // localDriveDirectorySplitPanel
            // 
            this.localDriveDirectorySplitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localDriveDirectorySplitPanel.Location = new System.Drawing.Point(0, 0);
            this.localDriveDirectorySplitPanel.Name = "localDriveDirectorySplitPanel";
            // 
            // localDriveDirectorySplitPanel.Panel1
            // 
            this.localDriveDirectorySplitPanel.Panel1.Controls.Add(this.localHostTreeView);
            // 
            // localDriveDirectorySplitPanel.Panel2
            // 
            this.localDriveDirectorySplitPanel.Panel2.Controls.Add(this.localDriveListView);
            this.localDriveDirectorySplitPanel.Size = new System.Drawing.Size(573, 181);
            this.localDriveDirectorySplitPanel.SplitterDistance = 168;
            this.localDriveDirectorySplitPanel.TabIndex = 0;
            // 
            // localHostTreeView
            // 
            this.localHostTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localHostTreeView.ImageKey = "Folder_Closed.png";
            this.localHostTreeView.ImageList = this.vistaDefaultIcons;
            this.localHostTreeView.Location = new System.Drawing.Point(0, 0);
            this.localHostTreeView.Name = "localHostTreeView";
            this.localHostTreeView.SelectedImageKey = "Folder_Open.png";
            this.localHostTreeView.Size = new System.Drawing.Size(168, 181);
            this.localHostTreeView.TabIndex = 0;
            this.localHostTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.localHostTreeView_BeforeExpand);
            this.localHostTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.localHostTreeView_BeforeSelect);
            // 
            // vistaDefaultIcons
            // 
            this.vistaDefaultIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("vistaDefaultIcons.ImageStream")));
            this.vistaDefaultIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.vistaDefaultIcons.Images.SetKeyName(0, "CD_Drive.png");
            this.vistaDefaultIcons.Images.SetKeyName(1, "cellphone.png");
            this.vistaDefaultIcons.Images.SetKeyName(2, "Computer.png");
            this.vistaDefaultIcons.Images.SetKeyName(3, "DisconnectedDrive.png");
            this.vistaDefaultIcons.Images.SetKeyName(4, "dvddrive.png");
            this.vistaDefaultIcons.Images.SetKeyName(5, "EmptyDrive.png");
            this.vistaDefaultIcons.Images.SetKeyName(6, "Folder_Closed.png");
            this.vistaDefaultIcons.Images.SetKeyName(7, "Folder_Open.png");
            this.vistaDefaultIcons.Images.SetKeyName(8, "foldergreen.png");
            this.vistaDefaultIcons.Images.SetKeyName(9, "Generic_Device.png");
            this.vistaDefaultIcons.Images.SetKeyName(10, "Hard_Drive.png");
            this.vistaDefaultIcons.Images.SetKeyName(11, "Network_Drive.png");
            this.vistaDefaultIcons.Images.SetKeyName(12, "UnknownDrive.png");
            // 
            // localDriveListView
            // 
            this.localDriveListView.AllowColumnReorder = true;
            this.localDriveListView.AllowDrop = true;
            this.localDriveListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localDriveListView.LargeImageList = this.largeIconList;
            this.localDriveListView.Location = new System.Drawing.Point(0, 0);
            this.localDriveListView.Name = "localDriveListView";
            this.localDriveListView.Size = new System.Drawing.Size(401, 181);
            this.localDriveListView.SmallImageList = this.smallIconList;
            this.localDriveListView.TabIndex = 0;
            this.localDriveListView.UseCompatibleStateImageBehavior = false;
            this.localDriveListView.View = System.Windows.Forms.View.List;
            this.localDriveListView.ItemActivate += new System.EventHandler(this.localDriveListView_ItemActivate);
            this.localDriveListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.localDriveListView_ItemDrag);
            // 
            // largeIconList
            // 
            this.largeIconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.largeIconList.ImageSize = new System.Drawing.Size(32, 32);
            this.largeIconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // smallIconList
            // 
            this.smallIconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.smallIconList.ImageSize = new System.Drawing.Size(16, 16);
            this.smallIconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // clientListDocGridSplitPanel
            // 
            this.clientListDocGridSplitPanel.AllowDrop = true;
            this.clientListDocGridSplitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientListDocGridSplitPanel.Location = new System.Drawing.Point(0, 0);
            this.clientListDocGridSplitPanel.Name = "clientListDocGridSplitPanel";
            // 
            // clientListDocGridSplitPanel.Panel1
            // 
            this.clientListDocGridSplitPanel.Panel1.Controls.Add(this.clientListPanel);
            // 
            // clientListDocGridSplitPanel.Panel2
            // 
            this.clientListDocGridSplitPanel.Panel2.AutoScroll = true;
            this.clientListDocGridSplitPanel.Panel2.Controls.Add(this.documentGrid);
            this.clientListDocGridSplitPanel.Size = new System.Drawing.Size(573, 228);
            this.clientListDocGridSplitPanel.SplitterDistance = 168;
            this.clientListDocGridSplitPanel.TabIndex = 0;
            // 
            // clientListPanel
            // 
            this.clientListPanel.AllowDrop = true;
            this.clientListPanel.AutoSize = true;
            this.clientListPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clientListPanel.DefaultSelectedTab = 0;
            this.clientListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientListPanel.FavoritesList = null;
            this.clientListPanel.Location = new System.Drawing.Point(0, 0);
            this.clientListPanel.MinimumSize = new System.Drawing.Size(120, 120);
            this.clientListPanel.Name = "clientListPanel";
            this.clientListPanel.RecentFolderList = null;
            this.clientListPanel.RecentFoldersShown = 0;
            this.clientListPanel.SelectedLVItem = null;
            this.clientListPanel.SelectedNode = null;
            this.clientListPanel.ShowAlphaClientMin = 0;
            this.clientListPanel.ShowAlphaFolders = false;
            this.clientListPanel.Size = new System.Drawing.Size(168, 228);
            this.clientListPanel.TabIndex = 0;
            this.clientListPanel.UpdateClientList += new MELRILIX.Document.ClientLogic.Delegates.UpdateClientListDelegate(this.clientListPanel_UpdateClientList);
            this.clientListPanel.UpdateDirectoryView += new MELRILIX.Document.ClientLogic.UI.Controls.UpdateDirectoryViewEventHandler(this.clientListPanel_UpdatedocumentGrid);
            this.clientListPanel.AddRecentClients += new MELRILIX.Document.ClientLogic.Delegates.AddRecentClientsEventHandler(this.clientListPanel_AddRecentClients);
            // 
            // documentGrid
            // 
            this.documentGrid.Appearance.BackColor = System.Drawing.Color.White;
            this.documentGrid.Appearance.ForeColor = System.Drawing.Color.White;
            this.documentGrid.Appearance.Options.UseBackColor = true;
            this.documentGrid.Appearance.Options.UseForeColor = true;
            this.documentGrid.AutoScroll = true;
            this.documentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentGrid.Location = new System.Drawing.Point(0, 0);
            this.documentGrid.LookAndFeel.SkinName = "Blue";
            this.documentGrid.LookAndFeel.UseWindowsXPTheme = true;
            this.documentGrid.Name = "documentGrid";
            this.documentGrid.Size = new System.Drawing.Size(401, 228);
            this.documentGrid.TabIndex = 0;
            this.documentGrid.PerformDirectEdit += new MELRILIX.Document.ClientLogic.UI.Controls.PerformDirectEditEventHandler(this.documentGrid_PerformDirectEdit);
            this.documentGrid.Load += new System.EventHandler(this.documentGrid_Load_1);
            this.documentGrid.DirectoryTitleEvent += new MELRILIX.Document.ClientLogic.UI.Controls.DirectoryTitleEventHandler(this.documentGrid_DirectoryTitleEvent);
            this.documentGrid.AddRecentFolderEvent += new MELRILIX.Document.ClientLogic.UI.Controls.AddRecentFolderEventHandler(this.documentGrid_AddRecentFolderEvent);
            this.documentGrid.CompleteDirectEdit += new MELRILIX.Document.ClientLogic.UI.Controls.DirectEditCompleteEventHandler(this.documentGrid_CompleteDirectEdit);
            this.documentGrid.UpdateDirectoryViewEvent += new MELRILIX.Document.ClientLogic.UI.Controls.UpdateDirectoryViewEventHandler(this.documentGrid_UpdateDirectoryViewEvent);
            // 
            // vertSearchTool
            // 
            this.vertSearchTool.AutoScroll = true;
            this.vertSearchTool.ClientSearchEnt = null;
            this.vertSearchTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.vertSearchTool.DocSearchEnt = null;
            this.vertSearchTool.Enabled = false;
            this.vertSearchTool.Location = new System.Drawing.Point(22, 0);
            this.vertSearchTool.Name = "vertSearchTool";
            this.vertSearchTool.SelectedClass = null;
            this.vertSearchTool.SelectedClientGuid = null;
            this.vertSearchTool.SelectedCompanyID = null;
            this.vertSearchTool.SelectedDirectory = "hidden";
            this.vertSearchTool.SelectedDocumentName = null;
            this.vertSearchTool.SelectedEndDateRange = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.vertSearchTool.SelectedKeywords = null;
            this.vertSearchTool.SelectedOfficeID = ((short)(0));
            this.vertSearchTool.SelectedProjectID = null;
            this.vertSearchTool.SelectedSearchWord = null;
            this.vertSearchTool.SelectedStartDateRange = new System.DateTime(((long)(0)));
            this.vertSearchTool.SelectedSubClass = null;
            this.vertSearchTool.SelectedYear = null;
            this.vertSearchTool.Size = new System.Drawing.Size(166, 598);
            this.vertSearchTool.TabIndex = 2;
            this.vertSearchTool.WordSearchEnt = null;
            this.vertSearchTool.Load += new System.EventHandler(this.vertSearchTool_Load);
            this.vertSearchTool.DoWordSearch += new MELRILIX.Document.ClientLogic.UI.Controls.SearchEntitiesUpdatedEventHandler(this.vertSearchTool_DoWordSearch);
            this.vertSearchTool.ResetSearch += new MELRILIX.Document.ClientLogic.UI.Controls.SearchResetEventHandler(this.vertSearchTool_ResetSearch);
            this.vertSearchTool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vertSearchTool_KeyPress);
            this.vertSearchTool.DoSearch += new MELRILIX.Document.ClientLogic.UI.Controls.SearchEntitiesUpdatedEventHandler(this.vertSearchTool_DoSearch);
            // 
            // searchActivateButton
            // 
            this.searchActivateButton.BackgroundImage = global::DocumentExplorer.Properties.Resources.verticalMELRILIXRibbon;
            this.searchActivateButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.searchActivateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchActivateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchActivateButton.ForeColor = System.Drawing.Color.White;
            this.searchActivateButton.Image = global::DocumentExplorer.Properties.Resources.vertSearchLabel;
            this.searchActivateButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.searchActivateButton.Location = new System.Drawing.Point(0, 0);
            this.searchActivateButton.Name = "searchActivateButton";
            this.searchActivateButton.Size = new System.Drawing.Size(22, 598);
            this.searchActivateButton.TabIndex = 1;
            this.searchActivateButton.UseVisualStyleBackColor = true;
            this.searchActivateButton.Click += new System.EventHandler(this.searchActivateButton_Click);
            // 
            // docExplorerMenu
            // 
            this.docExplorerMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.docExplorerMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backgroundServiceToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.syncToolStripMenuItem});
            this.docExplorerMenu.Location = new System.Drawing.Point(0, 0);
            this.docExplorerMenu.Name = "docExplorerMenu";
            this.docExplorerMenu.Size = new System.Drawing.Size(786, 24);
            this.docExplorerMenu.TabIndex = 0;
            this.docExplorerMenu.Text = "docExplorerMenu";
            // 
            // backgroundServiceToolStripMenuItem
            // 
            this.backgroundServiceToolStripMenuItem.Name = "backgroundServiceToolStripMenuItem";
            this.backgroundServiceToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.backgroundServiceToolStripMenuItem.Text = "Settings";
            this.backgroundServiceToolStripMenuItem.Click += new System.EventHandler(this.backgroundServiceToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpToolStripMenuItem.Image = global::DocumentExplorer.Properties.Resources.help_button_24;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // syncToolStripMenuItem
            // 
            this.syncToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataFilesToolStripMenuItem,
            this.clientListToolStripMenuItem});
            this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
            this.syncToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.syncToolStripMenuItem.Text = "Sync";
            // 
            // dataFilesToolStripMenuItem
            // 
            this.dataFilesToolStripMenuItem.Name = "dataFilesToolStripMenuItem";
            this.dataFilesToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.dataFilesToolStripMenuItem.Text = "Data Files";
            this.dataFilesToolStripMenuItem.Click += new System.EventHandler(this.dataFilesToolStripMenuItem_Click);
            // 
            // clientListToolStripMenuItem
            // 
            this.clientListToolStripMenuItem.Name = "clientListToolStripMenuItem";
            this.clientListToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.clientListToolStripMenuItem.Text = "Client List";
            this.clientListToolStripMenuItem.Click += new System.EventHandler(this.clientListToolStripMenuItem_Click);
            // 
            // explorerBodyLayoutTable
            // 
            this.explorerBodyLayoutTable.AllowDrop = true;
            this.explorerBodyLayoutTable.ColumnCount = 1;
            this.explorerBodyLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.explorerBodyLayoutTable.Controls.Add(this.docStatusStrip, 0, 2);
            this.explorerBodyLayoutTable.Controls.Add(this.docExplorerMenu, 0, 0);
            this.explorerBodyLayoutTable.Controls.Add(this.searchToolDocExplorerSplitPanel, 0, 1);
            this.explorerBodyLayoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerBodyLayoutTable.Location = new System.Drawing.Point(0, 0);
            this.explorerBodyLayoutTable.Name = "explorerBodyLayoutTable";
            this.explorerBodyLayoutTable.RowCount = 3;
            this.explorerBodyLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.explorerBodyLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.explorerBodyLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.explorerBodyLayoutTable.Size = new System.Drawing.Size(784, 464);
            this.explorerBodyLayoutTable.TabIndex = 4;
            // 
            // docStatusStrip
            // 
            this.docStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectionStatusIndicator,
            this.docStatusStripLabel});
            this.docStatusStrip.Location = new System.Drawing.Point(0, 443);
            this.docStatusStrip.Name = "docStatusStrip";
            this.docStatusStrip.Size = new System.Drawing.Size(786, 21);
            this.docStatusStrip.TabIndex = 3;
            this.docStatusStrip.Text = "statusStrip1";
            // 
            // ConnectionStatusIndicator
            // 
            this.ConnectionStatusIndicator.Image = global::DocumentExplorer.Properties.Resources.OnlineIndicator;
            this.ConnectionStatusIndicator.Name = "ConnectionStatusIndicator";
            this.ConnectionStatusIndicator.Size = new System.Drawing.Size(16, 16);
            // 
            // docStatusStripLabel
            // 
            this.docStatusStripLabel.Name = "docStatusStripLabel";
            this.docStatusStripLabel.Size = new System.Drawing.Size(129, 16);
            this.docStatusStripLabel.Text = "Document Status Label";
            // 
            // docExplorerBrowser
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 464);
            this.Controls.Add(this.explorerBodyLayoutTable);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 429);
            this.Name = "docExplorerBrowser";
            this.Text = "ProSystem fx Document Explorer";
            this.Load += new System.EventHandler(this.docExplorerBrowser_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.docExplorerBrowser_FormClosing);
            this.searchToolDocExplorerSplitPanel.Panel1.ResumeLayout(false);
            this.searchToolDocExplorerSplitPanel.Panel2.ResumeLayout(false);
            this.searchToolDocExplorerSplitPanel.ResumeLayout(false);
            this.localRemoteSplitPanel.Panel1.ResumeLayout(false);
            this.localRemoteSplitPanel.Panel2.ResumeLayout(false);
            this.localRemoteSplitPanel.ResumeLayout(false);
            this.localDriveDirectorySplitPanel.Panel1.ResumeLayout(false);
            this.localDriveDirectorySplitPanel.Panel2.ResumeLayout(false);
            this.localDriveDirectorySplitPanel.ResumeLayout(false);
            this.clientListDocGridSplitPanel.Panel1.ResumeLayout(false);
            this.clientListDocGridSplitPanel.Panel1.PerformLayout();
            this.clientListDocGridSplitPanel.Panel2.ResumeLayout(false);
            this.clientListDocGridSplitPanel.ResumeLayout(false);
            this.docExplorerMenu.ResumeLayout(false);
            this.docExplorerMenu.PerformLayout();
            this.explorerBodyLayoutTable.ResumeLayout(false);
            this.explorerBodyLayoutTable.PerformLayout();
            this.docStatusStrip.ResumeLayout(false);
            this.docStatusStrip.PerformLayout();
            this.ResumeLayout(false);

      }
      #endregion

      #region Controls
      private System.Windows.Forms.SplitContainer searchToolDocExplorerSplitPanel;
      private System.Windows.Forms.SplitContainer localRemoteSplitPanel;
      private System.Windows.Forms.SplitContainer clientListDocGridSplitPanel;
      private System.Windows.Forms.SplitContainer localDriveDirectorySplitPanel;
      private MELRILIX.Document.ClientLogic.UI.Controls.directoryGrid documentGrid;
      private System.Windows.Forms.TreeView localHostTreeView;
      private System.Windows.Forms.ListView localDriveListView;
      private MELRILIX.Document.ClientLogic.UI.Controls.expClientListPanel clientListPanel;
      private System.Windows.Forms.MenuStrip docExplorerMenu;
      private System.Windows.Forms.ToolStripMenuItem backgroundServiceToolStripMenuItem;
      private System.Windows.Forms.TableLayoutPanel explorerBodyLayoutTable;
      private System.Windows.Forms.StatusStrip docStatusStrip;
      private System.Windows.Forms.ToolStripStatusLabel docStatusStripLabel;
      private System.Windows.Forms.ImageList smallIconList;
      private System.Windows.Forms.ImageList largeIconList;
      private System.Windows.Forms.ImageList vistaDefaultIcons;
      private System.Windows.Forms.Button searchActivateButton;
      private MELRILIX.Document.ClientLogic.UI.Controls.VertSearchTool vertSearchTool;
      private System.Windows.Forms.ToolStripStatusLabel ConnectionStatusIndicator;
      private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem dataFilesToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem clientListToolStripMenuItem;

      #endregion
  }
}
