namespace MELRILIX.Document.EmailManagement
{
    partial class EmDirectoryGrid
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OnlineContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.directEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelCheckOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sendAsAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.publishMenuItems = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.viewPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.OfflineContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OpenCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewPropertiesCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.dynamicImageList = new System.Windows.Forms.ImageList(this.components);
            this.documentGridControl = new DevExpress.XtraGrid.GridControl();
            this.documentsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.directoryViewData = new MELRILIX.Document.ClientLogic.DataSets.directoryViewData();
            this.documentGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dynamicImageComboEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClassName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ClientListComboEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSubclassName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCheckedOutUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsPublished = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOfficeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrganizationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clientGuidLookUpEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.clientListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colDocumentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssignedTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKeywords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsPermanent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpirationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OnlineContextMenu.SuspendLayout();
            this.OfflineContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directoryViewData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynamicImageComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientListComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientGuidLookUpEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // OnlineContextMenu
            // 
            this.OnlineContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.directEditToolStripMenuItem,
            this.toolStripSeparator1,
            this.checkInToolStripMenuItem,
            this.checkOutToolStripMenuItem,
            this.cancelCheckOutMenuItem,
            this.toolStripSeparator2,
            this.lockToolStripMenuItem,
            this.unlockToolStripMenuItem,
            this.toolStripSeparator3,
            this.renameMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator5,
            this.sendAsAttachment,
            this.publishMenuItems,
            this.toolStripSeparator4,
            this.viewPropertiesMenuItem,
            this.viewReadOnly});
            this.OnlineContextMenu.Name = "OnlineContextMenu";
            this.OnlineContextMenu.Size = new System.Drawing.Size(181, 298);
            this.OnlineContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnlineContextMenu_Opening);
            // 
            // directEditToolStripMenuItem
            // 
            this.directEditToolStripMenuItem.Name = "directEditToolStripMenuItem";
            this.directEditToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.directEditToolStripMenuItem.Text = "Edit";
            this.directEditToolStripMenuItem.Click += new System.EventHandler(this.directEditToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // checkInToolStripMenuItem
            // 
            this.checkInToolStripMenuItem.Name = "checkInToolStripMenuItem";
            this.checkInToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.checkInToolStripMenuItem.Text = "Check-in";
            this.checkInToolStripMenuItem.Click += new System.EventHandler(this.checkInToolStripMenuItem_Click);
            // 
            // checkOutToolStripMenuItem
            // 
            this.checkOutToolStripMenuItem.Name = "checkOutToolStripMenuItem";
            this.checkOutToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.checkOutToolStripMenuItem.Text = "Check-out";
            this.checkOutToolStripMenuItem.Click += new System.EventHandler(this.checkOutToolStripMenuItem_Click);
            // 
            // cancelCheckOutMenuItem
            // 
            this.cancelCheckOutMenuItem.Name = "cancelCheckOutMenuItem";
            this.cancelCheckOutMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cancelCheckOutMenuItem.Text = "Cancel Check-out";
            this.cancelCheckOutMenuItem.Click += new System.EventHandler(this.cancelCheckOutMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // lockToolStripMenuItem
            // 
            this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
            this.lockToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.lockToolStripMenuItem.Text = "Lock";
            this.lockToolStripMenuItem.Click += new System.EventHandler(this.lockToolStripMenuItem_Click);
            // 
            // unlockToolStripMenuItem
            // 
            this.unlockToolStripMenuItem.Name = "unlockToolStripMenuItem";
            this.unlockToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.unlockToolStripMenuItem.Text = "Unlock";
            this.unlockToolStripMenuItem.Click += new System.EventHandler(this.unlockToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.Size = new System.Drawing.Size(180, 22);
            this.renameMenuItem.Text = "Rename";
            this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
            // 
            // sendAsAttachment
            // 
            this.sendAsAttachment.Name = "sendAsAttachment";
            this.sendAsAttachment.Size = new System.Drawing.Size(180, 22);
            this.sendAsAttachment.Text = "Send as Attachment";
            this.sendAsAttachment.Click += new System.EventHandler(this.sendAsAttachment_Click);
            // 
            // publishMenuItems
            // 
            this.publishMenuItems.Name = "publishMenuItems";
            this.publishMenuItems.Size = new System.Drawing.Size(180, 22);
            this.publishMenuItems.Text = "Publish";
            this.publishMenuItems.Click += new System.EventHandler(this.publishMenuItems_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // viewPropertiesMenuItem
            // 
            this.viewPropertiesMenuItem.Name = "viewPropertiesMenuItem";
            this.viewPropertiesMenuItem.Size = new System.Drawing.Size(180, 22);
            this.viewPropertiesMenuItem.Text = "View Properties";
            this.viewPropertiesMenuItem.Click += new System.EventHandler(this.viewPropertiesMenuItem_Click);
            // 
            // viewReadOnly
            // 
            this.viewReadOnly.Name = "viewReadOnly";
            this.viewReadOnly.Size = new System.Drawing.Size(180, 22);
            this.viewReadOnly.Text = "View Read-Only";
            this.viewReadOnly.Click += new System.EventHandler(this.viewReadOnly_Click);
            // 
            // OfflineContextMenu
            // 
            this.OfflineContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenCommand,
            this.ViewPropertiesCommand});
            this.OfflineContextMenu.Name = "OnlineContextMenu";
            this.OfflineContextMenu.Size = new System.Drawing.Size(156, 48);
            this.OfflineContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OfflineContextMenu_Opening);
            // 
            // OpenCommand
            // 
            this.OpenCommand.Name = "OpenCommand";
            this.OpenCommand.Size = new System.Drawing.Size(155, 22);
            this.OpenCommand.Text = "Open";
            this.OpenCommand.Click += new System.EventHandler(this.openCommand_Click);
            // 
            // ViewPropertiesCommand
            // 
            this.ViewPropertiesCommand.Name = "ViewPropertiesCommand";
            this.ViewPropertiesCommand.Size = new System.Drawing.Size(155, 22);
            this.ViewPropertiesCommand.Text = "View Properties";
            this.ViewPropertiesCommand.Click += new System.EventHandler(this.viewPropertiesMenuItem_Click);
            // 
            // dynamicImageList
            // 
            this.dynamicImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.dynamicImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.dynamicImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // documentGridControl
            // 
            this.documentGridControl.DataSource = this.documentsBindingSource;
            this.documentGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentGridControl.EmbeddedNavigator.Name = "";
            this.documentGridControl.Location = new System.Drawing.Point(0, 0);
            this.documentGridControl.LookAndFeel.SkinName = "Blue";
            this.documentGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.documentGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.documentGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.documentGridControl.MainView = this.documentGridView;
            this.documentGridControl.Name = "documentGridControl";
            this.documentGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dynamicImageComboEditor,
            this.ClientListComboEditor,
            this.clientGuidLookUpEditor});
            this.documentGridControl.Size = new System.Drawing.Size(636, 375);
            this.documentGridControl.TabIndex = 2;
            this.documentGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.documentGridView});
            this.documentGridControl.Load += new System.EventHandler(this.documentGridControl_Load);
            this.documentGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.documentGridControl_MouseClick);
            this.documentGridControl.Click += new System.EventHandler(this.documentGridControl_Click);
            // 
            // documentsBindingSource
            // 
            this.documentsBindingSource.AllowNew = false;
            this.documentsBindingSource.DataMember = "Documents";
            this.documentsBindingSource.DataSource = this.directoryViewData;
            // 
            // directoryViewData
            // 
            this.directoryViewData.DataSetName = "directoryViewData";
            this.directoryViewData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // documentGridView
            // 
            this.documentGridView.ActiveFilterEnabled = false;
            this.documentGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIcon,
            this.colDisplayName,
            this.colStatus,
            this.colClassName,
            this.colSubclassName,
            this.colSize,
            this.colCheckedOutUser,
            this.colCreatedUser,
            this.colLastModified,
            this.colModifiedUser,
            this.colIsPublished,
            this.colVersion,
            this.colOfficeName,
            this.colOrganizationName,
            this.colClientID,
            this.colClientName,
            this.colDocumentId,
            this.colAssignedTo,
            this.colComments,
            this.colYear,
            this.colTaskStatus,
            this.colProjectID,
            this.colKeywords,
            this.colIsPermanent,
            this.colExpirationDate});
            this.documentGridView.CustomizationFormBounds = new System.Drawing.Rectangle(343, 359, 208, 191);
            this.documentGridView.GridControl = this.documentGridControl;
            this.documentGridView.Name = "documentGridView";
            this.documentGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.documentGridView.OptionsFilter.AllowFilterEditor = false;
            this.documentGridView.OptionsFilter.AllowMRUFilterList = false;
            this.documentGridView.OptionsSelection.MultiSelect = true;
            this.documentGridView.OptionsView.ShowIndicator = false;
            this.documentGridView.PaintStyleName = "WindowsXP";
            this.documentGridView.DoubleClick += new System.EventHandler(this.documentGridView_DoubleClick);
            this.documentGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.documentGridView_MouseMove);
            this.documentGridView.Layout += new System.EventHandler(this.documentGridView_Layout);
            this.documentGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.documentGridView_MouseDown);
            // 
            // colIcon
            // 
            this.colIcon.Caption = "Icon";
            this.colIcon.ColumnEdit = this.dynamicImageComboEditor;
            this.colIcon.FieldName = "Icon";
            this.colIcon.Name = "colIcon";
            this.colIcon.OptionsColumn.AllowEdit = false;
            this.colIcon.OptionsColumn.AllowIncrementalSearch = false;
            this.colIcon.OptionsColumn.AllowMove = false;
            this.colIcon.OptionsColumn.AllowSize = false;
            this.colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIcon.OptionsColumn.FixedWidth = true;
            this.colIcon.OptionsColumn.ReadOnly = true;
            this.colIcon.OptionsColumn.ShowCaption = false;
            this.colIcon.OptionsColumn.ShowInCustomizationForm = false;
            this.colIcon.OptionsFilter.AllowAutoFilter = false;
            this.colIcon.OptionsFilter.AllowFilter = false;
            this.colIcon.Visible = true;
            this.colIcon.VisibleIndex = 0;
            this.colIcon.Width = 26;
            // 
            // dynamicImageComboEditor
            // 
            this.dynamicImageComboEditor.AutoHeight = false;
            this.dynamicImageComboEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dynamicImageComboEditor.Name = "dynamicImageComboEditor";
            // 
            // colDisplayName
            // 
            this.colDisplayName.Caption = "Document Name";
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.OptionsColumn.AllowEdit = false;
            this.colDisplayName.OptionsColumn.ReadOnly = true;
            this.colDisplayName.OptionsFilter.AllowAutoFilter = false;
            this.colDisplayName.OptionsFilter.AllowFilter = false;
            this.colDisplayName.Visible = true;
            this.colDisplayName.VisibleIndex = 1;
            this.colDisplayName.Width = 113;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.OptionsFilter.AllowAutoFilter = false;
            this.colStatus.OptionsFilter.AllowFilter = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 4;
            this.colStatus.Width = 64;
            // 
            // colClassName
            // 
            this.colClassName.Caption = "Class";
            this.colClassName.ColumnEdit = this.ClientListComboEditor;
            this.colClassName.FieldName = "ClassName";
            this.colClassName.Name = "colClassName";
            this.colClassName.OptionsColumn.AllowEdit = false;
            this.colClassName.OptionsColumn.ReadOnly = true;
            this.colClassName.OptionsFilter.AllowAutoFilter = false;
            this.colClassName.OptionsFilter.AllowFilter = false;
            this.colClassName.Visible = true;
            this.colClassName.VisibleIndex = 2;
            this.colClassName.Width = 102;
            // 
            // ClientListComboEditor
            // 
            this.ClientListComboEditor.AutoHeight = false;
            this.ClientListComboEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ClientListComboEditor.Name = "ClientListComboEditor";
            // 
            // colSubclassName
            // 
            this.colSubclassName.Caption = "Subclass";
            this.colSubclassName.FieldName = "SubclassName";
            this.colSubclassName.Name = "colSubclassName";
            this.colSubclassName.OptionsColumn.AllowEdit = false;
            this.colSubclassName.OptionsColumn.ReadOnly = true;
            this.colSubclassName.OptionsFilter.AllowAutoFilter = false;
            this.colSubclassName.OptionsFilter.AllowFilter = false;
            this.colSubclassName.Visible = true;
            this.colSubclassName.VisibleIndex = 3;
            this.colSubclassName.Width = 107;
            // 
            // colSize
            // 
            this.colSize.Caption = "Size";
            this.colSize.FieldName = "Size";
            this.colSize.Name = "colSize";
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.OptionsColumn.ReadOnly = true;
            this.colSize.OptionsFilter.AllowAutoFilter = false;
            this.colSize.OptionsFilter.AllowFilter = false;
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 6;
            this.colSize.Width = 62;
            // 
            // colCheckedOutUser
            // 
            this.colCheckedOutUser.Caption = "Checked out by";
            this.colCheckedOutUser.FieldName = "CheckedOutUser";
            this.colCheckedOutUser.Name = "colCheckedOutUser";
            this.colCheckedOutUser.OptionsColumn.AllowEdit = false;
            this.colCheckedOutUser.OptionsColumn.ReadOnly = true;
            this.colCheckedOutUser.OptionsFilter.AllowAutoFilter = false;
            this.colCheckedOutUser.OptionsFilter.AllowFilter = false;
            this.colCheckedOutUser.Width = 87;
            // 
            // colCreatedUser
            // 
            this.colCreatedUser.Caption = "Created by";
            this.colCreatedUser.FieldName = "CreatedUser";
            this.colCreatedUser.Name = "colCreatedUser";
            this.colCreatedUser.OptionsColumn.AllowEdit = false;
            this.colCreatedUser.OptionsColumn.ReadOnly = true;
            this.colCreatedUser.OptionsFilter.AllowAutoFilter = false;
            this.colCreatedUser.OptionsFilter.AllowFilter = false;
            this.colCreatedUser.Width = 134;
            // 
            // colLastModified
            // 
            this.colLastModified.Caption = "Last Modified";
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            this.colLastModified.OptionsColumn.ReadOnly = true;
            this.colLastModified.OptionsFilter.AllowAutoFilter = false;
            this.colLastModified.OptionsFilter.AllowFilter = false;
            this.colLastModified.Visible = true;
            this.colLastModified.VisibleIndex = 10;
            this.colLastModified.Width = 108;
            // 
            // colModifiedUser
            // 
            this.colModifiedUser.Caption = "Modified by";
            this.colModifiedUser.FieldName = "ModifiedUser";
            this.colModifiedUser.Name = "colModifiedUser";
            this.colModifiedUser.OptionsColumn.AllowEdit = false;
            this.colModifiedUser.OptionsColumn.ReadOnly = true;
            this.colModifiedUser.OptionsFilter.AllowAutoFilter = false;
            this.colModifiedUser.OptionsFilter.AllowFilter = false;
            this.colModifiedUser.Width = 73;
            // 
            // colIsPublished
            // 
            this.colIsPublished.Caption = "Pub";
            this.colIsPublished.FieldName = "IsPublished";
            this.colIsPublished.Name = "colIsPublished";
            this.colIsPublished.OptionsColumn.AllowEdit = false;
            this.colIsPublished.OptionsColumn.AllowSize = false;
            this.colIsPublished.OptionsColumn.FixedWidth = true;
            this.colIsPublished.OptionsColumn.ReadOnly = true;
            this.colIsPublished.OptionsFilter.AllowAutoFilter = false;
            this.colIsPublished.OptionsFilter.AllowFilter = false;
            this.colIsPublished.Visible = true;
            this.colIsPublished.VisibleIndex = 7;
            this.colIsPublished.Width = 40;
            // 
            // colVersion
            // 
            this.colVersion.Caption = "Version";
            this.colVersion.FieldName = "Version";
            this.colVersion.Name = "colVersion";
            this.colVersion.OptionsColumn.AllowEdit = false;
            this.colVersion.OptionsColumn.ReadOnly = true;
            this.colVersion.OptionsFilter.AllowAutoFilter = false;
            this.colVersion.OptionsFilter.AllowFilter = false;
            this.colVersion.Visible = true;
            this.colVersion.VisibleIndex = 9;
            this.colVersion.Width = 70;
            // 
            // colOfficeName
            // 
            this.colOfficeName.Caption = "Office";
            this.colOfficeName.FieldName = "OfficeName";
            this.colOfficeName.Name = "colOfficeName";
            this.colOfficeName.OptionsColumn.AllowEdit = false;
            this.colOfficeName.OptionsColumn.ReadOnly = true;
            this.colOfficeName.OptionsFilter.AllowAutoFilter = false;
            this.colOfficeName.OptionsFilter.AllowFilter = false;
            this.colOfficeName.Width = 97;
            // 
            // colOrganizationName
            // 
            this.colOrganizationName.Caption = "Company";
            this.colOrganizationName.FieldName = "OrganizationName";
            this.colOrganizationName.Name = "colOrganizationName";
            this.colOrganizationName.OptionsColumn.AllowEdit = false;
            this.colOrganizationName.OptionsColumn.ReadOnly = true;
            this.colOrganizationName.OptionsFilter.AllowAutoFilter = false;
            this.colOrganizationName.OptionsFilter.AllowFilter = false;
            this.colOrganizationName.Width = 72;
            // 
            // colClientID
            // 
            this.colClientID.Caption = "Client ID";
            this.colClientID.FieldName = "ClientID";
            this.colClientID.Name = "colClientID";
            this.colClientID.OptionsFilter.AllowAutoFilter = false;
            this.colClientID.OptionsFilter.AllowFilter = false;
            // 
            // colClientName
            // 
            this.colClientName.Caption = "Client";
            this.colClientName.ColumnEdit = this.clientGuidLookUpEditor;
            this.colClientName.FieldName = "ClientGuid";
            this.colClientName.Name = "colClientName";
            this.colClientName.OptionsColumn.AllowEdit = false;
            this.colClientName.OptionsColumn.ReadOnly = true;
            this.colClientName.OptionsFilter.AllowAutoFilter = false;
            this.colClientName.OptionsFilter.AllowFilter = false;
            this.colClientName.Width = 101;
            // 
            // clientGuidLookUpEditor
            // 
            this.clientGuidLookUpEditor.AutoHeight = false;
            this.clientGuidLookUpEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clientGuidLookUpEditor.DataSource = this.clientListBindingSource;
            this.clientGuidLookUpEditor.DisplayMember = "ClientName";
            this.clientGuidLookUpEditor.Name = "clientGuidLookUpEditor";
            this.clientGuidLookUpEditor.ValueMember = "ClientGuid";
            // 
            // clientListBindingSource
            // 
            this.clientListBindingSource.AllowNew = false;
            this.clientListBindingSource.DataMember = "ClientGuids";
            this.clientListBindingSource.DataSource = this.directoryViewData;
            // 
            // colDocumentId
            // 
            this.colDocumentId.Caption = "Document ID";
            this.colDocumentId.FieldName = "DocumentId";
            this.colDocumentId.Name = "colDocumentId";
            this.colDocumentId.OptionsColumn.AllowEdit = false;
            this.colDocumentId.OptionsColumn.ReadOnly = true;
            this.colDocumentId.OptionsFilter.AllowAutoFilter = false;
            this.colDocumentId.OptionsFilter.AllowFilter = false;
            this.colDocumentId.Width = 58;
            // 
            // colAssignedTo
            // 
            this.colAssignedTo.Caption = "Assigned To";
            this.colAssignedTo.FieldName = "AssignedTo";
            this.colAssignedTo.Name = "colAssignedTo";
            this.colAssignedTo.OptionsColumn.AllowEdit = false;
            this.colAssignedTo.OptionsColumn.ReadOnly = true;
            this.colAssignedTo.OptionsFilter.AllowAutoFilter = false;
            this.colAssignedTo.OptionsFilter.AllowFilter = false;
            this.colAssignedTo.Width = 55;
            // 
            // colComments
            // 
            this.colComments.Caption = "Comments";
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowEdit = false;
            this.colComments.OptionsColumn.ReadOnly = true;
            this.colComments.OptionsFilter.AllowAutoFilter = false;
            this.colComments.OptionsFilter.AllowFilter = false;
            this.colComments.Width = 83;
            // 
            // colYear
            // 
            this.colYear.Caption = "Year";
            this.colYear.FieldName = "Year";
            this.colYear.Name = "colYear";
            this.colYear.OptionsColumn.AllowEdit = false;
            this.colYear.OptionsColumn.ReadOnly = true;
            this.colYear.OptionsFilter.AllowAutoFilter = false;
            this.colYear.OptionsFilter.AllowFilter = false;
            this.colYear.Visible = true;
            this.colYear.VisibleIndex = 5;
            this.colYear.Width = 57;
            // 
            // colTaskStatus
            // 
            this.colTaskStatus.Caption = "Task Status";
            this.colTaskStatus.FieldName = "TaskStatus";
            this.colTaskStatus.Name = "colTaskStatus";
            this.colTaskStatus.OptionsColumn.AllowEdit = false;
            this.colTaskStatus.OptionsColumn.ReadOnly = true;
            this.colTaskStatus.OptionsFilter.AllowAutoFilter = false;
            this.colTaskStatus.OptionsFilter.AllowFilter = false;
            this.colTaskStatus.Width = 47;
            // 
            // colProjectID
            // 
            this.colProjectID.Caption = "Project ID";
            this.colProjectID.FieldName = "ProjectID";
            this.colProjectID.Name = "colProjectID";
            this.colProjectID.OptionsColumn.AllowEdit = false;
            this.colProjectID.OptionsColumn.ReadOnly = true;
            this.colProjectID.OptionsFilter.AllowAutoFilter = false;
            this.colProjectID.OptionsFilter.AllowFilter = false;
            this.colProjectID.Width = 47;
            // 
            // colKeywords
            // 
            this.colKeywords.Caption = "Keywords";
            this.colKeywords.FieldName = "Keywords";
            this.colKeywords.Name = "colKeywords";
            this.colKeywords.OptionsColumn.AllowEdit = false;
            this.colKeywords.OptionsColumn.ReadOnly = true;
            this.colKeywords.OptionsFilter.AllowAutoFilter = false;
            this.colKeywords.OptionsFilter.AllowFilter = false;
            this.colKeywords.Width = 47;
            // 
            // colIsPermanent
            // 
            this.colIsPermanent.Caption = "Perm";
            this.colIsPermanent.FieldName = "IsPermanent";
            this.colIsPermanent.Name = "colIsPermanent";
            this.colIsPermanent.OptionsColumn.AllowEdit = false;
            this.colIsPermanent.OptionsColumn.ReadOnly = true;
            this.colIsPermanent.OptionsFilter.AllowAutoFilter = false;
            this.colIsPermanent.OptionsFilter.AllowFilter = false;
            this.colIsPermanent.Visible = true;
            this.colIsPermanent.VisibleIndex = 8;
            this.colIsPermanent.Width = 46;
            // 
            // colExpirationDate
            // 
            this.colExpirationDate.Caption = "Expires";
            this.colExpirationDate.FieldName = "ExpirationDate";
            this.colExpirationDate.Name = "colExpirationDate";
            this.colExpirationDate.OptionsColumn.AllowEdit = false;
            this.colExpirationDate.OptionsColumn.ReadOnly = true;
            this.colExpirationDate.OptionsFilter.AllowAutoFilter = false;
            this.colExpirationDate.OptionsFilter.AllowFilter = false;
            this.colExpirationDate.Width = 120;
            // 
            // EmDirectoryGrid
            // 
            this.Controls.Add(this.documentGridControl);
            this.Name = "EmDirectoryGrid";
            this.Size = new System.Drawing.Size(636, 375);
            this.OnlineContextMenu.ResumeLayout(false);
            this.OfflineContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directoryViewData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynamicImageComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientListComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientGuidLookUpEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientListBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip OnlineContextMenu;
        private System.Windows.Forms.ToolStripMenuItem viewPropertiesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem directEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem checkInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelCheckOutMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem lockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem publishMenuItems;
        private System.Windows.Forms.ToolStripMenuItem viewReadOnly;
        private System.Windows.Forms.ContextMenuStrip OfflineContextMenu;
        private System.Windows.Forms.ToolStripMenuItem OpenCommand;
        private System.Windows.Forms.ToolStripMenuItem ViewPropertiesCommand;
        private System.Windows.Forms.ImageList dynamicImageList;
        private DevExpress.XtraGrid.GridControl documentGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView documentGridView;
        private System.Windows.Forms.BindingSource documentsBindingSource;
        private MELRILIX.Document.ClientLogic.DataSets.directoryViewData directoryViewData;
        private DevExpress.XtraGrid.Columns.GridColumn colCheckedOutUser;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUser;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn colIcon;
        private DevExpress.XtraGrid.Columns.GridColumn colIsPublished;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedUser;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colVersion;
        private DevExpress.XtraGrid.Columns.GridColumn colClassName;
        private DevExpress.XtraGrid.Columns.GridColumn colSubclassName;
        private DevExpress.XtraGrid.Columns.GridColumn colOfficeName;
        private DevExpress.XtraGrid.Columns.GridColumn colOrganizationName;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraGrid.Columns.GridColumn colDocumentId;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedTo;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox dynamicImageComboEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID;
        private DevExpress.XtraGrid.Columns.GridColumn colKeywords;
        private DevExpress.XtraGrid.Columns.GridColumn colIsPermanent;
        private DevExpress.XtraGrid.Columns.GridColumn colExpirationDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ClientListComboEditor;
        private System.Windows.Forms.BindingSource clientListBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit clientGuidLookUpEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colClientID;
        private System.Windows.Forms.ToolStripMenuItem sendAsAttachment;
    }
}
