/*
 * Shows the documents of one client folder, a download list or a set of search results in a
 * DevExpress grid, and runs document commands on the selected rows. A load goes through
 * UpdateDirectoryView, then ClearCache, then one of the LoadDocumentData overloads. That overload
 * turns DocumentEntity objects and their metadata into rows of the Documents table and collects
 * one ClientGuids row per client. It also builds the Icon column from an image list that is
 * rebuilt on every load and keyed by file extension. Most commands convert the selected rows back
 * into entities through a metadata call and hand them to DocumentFunctions or
 * DocumentClientFunctions. They then reload each row with UpdateDataRowDocEntity and raise
 * AddRecentFolderEvent. The column layout is saved per user to one of two XML files, chosen by
 * searchMode, each time the layout changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using MELRILIX.Document.EmailManagement;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.Delegates;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Services.Entity;
using System.IO;
using System.Collections.Specialized;
using MELRILIX.Document.Utility.Zip;
using System.Threading;
using System.Runtime.InteropServices;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.Utils;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    public class directoryGrid : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Owns the context menus, the image list and both binding sources that InitializeComponent
        /// creates with it. Dispose disposes this container, and so disposes those components
        /// together with the control.
        /// </summary>
        private IContainer components;
        private ContextMenuStrip OnlineContextMenu;
        private ToolStripMenuItem directEditToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem checkInToolStripMenuItem;
        private ToolStripMenuItem checkOutToolStripMenuItem;
        private ToolStripMenuItem cancelCheckOutMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem lockToolStripMenuItem;
        private ToolStripMenuItem unlockToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem renameMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem publishMenuItems;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem viewPropertiesMenuItem;
        private ToolStripMenuItem viewReadOnly;
        private ContextMenuStrip OfflineContextMenu;
        private ToolStripMenuItem OpenCommand;
        private ToolStripMenuItem ViewPropertiesCommand;
        private ImageList dynamicImageList;
        /// <summary>
        /// The grid starts out bound to the Documents table through documentsBindingSource. Both
        /// UpdateDirectoryView overloads rebind it directly to directoryViewData with DataMember
        /// "Documents", so after the first refresh the grid's DataSource is the dataset itself.
        /// </summary>
        private DevExpress.XtraGrid.GridControl documentGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView documentGridView;
        private BindingSource documentsBindingSource;
        /// <summary>
        /// Typed dataset shared by the grid and both binding sources. Documents holds one row per
        /// listed document, and ClientGuids holds one row per client met while loading. ClearCache
        /// empties both tables together.
        /// </summary>
        private directoryViewData directoryViewData;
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
        /// <summary>
        /// Editor for the Icon column. Each ImageComboBoxItem maps a stored Icon integer to the
        /// same index in dynamicImageList, which is attached as SmallImages at the end of each
        /// load.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox dynamicImageComboEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID;
        private DevExpress.XtraGrid.Columns.GridColumn colKeywords;
        private DevExpress.XtraGrid.Columns.GridColumn colIsPermanent;
        private DevExpress.XtraGrid.Columns.GridColumn colExpirationDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ClientListComboEditor;
        private BindingSource clientListBindingSource;
        /// <summary>
        /// Shows the ClientGuid cell of the Client column as the matching ClientName from the
        /// ClientGuids table, which it reads through clientListBindingSource.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit clientGuidLookUpEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colClientID;
        private ToolStripMenuItem copyReadOnlyToClipboardToolStripMenuItem;

        /// <summary>
        /// Read by LoadGridLayout, documentGridControl_Load and documentGridView_Layout whenever
        /// searchMode is false.
        /// </summary>
        private string gridLayoutXmlFilePath;
        /// <summary>
        /// Read by LoadSearchLayout, and by the load and layout handlers while searchMode is true.
        /// </summary>
        private string searchLayoutXmlFilePath;
        /// <summary>
        /// Chooses which of the two layout files the load and layout handlers use. LoadSearchLayout
        /// is the only place that sets it and LoadGridLayout the only place that clears it.
        /// UpdateDirectoryView with non-null routing info calls LoadGridLayout, so a folder refresh
        /// always leaves search mode.
        /// </summary>
        private bool searchMode = false;
        /// <summary>
        /// Entities behind the rows of the current view. Both LoadDocumentData overloads append to
        /// it and then build a row for every entry, so it must be cleared in step with the
        /// Documents table.
        /// </summary>
        private DocumentEntityList currentDocList;
        /// <summary>
        /// Extensions in the order they were first seen during the current load. An extension's
        /// position k here fixes its icon index at 3 + k. The list is reset at the start of each
        /// LoadDocumentData call, together with the image list.
        /// </summary>
        private List<string> virtualFileExtensionList = new List<string>();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base call disposes child controls
            // such as the grid.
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
            this.publishMenuItems = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.viewPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.copyReadOnlyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.publishMenuItems,
            this.toolStripSeparator4,
            this.viewPropertiesMenuItem,
            this.viewReadOnly,
            this.copyReadOnlyToClipboardToolStripMenuItem});
            this.OnlineContextMenu.Name = "OnlineContextMenu";
            this.OnlineContextMenu.Size = new System.Drawing.Size(234, 298);
            this.OnlineContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnlineContextMenu_Opening);
            // 
            // directEditToolStripMenuItem
            // 
            this.directEditToolStripMenuItem.Name = "directEditToolStripMenuItem";
            this.directEditToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.directEditToolStripMenuItem.Text = "Edit";
            this.directEditToolStripMenuItem.Click += new System.EventHandler(this.directEditToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(230, 6);
            // 
            // checkInToolStripMenuItem
            // 
            this.checkInToolStripMenuItem.Name = "checkInToolStripMenuItem";
            this.checkInToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.checkInToolStripMenuItem.Text = "Check-in";
            this.checkInToolStripMenuItem.Click += new System.EventHandler(this.checkInToolStripMenuItem_Click);
            // 
            // checkOutToolStripMenuItem
            // 
            this.checkOutToolStripMenuItem.Name = "checkOutToolStripMenuItem";
            this.checkOutToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.checkOutToolStripMenuItem.Text = "Check-out";
            this.checkOutToolStripMenuItem.Click += new System.EventHandler(this.checkOutToolStripMenuItem_Click);
            // 
            // cancelCheckOutMenuItem
            // 
            this.cancelCheckOutMenuItem.Name = "cancelCheckOutMenuItem";
            this.cancelCheckOutMenuItem.Size = new System.Drawing.Size(233, 22);
            this.cancelCheckOutMenuItem.Text = "Cancel Check-out";
            this.cancelCheckOutMenuItem.Click += new System.EventHandler(this.cancelCheckOutMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(230, 6);
            // 
            // lockToolStripMenuItem
            // 
            this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
            this.lockToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.lockToolStripMenuItem.Text = "Lock";
            this.lockToolStripMenuItem.Click += new System.EventHandler(this.lockToolStripMenuItem_Click);
            // 
            // unlockToolStripMenuItem
            // 
            this.unlockToolStripMenuItem.Name = "unlockToolStripMenuItem";
            this.unlockToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.unlockToolStripMenuItem.Text = "Unlock";
            this.unlockToolStripMenuItem.Click += new System.EventHandler(this.unlockToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(230, 6);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.Size = new System.Drawing.Size(233, 22);
            this.renameMenuItem.Text = "Rename";
            this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(230, 6);
            // 
            // publishMenuItems
            // 
            this.publishMenuItems.Name = "publishMenuItems";
            this.publishMenuItems.Size = new System.Drawing.Size(233, 22);
            this.publishMenuItems.Text = "Publish";
            this.publishMenuItems.Click += new System.EventHandler(this.publishMenuItems_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(230, 6);
            // 
            // viewPropertiesMenuItem
            // 
            this.viewPropertiesMenuItem.Name = "viewPropertiesMenuItem";
            this.viewPropertiesMenuItem.Size = new System.Drawing.Size(233, 22);
            this.viewPropertiesMenuItem.Text = "View Properties";
            this.viewPropertiesMenuItem.Click += new System.EventHandler(this.viewPropertiesMenuItem_Click);
            // 
            // viewReadOnly
            // 
            this.viewReadOnly.Name = "viewReadOnly";
            this.viewReadOnly.Size = new System.Drawing.Size(233, 22);
            this.viewReadOnly.Text = "View Read-Only";
            this.viewReadOnly.Click += new System.EventHandler(this.viewReadOnly_Click);
            // 
            // copyReadOnlyToClipboardToolStripMenuItem
            // 
            this.copyReadOnlyToClipboardToolStripMenuItem.Name = "copyReadOnlyToClipboardToolStripMenuItem";
            this.copyReadOnlyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.copyReadOnlyToClipboardToolStripMenuItem.Text = "Copy to Clipboard (read-only)";
            this.copyReadOnlyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyReadOnlyToClipboardToolStripMenuItem_Click);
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
            this.documentGridControl.Location = new System.Drawing.Point(0, 0);
            this.documentGridControl.MainView = this.documentGridView;
            this.documentGridControl.Name = "documentGridControl";
            this.documentGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dynamicImageComboEditor,
            this.ClientListComboEditor,
            this.clientGuidLookUpEditor});
            this.documentGridControl.Size = new System.Drawing.Size(350, 260);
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
            this.documentGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.documentGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.documentGridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.documentGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.documentGridView.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.documentGridView.Appearance.Row.Options.UseBackColor = true;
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
            this.documentGridView.OptionsSelection.MultiSelect = true;
            this.documentGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.documentGridView.OptionsView.EnableAppearanceOddRow = true;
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
            this.colIcon.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colDisplayName.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colStatus.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colClassName.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colSubclassName.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colSize.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colCheckedOutUser.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colCreatedUser.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colLastModified.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colModifiedUser.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colIsPublished.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colVersion.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colOfficeName.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colOrganizationName.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colOrganizationName.Width = 72;
            // 
            // colClientID
            // 
            this.colClientID.Caption = "Client ID";
            this.colClientID.FieldName = "ClientID";
            this.colClientID.Name = "colClientID";
            this.colClientID.OptionsColumn.AllowEdit = false;
            this.colClientID.OptionsFilter.AllowAutoFilter = false;
            this.colClientID.OptionsFilter.AllowFilter = false;
            this.colClientID.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colClientName.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colDocumentId.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colAssignedTo.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colComments.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colYear.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colTaskStatus.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colProjectID.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colKeywords.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colIsPermanent.OptionsFilter.ImmediateUpdateAutoFilter = false;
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
            this.colExpirationDate.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colExpirationDate.Width = 120;
            // 
            // directoryGrid
            // 
            this.Controls.Add(this.documentGridControl);
            this.Name = "directoryGrid";
            this.Size = new System.Drawing.Size(350, 260);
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

        /// <summary>
        /// The context menu is chosen from the connection state at construction time. Layout file
        /// paths are built only for a logged-in user, under the per-user settings folder in My
        /// Documents.
        /// </summary>
        public directoryGrid()
        {
            // Must run first, because it creates both context menus and the grid that the next
            // lines use.
            InitializeComponent();
            currentDocList = new DocumentEntityList();
            virtualFileExtensionList = new List<string>();
            // The session and its document service must already exist, since both are dereferenced
            // here while the control is being built.
            documentGridControl.ContextMenuStrip = UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online ? OnlineContextMenu : OfflineContextMenu;
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                // The path has the form <My Documents>\<settings folder>\<user id>\gridLayout.xml,
                // so each user keeps a separate column layout.
                gridLayoutXmlFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + Path.DirectorySeparatorChar + "gridLayout.xml";
                // Both paths share the same per-user folder and differ only in the file name.
                // Nothing in this control creates that folder.
                searchLayoutXmlFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + Path.DirectorySeparatorChar + "searchLayout.xml";
            }
        }

        #region Events
        /// <summary>
        /// Event Handler for UpdateDirectoryTitle handling. You should create your own 
        /// event where the form that includes this control is designed and subscrive to
        /// this even. See the ProSystem fx Document Client form source code for how to
        /// use this event.
        /// 
        /// This event is raised from the UpdateDirectoryView method. It is used to update
        /// the ext of your own parent form. 
        /// </summary>
        public event DirectoryTitleEventHandler DirectoryTitleEvent;

        /// <summary>
        /// Event Handler for UpdateDirectoryView handling. You should create your own 
        /// event where the form that includes this control is designed and subscrive to
        /// this even. See the ProSystem fx Document Client form source code for how to
        /// use this event.
        /// </summary>
        public event UpdateDirectoryViewEventHandler UpdateDirectoryViewEvent;

        /// <summary>
        /// Event Handler for AddRecentFolder handling. You should create your own 
        /// event where the form that includes this control is designed and subscrive to
        /// this even. See the ProSystem fx Document Client form source code for how to
        /// use this event.
        /// 
        /// This event is raised from when a recent foldr event should be added. This
        /// will add the Client info of the document/folder that was opened/closed.
        /// </summary>
        public event AddRecentFolderEventHandler AddRecentFolderEvent;

        /// <summary>
        /// Event Handler for ProgressEvent handling. You should create your own 
        /// event where the form that includes this control is designed and subscrive to
        /// this even. See the ProSystem fx Document Client form source code for how to
        /// use this event.
        /// </summary>
        public event ProgressEventHandler ProgressEvent;
        /// <summary>
        /// Raises progress event if user has subscribed to it.
        /// </summary>
        /// <param name="e">ProgressChangedEventArgs.</param>
        protected virtual void OnProgressEvent(object sender, ProgressChangedEventArgs e)
        {
            // Passes the given sender on unchanged, so handlers see whoever reported the progress,
            // not this control.
            if (ProgressEvent != null)
            {
                ProgressEvent(sender, e);
            }
        }

        /// <summary>
        /// Event Handler for RefreshSearchResult handling. You should create your own 
        /// event where the form that includes this control is designed and subscrive to
        /// this even. See the ProSystem fx Document Client form source code for how to
        /// use this event.
        /// </summary>
        public event RefreshSearchResultsEventHandler RefreshSearchEvent;
        /// <summary>
        /// Raises refresh search event if user has subscribed to it.
        /// </summary>
        protected virtual void OnRefreshSearchEvent(object sender, EventArgs e)
        {
            // Uses the same guard as the other raisers: with no subscriber, the call does nothing.
            if (RefreshSearchEvent != null)
            {
                RefreshSearchEvent(sender, e);
            }
        }

        /// <summary>
        /// The row drag started in documentGridView_MouseMove calls DoDragDrop directly and does
        /// not raise this event.
        /// </summary>
        public event DragRowsAsItemsEventHandler DragRowsAsItems;
        protected virtual void OnDragRowsAsItems(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (DragRowsAsItems != null)
            {
                DragRowsAsItems(sender, e);
            }
        }

        /// <summary>
        /// Raised from directEditToolStripMenuItem_Click with this control as the sender. Also
        /// raised from dcFunc_DirectEditing with the MetadataEntity as the sender. Handlers
        /// therefore cannot rely on the sender's type.
        /// </summary>
        public event PerformDirectEditEventHandler PerformDirectEdit;
        protected virtual void OnPerformDirectEdit(object sender, DirectEditInfoUpdatedArgs e)
        {
            if (PerformDirectEdit != null)
            {
                PerformDirectEdit(sender, e);
            }
        }

        /// <summary>
        /// Raised from dcFunc_DirectEditComplete with the MetadataEntity as the sender and
        /// DirectEditing set to false. This happens after the grid row has been reloaded from the
        /// server.
        /// </summary>
        public event DirectEditCompleteEventHandler CompleteDirectEdit;
        protected virtual void OnCompleteDirectEdit(object sender, DirectEditInfoUpdatedArgs e)
        {
            if (CompleteDirectEdit != null)
            {
                CompleteDirectEdit(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Runs before the online menu appears. It works out which commands apply to the whole
        /// selection and cancels the menu when nothing is selected.
        /// </summary>
        private void OnlineContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;

            // Get the list of clients currently displayed. Used to determine whether to enable publish menu item.
            List<ClientEntity> clientEntityList = new List<ClientEntity>();
            // Loads a ClientEntity for every client in the view, not only the selected ones.
            // Publish is then allowed only when all of those clients have a portal.
            foreach (System.Data.DataRow dr in directoryViewData.ClientGuids.Rows)
            {
                // Makes one GetClient call per ClientGuids row each time the menu opens. The casts
                // need OfficeID to hold an int and ClientGuid to hold a Guid. A DBNull cell makes
                // the cast throw out of this handler.
                clientEntityList.Add(docService.GetClient((int)dr["OfficeID"], (Guid)dr["ClientGuid"]));
            }
            // Each selected row also costs a metadata call here. Opening the menu on 20 rows from
            // 3 clients therefore makes 3 GetClient calls and 20 metadata lookups.
            DocumentEntity[] documentList = ConvertSelectedRows();
            ContextMenuStrip cms = (ContextMenuStrip)sender;

            // A click that misses every row leaves the earlier selection in place (see
            // documentGridControl_MouseClick). The menu can still open for rows that were selected
            // before.
            if (documentList.Length > 0)
            {
                // Every flag starts enabled. A command stays enabled only if no document after the
                // last one that switched it back on switches it off.
                bool isEnabledEdit = true;
                bool isEnabledCheckIn = true;
                bool isEnabledCheckOut = true;
                bool isEnabledCancelCheckOut = true;
                bool isEnabledLock = true;
                bool isEnabledUnLock = true;
                bool isEnabledRename = true;
                bool isEnabledDelete = true;
                bool isEnabledPublish = true;
                bool isEnabledViewProperties = true;
                bool isEnabledViewReadOnly = true;
                bool isEnabledCopyReadOnly = true;

                int i;
                // Most checks below only switch flags off, so one document can disable a command
                // for the whole selection. The checks that switch a flag back on (checked-in edit,
                // own-lock unlock, cataloged edit and delete) can re-enable it for the documents
                // processed after that one.
                for (i = 0; i < documentList.Length; i++)
                {
                    if (documentList.Length > 0)
                    {
                        // Order matters for the checks that switch flags back on. Say row A is
                        // checked out by another user and row B is checked in. A turns off Edit,
                        // Check-in, Check-out, Cancel, Lock, Unlock, Rename, Delete and Publish,
                        // then B turns Edit back on. Only Edit, View Properties, View Read-Only
                        // and Copy stay enabled. With B first, A runs last and Edit ends up
                        // disabled.
                        DocumentEntity document = documentList[i];

                        //Set Enabled property of ContextMenuStrip according to document status

                        if ((document.Status == DocumentStatus.CheckedOut && document.CheckedOutUser != UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                            || document.Status == DocumentStatus.Locked || document.Status == DocumentStatus.New)
                        {
                            isEnabledEdit = false;
                        }

                        // The item's text survives between openings of the menu. Branches set it
                        // back to Edit to undo an Open left by an earlier cataloged selection.
                        if (document.Status == DocumentStatus.CheckedOut && document.CheckedOutUser != UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                        {
                            this.directEditToolStripMenuItem.Text = "Edit";
                            isEnabledCheckIn = false;
                            isEnabledCheckOut = false;
                            isEnabledCancelCheckOut = false;
                            isEnabledLock = false;
                            isEnabledUnLock = false;
                            isEnabledRename = false;
                            isEnabledDelete = false;
                            isEnabledPublish = false;
                        }

                        // The current user's own checkout allows Edit and Check-in/Cancel, but
                        // blocks actions that need the document checked in, such as lock, rename,
                        // delete and publish.
                        if (document.Status == DocumentStatus.CheckedOut && document.CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                        {
                            // Turns Edit back on even if an earlier document in the selection
                            // turned it off.
                            isEnabledEdit = true;
                            this.directEditToolStripMenuItem.Text = "Edit";
                            isEnabledCheckOut = false;
                            isEnabledLock = false;
                            isEnabledUnLock = false;
                            isEnabledRename = false;
                            isEnabledDelete = false;
                            isEnabledPublish = false;
                            isEnabledViewReadOnly = false;
                            isEnabledCopyReadOnly = false;
                        }


                        // A lock held by another user disables nearly everything. ModifiedUser is
                        // taken here as the user who holds the lock.
                        if (document.Status == DocumentStatus.Locked && document.ModifiedUser != UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                        {
                            this.directEditToolStripMenuItem.Text = "Edit";
                            isEnabledEdit = false;
                            isEnabledCheckIn = false;
                            isEnabledCheckOut = false;
                            isEnabledCancelCheckOut = false;
                            isEnabledLock = false;
                            isEnabledUnLock = false;
                            isEnabledRename = false;
                            isEnabledDelete = false;
                            isEnabledPublish = false;
                            isEnabledCopyReadOnly = false;
                        }

                        // Runs for every document. One unlocked document in the selection disables
                        // Unlock unless a later document locked by this user turns it back on.
                        if (document.Status != DocumentStatus.Locked)
                        {
                            isEnabledUnLock = false;
                        }

                        // The user who set the lock may only unlock.
                        if (document.Status == DocumentStatus.Locked && document.ModifiedUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                        {
                            this.directEditToolStripMenuItem.Text = "Edit";
                            isEnabledEdit = false;
                            isEnabledCheckIn = false;
                            isEnabledCheckOut = false;
                            isEnabledCancelCheckOut = false;
                            isEnabledLock = false;
                            isEnabledUnLock = true;
                            isEnabledRename = false;
                            isEnabledDelete = false;
                            isEnabledPublish = false;
                        }

                        // Check-out is not touched here. A checked-in document keeps Check-out
                        // enabled unless another check turned it off.
                        if (document.Status == DocumentStatus.CheckedIn)
                        {
                            isEnabledEdit = true;
                            this.directEditToolStripMenuItem.Text = "Edit";
                            isEnabledCheckIn = false;
                            isEnabledCancelCheckOut = false;
                        }

                        // Hyperlinks, portal checkouts and routing slips cannot be edited or
                        // changed from this menu.
                        if (document.Status == DocumentStatus.HyperLink || document.Status == DocumentStatus.PortalCheckedOut || document.Status == DocumentStatus.RoutingSlip)
                        {
                            this.directEditToolStripMenuItem.Text = "Edit";
                            isEnabledEdit = false;
                            isEnabledCheckIn = false;
                            isEnabledCheckOut = false;
                            isEnabledCancelCheckOut = false;
                            isEnabledLock = false;
                            isEnabledUnLock = false;
                            isEnabledRename = false;
                            isEnabledDelete = false;
                            isEnabledPublish = false;
                            isEnabledViewReadOnly = false;
                            isEnabledCopyReadOnly = false;
                        }

                        // Publication affects only Delete and Publish. Edit, Check-out and the
                        // other commands stay as the status checks left them.
                        if (document.IsPublished == true)
                        {
                            this.directEditToolStripMenuItem.Text = "Edit";
                            isEnabledDelete = false;
                            isEnabledPublish = false;
                        }

                        //Document is a catalog
                        if (document.State == DocumentState.Cataloged)
                        {
                            // Runs after the status checks and overrides them. A cataloged
                            // document locked by another user first loses Edit and Delete, then
                            // gets both back here, with the item labelled Open. This is the only
                            // branch that disables View Properties.
                            isEnabledEdit = true;
                            this.directEditToolStripMenuItem.Text = "Open";
                            isEnabledCheckIn = false;
                            isEnabledCheckOut = false;
                            isEnabledCancelCheckOut = false;
                            isEnabledLock = false;
                            isEnabledUnLock = false;
                            isEnabledRename = false;
                            isEnabledDelete = true;
                            isEnabledPublish = false;
                            isEnabledViewProperties = false;
                        }

                        // The result depends only on clientEntityList, not on the current
                        // document, so it is the same on every pass. One client without a portal
                        // anywhere in the view blocks Publish for every selection.
                        foreach (ClientEntity client in clientEntityList)
                        {
                            if (!client.HasPortal)
                            {
                                isEnabledPublish = false;
                            }
                        }
                        // The menu items are set inside the loop, so what they show after the loop
                        // is the combined flags after the last selected document.
                        directEditToolStripMenuItem.Enabled = isEnabledEdit;
                        checkInToolStripMenuItem.Enabled = isEnabledCheckIn;
                        checkOutToolStripMenuItem.Enabled = isEnabledCheckOut;
                        cancelCheckOutMenuItem.Enabled = isEnabledCancelCheckOut;
                        lockToolStripMenuItem.Enabled = isEnabledLock;
                        unlockToolStripMenuItem.Enabled = isEnabledUnLock;
                        renameMenuItem.Enabled = isEnabledRename;
                        deleteToolStripMenuItem.Enabled = isEnabledDelete;
                        publishMenuItems.Enabled = isEnabledPublish;
                        viewPropertiesMenuItem.Enabled = isEnabledViewProperties;
                        viewReadOnly.Enabled = isEnabledViewReadOnly;
                        copyReadOnlyToClipboardToolStripMenuItem.Enabled = isEnabledCopyReadOnly;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// UpdateDirectoryView passes the title string as the sender. In its folder-name branch
        /// that string is still empty while the args hold the name, so handlers should read
        /// DirectoryTitle from the args.
        /// </summary>
        protected virtual void OnDirectoryTitleEvent(object sender, UpdateDirectoryViewArgs e)
        {
            if (DirectoryTitleEvent != null)
            {
                DirectoryTitleEvent(sender, e);
            }
        }

        protected virtual void OnUpdateDirectoryViewEvent(object sender, UpdateDirectoryViewArgs e)
        {
            if (UpdateDirectoryViewEvent != null)
            {
                UpdateDirectoryViewEvent(sender, e);
            }
        }

        /// <summary>
        /// Command handlers raise this once per selected document. A ten-row command raises it ten
        /// times, often with the same folder.
        /// </summary>
        protected virtual void OnAddRecentFolderEvent(object sender, RecentFolderEventArgs e)
        {
            if (AddRecentFolderEvent != null)
            {
                AddRecentFolderEvent(sender, e);
            }
        }

        /// <summary>
        /// Empties the entity cache and both tables. AcceptChanges leaves no pending deletions, so
        /// the tables start clean before the next load.
        /// </summary>
        public void ClearCache()
        {
            currentDocList.Clear();
            directoryViewData.Documents.Rows.Clear();
            directoryViewData.Documents.AcceptChanges();
            // Also empties the lookup source of the Client column and the client list that
            // OnlineContextMenu_Opening reads. Both stay empty until the next load adds rows
            // again.
            directoryViewData.ClientGuids.Rows.Clear();
            directoryViewData.ClientGuids.AcceptChanges();
        }

        /// <summary>
        /// Rebuilds a full DocumentEntity from metadata, not from the grid row. Cataloged or
        /// offline documents are read from local storage and all others from the server.
        /// </summary>
        private DocumentEntity ConvertDataRowToDocEntity(System.Data.DataRow dr)
        {
            // Needs the State, DocumentMode, OfficeId and DocumentGuid cells to be filled. The
            // casts throw when OfficeId is not an int or DocumentGuid is not a Guid.
            MetadataEntity md = null;
            DocumentEntity docEntity = new DocumentEntity();
            // The dataset stores State and DocumentMode as enum names, so the comparison is done
            // on the strings.
            if (dr["State"].ToString() == DocumentState.Cataloged.ToString() || dr["DocumentMode"].ToString() == DocumentMode.Offline.ToString())
            {
                md = UserSessionManager.CurrentInstance.DocService.GetMetadataLocal((int)dr["OfficeId"], (Guid)dr["DocumentGuid"]);
            }
            else
            {
                // Takes the server path for all other rows and passes false as the third argument,
                // where LoadDocumentData passes true.
                md = UserSessionManager.CurrentInstance.DocService.GetMetadata((int)dr["OfficeId"], (Guid)dr["DocumentGuid"], false);
            }
            // The entity is built from metadata alone. A value written straight into the grid row,
            // such as the caption set by UpdateDataRowDirectEdit, does not reach the entity.
            GeneralFunctions.CreateDocumentEntity(md, docEntity);
            return docEntity;
        }

        /// <summary>
        /// Converts each selected grid row into a DocumentEntity. Each row costs one metadata call,
        /// so a large selection means that many lookups.
        /// </summary>
        private DocumentEntity[] ConvertSelectedRows()
        {
            List<DocumentEntity> docEntityList = new List<DocumentEntity>();

            // Handles come from the view, so they follow its current sort and filter. GetDataRow
            // turns each handle into its row in the Documents table.
            int[] selectedRows = documentGridView.GetSelectedRows();
            
            foreach (int rowHandle in selectedRows)
            {
                docEntityList.Add(ConvertDataRowToDocEntity(documentGridView.GetDataRow(rowHandle)));
            }

            return docEntityList.ToArray();
        }
        /// <summary>
        /// Wraps one given row in a one-element array, the same shape the selection-based overload
        /// returns.
        /// </summary>
        private DocumentEntity[] ConvertSelectedRows(System.Data.DataRow dataRow)
        {
            List<DocumentEntity> docEntityList = new List<DocumentEntity>();

            docEntityList.Add(ConvertDataRowToDocEntity(dataRow));

            return docEntityList.ToArray();
        }

        /// <summary>
        /// Maps a file name to an index in dynamicImageList. Slots 0, 1 and 2 are always the
        /// folder, unknown-file and up-arrow images added by LoadDocumentData, so extension icons
        /// start at index 3. The extension at position k of virtualFileExtensionList gets index 3 +
        /// k.
        /// </summary>
        private int GetIconIndexByExtension(string fileName)
        {
            Icon icon;
            bool addIcon = true;
            // Starts at 3 so that the loop counter equals the image index of the extension being
            // compared.
            int i = 3;
            // Matching is plain string equality, so ".DOC" and ".doc" count as separate
            // extensions, each with its own slot and its own temporary file.
            foreach (string extension in virtualFileExtensionList)
            {
                if (extension == Path.GetExtension(fileName))
                {
                    addIcon = false;
                    return i;
                }
                i++;
            }

            // An extension not seen before is added to the list before its icon is fetched, so
            // Count already includes it. With one extension already known, the new one makes Count
            // 2 and gets index 2 + 2 = 4, which is 3 + its list position of 1.
            if (addIcon)
            {
                // The extension is taken from the name passed in, which both loaders supply as
                // DisplayName rather than FileName.
                string extension1 = Path.GetExtension(fileName);
                virtualFileExtensionList.Add(extension1);
                // Creates an empty temporary file with the extension, because
                // Icon.ExtractAssociatedIcon needs a real file on disk to find the shell icon for
                // that type.
                string tempFilename = Path.GetTempPath() + GenerateTempFileName() + extension1;
                FileInfo fi = new FileInfo(tempFilename);
                // The stream is closed at once. Only an empty file is needed, and an open handle
                // would block the Delete that follows.
                FileStream stream = fi.Create();
                stream.Close();

                // The shell looks up the icon by the file's extension, so a zero-byte file is
                // enough.
                icon = Icon.ExtractAssociatedIcon(fi.FullName);
                // When the shell gives back the generic icon, no image is added and slot 1
                // (unknown file) is used.
                if (icon.Equals(MELRILIX.Document.ClientLogic.Properties.Resources.unknownFile))
                {
                    dynamicImageComboEditor.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(this.virtualFileExtensionList.Count + 2));
                    fi.Delete();
                    return 1;
                }
                else
                {
                    // The combo item is added before the image. With no earlier extensions, Count
                    // is now 1, so the item value is 3 and the image lands at index 3, after the
                    // three fixed images.
                    dynamicImageComboEditor.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(this.virtualFileExtensionList.Count + 2));
                    dynamicImageList.Images.Add(icon);
                    // The temporary file is removed once the icon is held in memory.
                    fi.Delete();
                    // Matches the index of the image just appended, given that the three fixed
                    // images plus one image per earlier known extension come before it.
                    return virtualFileExtensionList.Count + 2;
                }
            }
            return 1;
        }

        /// <summary>
        /// Builds a name from "pfxtemp" plus a random number from 0 to 999. Random is seeded from
        /// the clock, so calls made close together can return the same name.
        /// </summary>
        private string GenerateTempFileName()
        {
            Random ran = new Random();
            string fileName = "pfxtemp" + ran.Next(1000).ToString();
            return fileName;
        }

        /// <summary>
        /// Fills the Documents table for one client folder. It adds to currentDocList and does not
        /// replace it, so callers must call ClearCache first or earlier documents appear twice.
        /// </summary>
        public void LoadDocumentData(ClientRoutingInfo clientInfo)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;

            // Resets the image list and combo items together so that icon indexes stay in step
            // with the images. The three fixed images must be added in this order to fill slots 0
            // to 2.
            virtualFileExtensionList.Clear();
            // Clearing the extension list, the images and the combo items together restarts icon
            // numbering on each load, so indexes from an earlier load are never reused.
            dynamicImageList.Images.Clear();
            // Change notifications for the items are held until EndUpdate at the end of the
            // method.
            dynamicImageComboEditor.Items.BeginUpdate();
            dynamicImageComboEditor.Items.Clear();
            dynamicImageList.Images.Add(MELRILIX.Document.ClientLogic.Properties.Resources.folder.ToBitmap());
            dynamicImageList.Images.Add(MELRILIX.Document.ClientLogic.Properties.Resources.unknownFile);
            dynamicImageList.Images.Add(MELRILIX.Document.ClientLogic.Properties.Resources.uparrow);

            // With an empty client guid only the fixed images are loaded and the table stays
            // empty.
            if (clientInfo.ClientGuid != Guid.Empty)
            {
                // The session is validated before GetDocuments, which reads the folder by office,
                // client guid and folder code.
                UserSessionManager.CurrentInstance.DocService.ValidateSession();
                currentDocList.AddRange(UserSessionManager.CurrentInstance.DocService.GetDocuments(clientInfo.OfficeId, clientInfo.ClientGuid, clientInfo.FolderCode));

                Exception lastErrorException = null;
                bool lastErrorWasException = false;

                foreach (DocumentEntity doc in currentDocList)
                {
                    // The row stays detached until metadata loading finishes. A thrown exception
                    // skips the Rows.Add below, so that document is missing from the grid even
                    // though it stays in currentDocList.
                    directoryViewData.DocumentsRow docRow = directoryViewData.Documents.NewDocumentsRow();
                    docRow.CheckedOutUser = doc.CheckedOutUser;
                    docRow.ClientGuid = doc.ClientGuid;
                    docRow.CreatedUser = doc.CreatedUser;
                    docRow.DisplayName = doc.DisplayName;
                    docRow.DocumentGuid = doc.DocumentGuid;
                    docRow.DocumentMode = doc.DocumentMode.ToString();
                    docRow.DocumentPath = doc.DocumentPath;
                    docRow.DocumentUser = doc.DocumentUser;
                    docRow.FileName = doc.FileName;
                    // Every row makes one GetIconIndexByExtension call, but only the first file of
                    // each extension creates a temporary file.
                    docRow.Icon = this.GetIconIndexByExtension(doc.DisplayName);
                    docRow.IsCaseware = doc.IsCaseware;
                    docRow.IsPublished = doc.IsPublished;
                    docRow.LastModified = doc.LastModified;
                    docRow.ModifiedUser = doc.ModifiedUser;
                    docRow.OfficeId = doc.OfficeId;
                    docRow.ProjectGuid = doc.ProjectGuid;
                    docRow.Size = doc.Size;
                    // Stored as the enum name, which is the form ConvertDataRowToDocEntity
                    // compares against.
                    docRow.State = doc.State.ToString();
                    // Maps status enum names to the captions shown in the grid. A status not
                    // listed here leaves the Status cell unset.
                    switch (doc.Status.ToString())
                    {
                        case "CheckedIn":
                            docRow.Status = "Checked In";
                            break;
                        case "CheckedOut":
                            if (doc.State == DocumentState.CheckedOutToPeer)
                                docRow.Status = "Checked Out";
                            else
                                docRow.Status = "Checked Out";
                            break;
                        case "Deleted":
                            docRow.Status = "Deleted";
                            break;
                        case "HyperLink":
                            docRow.Status = "Hyperlink";
                            break;
                        case "Locked":
                            docRow.Status = "Locked";
                            break;
                        case "New":
                            docRow.Status = "New";
                            break;
                        case "PortalCheckedIn":
                            docRow.Status = "Approval Required";
                            break;
                        case "PortalCheckedOut":
                            docRow.Status = "Checked Out from Portal";
                            break;
                        case "RoutingSlip":
                            docRow.Status = "Routing Slip";
                            break;
                    }
                    // Every row from this loader is a document, never a folder.
                    docRow.IsFolder = false;
                    try
                    {
                        MetadataEntity docMetadata = null;
                        // New documents and the user's own checkouts can have newer metadata on
                        // the local machine, so that copy is preferred. The server is used only
                        // when no local copy exists.
                        if ((doc.Status == DocumentStatus.New) || (doc.Status == DocumentStatus.CheckedOut && doc.CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId))
                        {
                            docMetadata = UserSessionManager.CurrentInstance.DocService.GetMetadataLocal(doc.OfficeId, doc.DocumentGuid);
                            if (docMetadata == null)
                                docMetadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(doc.OfficeId, doc.DocumentGuid, true);
                        }
                        else
                        {
                            docMetadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(doc.OfficeId, doc.DocumentGuid, true);
                        }
                        // With no metadata the row is still added, carrying only the entity fields
                        // set above.
                        if (docMetadata != null)
                        {
                            docRow.AssignedTo = docMetadata.TaskAssignedToUserId;
                            docRow.ClassCode = docMetadata.ClassCode;
                            docRow.ClassName = docMetadata.ClassName;
                            docRow.ClientID = docMetadata.ClientId;
                            docRow.ClientName = docMetadata.ClientName;
                            // DateTime.MinValue marks a missing date, so the cell stays unset
                            // instead of showing year 1.
                            if (docMetadata.ExpectedReturn != DateTime.MinValue)
                            {
                                docRow.ExpectedCheckIn = docMetadata.ExpectedReturn;
                            }
                            if (docMetadata.ExpirationDate != DateTime.MinValue)
                            {
                                docRow.ExpirationDate = docMetadata.ExpirationDate;
                            }
                            // A document with no expiration date (DateTime.MinValue) is shown as
                            // permanent, and its ExpirationDate cell is left empty.
                            docRow.IsPermanent = docMetadata.ExpirationDate == DateTime.MinValue ? true : false;
                            docRow.Keywords = docMetadata.Keywords;
                            docRow.ProjectID = docMetadata.ProjectId;
                            docRow.OfficeName = docMetadata.OfficeName;
                            docRow.OrganizationName = docMetadata.OrganizationName;
                            docRow.SubclassCode = docMetadata.SubclassCode;
                            docRow.SubclassName = docMetadata.SubclassName;
                            docRow.TaskStatus = docMetadata.TaskStatusName;
                            docRow.Version = docMetadata.Version;
                            docRow.Year = docMetadata.Year;
                            // The checkout day count is stored only when it is positive. With no
                            // expected return the subtraction gives a negative span and the cell
                            // stays unset.
                            TimeSpan ts = docMetadata.ExpectedReturn.Subtract(docMetadata.CheckedoutDate);
                            if (ts.Days > 0)
                            {
                                docRow.CheckOutDays = ts.Days;
                            }
                            docRow.Comments = docMetadata.Description;
                            docRow.DocumentId = docMetadata.DocumentId;

                            // now attempt to load client
                            System.Data.DataRow[] clientFinder = this.directoryViewData.ClientGuids.Select("ClientGuid = '" + doc.ClientGuid + "'");
                            // Keeps at most one ClientGuids row per guid, so 30 documents of one
                            // client add a single row. The filter uses the entity's guid, while
                            // the new row takes the guid from the metadata.
                            if (clientFinder.Length <= 0)
                            {
                                // create a new client entry
                                directoryViewData.ClientGuidsRow newClient = this.directoryViewData.ClientGuids.NewClientGuidsRow();
                                newClient.ClientGuid = docMetadata.ClientGuid;
                                newClient.ClientName = docMetadata.ClientName;
                                newClient.ClientID = docMetadata.ClientId;
                                newClient.OfficeID = docMetadata.OfficeId;
                                this.directoryViewData.ClientGuids.AddClientGuidsRow(newClient);
                                // Accepting the row leaves ClientGuids with no pending changes.
                                newClient.AcceptChanges();
                            }
                        }
                        // now that we've diverged this much into uncertainty, we can safely say that this doc has passed checks
                        directoryViewData.Documents.Rows.Add(docRow);
                    }
                    catch (ApplicationException a)
                    {
                        // Only the latest ApplicationException is kept. With three failing
                        // documents, one log entry for the third is written after the loop. Other
                        // exceptions are logged at once, one entry each.
                        lastErrorWasException = true;
                        lastErrorException = a;
                    }
                    catch (Exception e)
                    {
                        LogFunctions.WriteLog(e, true);
                    }
                }
                // if there was at least one exception, we should log it
                if (lastErrorWasException)
                {
                    LogFunctions.WriteLog(lastErrorException, true);
                }
            }
            
            // The image list is attached last, which links the combo item values to the images
            // added during this load.
            dynamicImageComboEditor.SmallImages = dynamicImageList;
            dynamicImageComboEditor.Items.EndUpdate();
        }


        /// <summary>
        /// Same row-filling logic for a document list that is already known, used for downloads and
        /// search results. Metadata always comes from the server here. The method adds to
        /// currentDocList, so ClearCache must run first.
        /// </summary>
        public void LoadDocumentData(DocumentEntity[] documents)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;

            virtualFileExtensionList.Clear();
            dynamicImageList.Images.Clear();
            dynamicImageComboEditor.Items.BeginUpdate();
            dynamicImageComboEditor.Items.Clear();
            dynamicImageList.Images.Add(MELRILIX.Document.ClientLogic.Properties.Resources.folder.ToBitmap());
            dynamicImageList.Images.Add(MELRILIX.Document.ClientLogic.Properties.Resources.unknownFile);
            dynamicImageList.Images.Add(MELRILIX.Document.ClientLogic.Properties.Resources.uparrow);

            // Keeps the grid from redrawing after each row while the table fills. EndDataUpdate at
            // the end must always pair with this call.
            documentGridView.BeginDataUpdate();

            currentDocList.AddRange(documents);
            
            Exception lastErrorException = null;
            bool lastErrorWasException = false;

            foreach (DocumentEntity doc in currentDocList)
            {
                directoryViewData.DocumentsRow docRow = directoryViewData.Documents.NewDocumentsRow();
                docRow.CheckedOutUser = doc.CheckedOutUser;
                docRow.ClientGuid = doc.ClientGuid;
                docRow.CreatedUser = doc.CreatedUser;
                docRow.DisplayName = doc.DisplayName;
                docRow.DocumentGuid = doc.DocumentGuid;
                docRow.DocumentMode = doc.DocumentMode.ToString();
                docRow.DocumentPath = doc.DocumentPath;
                docRow.DocumentUser = doc.DocumentUser;
                docRow.FileName = doc.FileName;
                docRow.Icon = this.GetIconIndexByExtension(doc.DisplayName);
                docRow.IsCaseware = doc.IsCaseware;
                docRow.IsPublished = doc.IsPublished;
                docRow.LastModified = doc.LastModified;
                docRow.ModifiedUser = doc.ModifiedUser;
                docRow.OfficeId = doc.OfficeId;
                docRow.ProjectGuid = doc.ProjectGuid;
                docRow.Size = doc.Size;
                docRow.State = doc.State.ToString();
                switch (doc.Status.ToString())
                {
                    case "CheckedIn":
                        docRow.Status = "Checked In";
                        break;
                    case "CheckedOut":
                        docRow.Status = "Checked Out";
                        break;
                    case "Deleted":
                        docRow.Status = "Deleted";
                        break;
                    case "HyperLink":
                        docRow.Status = "Hyperlink";
                        break;
                    case "Locked":
                        docRow.Status = "Locked";
                        break;
                    case "New":
                        docRow.Status = "New";
                        break;
                    case "PortalCheckedIn":
                        docRow.Status = "Approval Required";
                        break;
                    case "PortalCheckedOut":
                        docRow.Status = "Checked Out from Portal";
                        break;
                    case "RoutingSlip":
                        docRow.Status = "Routing Slip";
                        break;
                }
                docRow.IsFolder = false;
                try
                {
                    // Unlike the folder overload, no local copy is tried first, even for New
                    // documents or the user's own checkouts.
                    MetadataEntity docMetadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(doc.OfficeId, doc.DocumentGuid, true);
                    if (docMetadata != null)
                    {
                        docRow.AssignedTo = docMetadata.TaskAssignedToUserId;
                        docRow.ClassCode = docMetadata.ClassCode;
                        docRow.ClassName = docMetadata.ClassName;
                        docRow.ClientID = docMetadata.ClientId;
                        docRow.ClientName = docMetadata.ClientName;
                        if (docMetadata.ExpectedReturn != DateTime.MinValue)
                        {
                            docRow.ExpectedCheckIn = docMetadata.ExpectedReturn;
                        }
                        if (docMetadata.ExpirationDate != DateTime.MinValue)
                        {
                            docRow.ExpirationDate = docMetadata.ExpirationDate;
                        }
                        docRow.IsPermanent = docMetadata.ExpirationDate == DateTime.MinValue ? true : false;
                        docRow.Keywords = docMetadata.Keywords;
                        docRow.ProjectID = docMetadata.ProjectId;
                        docRow.OfficeName = docMetadata.OfficeName;
                        docRow.OrganizationName = docMetadata.OrganizationName;
                        docRow.SubclassCode = docMetadata.SubclassCode;
                        docRow.SubclassName = docMetadata.SubclassName;
                        docRow.TaskStatus = docMetadata.TaskStatusName;
                        docRow.Version = docMetadata.Version;
                        docRow.Year = docMetadata.Year;
                        TimeSpan ts = docMetadata.ExpectedReturn.Subtract(docMetadata.CheckedoutDate);
                        if (ts.Days > 0)
                        {
                            docRow.CheckOutDays = ts.Days;
                        }
                        docRow.Comments = docMetadata.Description;
                        docRow.DocumentId = docMetadata.DocumentId;

                        // now attempt to load client
                        System.Data.DataRow[] clientFinder = this.directoryViewData.ClientGuids.Select("ClientGuid = '" + doc.ClientGuid + "'");
                        if (clientFinder.Length <= 0)
                        {
                            // create a new client entry
                            directoryViewData.ClientGuidsRow newClient = this.directoryViewData.ClientGuids.NewClientGuidsRow();
                            newClient.ClientGuid = docMetadata.ClientGuid;
                            newClient.ClientName = docMetadata.ClientName;
                            newClient.ClientID = docMetadata.ClientId;
                            newClient.OfficeID = docMetadata.OfficeId;
                            this.directoryViewData.ClientGuids.AddClientGuidsRow(newClient);
                            newClient.AcceptChanges();
                        }
                    }
                    // now that we've diverged this much into uncertainty, we can safely say that this doc has passed checks
                    directoryViewData.Documents.Rows.Add(docRow);
                }
                catch (ApplicationException a)
                {
                    lastErrorWasException = true;
                    lastErrorException = a;
                }
                catch (Exception e)
                {
                    LogFunctions.WriteLog(e, true);
                }
            }
            // if there was at least one exception, we should log it
            if (lastErrorWasException)
            {
                // Logged with false here, where the folder overload passes true for the same case.
                LogFunctions.WriteLog(lastErrorException, false);
            }

            dynamicImageComboEditor.SmallImages = dynamicImageList;
            dynamicImageComboEditor.Items.EndUpdate();
            // The data is refreshed before EndDataUpdate, so the grid redraws once with all the
            // new rows.
            documentGridView.RefreshData();
            documentGridView.EndDataUpdate();
        }

        /// <summary>
        /// Switches to the search-result colours and search layout file. Setting searchMode makes
        /// later layout saves write to the search file, not the folder layout file.
        /// </summary>
        public void LoadSearchLayout()
        {
            // An alpha of 100 out of 255 makes the even-row tint partly transparent.
            documentGridView.Appearance.EvenRow.BackColor = Color.FromArgb(100, 217, 231, 236);
            documentGridView.Appearance.EvenRow.Options.UseBackColor = true;
            documentGridView.Appearance.OddRow.BackColor = Color.White;
            documentGridView.Appearance.OddRow.Options.UseBackColor = true;
            documentGridView.OptionsView.EnableAppearanceEvenRow = true;
            documentGridView.OptionsView.EnableAppearanceOddRow = true;

            // Set before the restore, so that any Layout event raised while restoring saves to the
            // search file and not to the folder file.
            this.searchMode = true;
            // A missing or unreadable layout file leaves the current column layout in place.
            try
            {
                if (System.IO.File.Exists(searchLayoutXmlFilePath))
                {
                    documentGridView.RestoreLayoutFromXml(searchLayoutXmlFilePath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Opposite of LoadSearchLayout: restores folder-view colours and the per-user folder
        /// layout, and points later saves back at gridLayout.xml.
        /// </summary>
        internal void LoadGridLayout()
        {
            documentGridView.Appearance.EvenRow.BackColor = Color.WhiteSmoke;
            documentGridView.Appearance.EvenRow.Options.UseBackColor = true;
            documentGridView.Appearance.OddRow.BackColor = Color.White;
            documentGridView.Appearance.OddRow.Options.UseBackColor = true;
            documentGridView.OptionsView.EnableAppearanceEvenRow = true;
            documentGridView.OptionsView.EnableAppearanceOddRow = true;

            // Cleared before the restore for the same reason as in LoadSearchLayout: any save
            // triggered while restoring goes to the folder file.
            this.searchMode = false;
            try
            {
                if (System.IO.File.Exists(gridLayoutXmlFilePath))
                {
                    documentGridView.RestoreLayoutFromXml(gridLayoutXmlFilePath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the parent's title for the selected tree node, reloads the grid, and reattaches the
        /// data source. The Begin/EndDataUpdate pair brackets the whole reload.
        /// </summary>
        public void UpdateDirectoryView(ClientRoutingInfo clientRoutingInfo)
        {
            // Paired with the EndDataUpdate in the finally block, so the update is ended even when
            // an exception is thrown.
            documentGridView.BeginDataUpdate();
            try
            {
            UpdateDirectoryViewArgs updateDirectoryViewArgs = null;
            string strTitle = string.Empty;
            // With null routing info, no title is raised and nothing is loaded, but the finally
            // block still rebinds the grid.
            if (clientRoutingInfo != null)
            {
                // A folder name that already contains " in " is used as the title as it stands.
                // Otherwise the title is built from the client-list cache for the node type.
                if (!clientRoutingInfo.FolderName.Contains(" in ") || clientRoutingInfo.FolderName == string.Empty)
                {
                    // A folder name such as "Tax in Smith" skips this switch. A plain name such as
                    // "Tax" reaches it, and the node type decides how the title is built.
                    switch (clientRoutingInfo.ClientListNodeName)
                    {
                        case "Account":
                            {
                                // Account nodes and unknown node types get the same fixed
                                // application title.
                                strTitle = "ProSystem fx Document";
                                updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                break;
                            }
                        // On failure the message box takes the place of the title event, and the
                        // data load below still goes ahead.
                        case "Office":
                            {
                                try
                                {
                                    // Indexing [0] throws when the node is not in the cached
                                    // client list. The catch turns that into a message asking the
                                    // user to sync.
                                    clientListCache.OfficeRow officeRow = (clientListCache.OfficeRow)UserSessionManager.ClientList.Office.Select("OfficeID = '" + clientRoutingInfo.OfficeId + "'")[0];
                                    strTitle = officeRow.OfficeName;
                                    updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                    updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                    OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                }
                                catch
                                {
                                    MessageBox.Show("The folder you clicked on does not appear to be valid. You should sync data files and client list.");
                                }
                                break;
                            }
                        case "AlphaFolder":
                            {
                                strTitle = clientRoutingInfo.FolderName;
                                updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                break;
                            }
                        case "ClientGroup":
                            {
                                strTitle = clientRoutingInfo.FolderName;
                                updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                break;
                            }
                        case "Company":
                            {
                                try
                                {
                                    // The title reads "<company> in <office>", with the office
                                    // taken from the company row's parent office row.
                                    clientListCache.CompanyRow companyRow = (clientListCache.CompanyRow)UserSessionManager.ClientList.Company.Select("CompanyID = '" + clientRoutingInfo.CompanyId + "'")[0];
                                    strTitle = companyRow.CompanyName + " in " + companyRow.OfficeRow.OfficeName;
                                    updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                    updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                    OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                }
                                catch
                                {
                                    MessageBox.Show("The folder you clicked on does not appear to be valid. You should sync data files and client list.");
                                }
                                break;
                            }
                        case "Client":
                            {
                                try
                                {
                                    clientListCache.ClientRow clientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientRoutingInfo.ClientGuid + "'")[0];
                                    strTitle = clientRow.ClientName + " in " + clientRow.CompanyRow.CompanyName;
                                    updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                    updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                    OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                }
                                catch
                                {
                                    MessageBox.Show("The folder you clicked on does not appear to be valid. You should sync data files and client list.");
                                }
                                break;
                            }
                        case "Downloads":
                            {
                                strTitle = clientRoutingInfo.FolderName;
                                updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                break;
                            }
                        // Node name "d" marks a subfolder under a client. The title reads
                        // "<folder> in <client>".
                        case "d":
                            {
                                try
                                {
                                    clientListCache.ClientRow clientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientRoutingInfo.ClientGuid + "'")[0];
                                    strTitle = clientRoutingInfo.FolderName + " in " + clientRow.ClientName;
                                    updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                    updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                    OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                }
                                catch
                                {
                                    MessageBox.Show("The folder you clicked on does not appear to be valid. You should sync data files and client list.");
                                }
                                break;
                            }
                        default:
                            {
                                strTitle = "ProSystem fx Document";
                                updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                                updateDirectoryViewArgs.DirectoryTitle = strTitle;
                                OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                                break;
                            }
                    }
                }
                else
                {
                    updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                    updateDirectoryViewArgs.DirectoryTitle = clientRoutingInfo.FolderName;
                    OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                }

                // The layout is loaded before the data so that the restored columns apply to the
                // new rows.
                try
                {
                    // set layout
                    LoadGridLayout();
                    // clear cache.
                    ClearCache();
                    // Downloads are not stored under a client folder, so they are fetched by
                    // office and company and converted into document entities.
                    if (clientRoutingInfo.ClientListNodeName == "Downloads")
                    {
                        // Downloads are looked up by office and company, not by client guid.
                        MetadataEntityList metadataList = UserSessionManager.CurrentInstance.DocService.GetDownloadedDocuments(clientRoutingInfo.OfficeId, clientRoutingInfo.CompanyId);
                        DocumentEntityList list = new DocumentEntityList();
                        foreach (MetadataEntity md in metadataList)
                        {
                            list.Add(DocumentFunctions.CreateDocumentEntity(md));
                        }
                        // The array overload runs its own Begin/EndDataUpdate pair inside the one
                        // started at the top of this method.
                        LoadDocumentData(list.ToArray());
                    }
                    else 
                    {
                        LoadDocumentData(clientRoutingInfo);
                    }
                }
                catch (ApplicationException)
                {
                    // This is the only branch that fills UpdatedClientRoutingInfo. Exceptions
                    // other than ApplicationException are not caught here and leave the method
                    // after the finally block runs.
                    strTitle = " -- Permissions Error -- Check your permissions and try again";
                    updateDirectoryViewArgs = new UpdateDirectoryViewArgs();
                    updateDirectoryViewArgs.DirectoryTitle = strTitle;
                    updateDirectoryViewArgs.UpdatedClientRoutingInfo = clientRoutingInfo;
                    OnDirectoryTitleEvent(strTitle, updateDirectoryViewArgs);
                }
            }

            }
            finally
            {
            // Rebinding to the dataset here means the grid always ends up showing the Documents
            // table, even when loading failed.
            documentGridControl.DataSource = directoryViewData;
            documentGridControl.DataMember = "Documents";
            // The menu is chosen again on each refresh because the connection state can change
            // while the control is open.
            documentGridControl.ContextMenuStrip = UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online ? OnlineContextMenu : OfflineContextMenu;
            documentGridView.RefreshData();
            documentGridView.EndDataUpdate();
            }
        }

        internal void UpdateDirectoryTitle(string newTitle)
        {
        }

        /// <summary>
        /// Marks every selected row as checked out while a direct edit starts. The metadata
        /// argument is not used.
        /// </summary>
        internal void UpdateDataRowDirectEdit(MetadataEntity document)
        {
            // Works on the selection at the moment of the callback, not on the metadata passed in,
            // so it marks whatever rows are selected when editing starts.
            int[] selectedRows = documentGridView.GetSelectedRows();

            if (selectedRows.Length > 0)
            {
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    System.Data.DataRow dataRow = documentGridView.GetDataRow(selectedRows[i]);
                    // The caption matches the one the loaders use, and AcceptChanges keeps the row
                    // Unchanged.
                    dataRow["Status"] = "Checked Out";
                    dataRow.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Shared row refresh used after most commands. It copies one metadata record into its grid
        /// row, so the view matches the server without a full reload.
        /// </summary>
        internal void UpdateDataRowDocEntity(MetadataEntity document)
        {
            // Finds the grid row by DocumentGuid and updates only the first match. If the document
            // is not in the current view, nothing changes.
            directoryViewData.DocumentsRow[] directoryDocumentsRow = (directoryViewData.DocumentsRow[])this.directoryViewData.Documents.Select("DocumentGuid = '" + document.DocumentGuid + "'");

            if (directoryDocumentsRow.Length > 0)
            {
                directoryDocumentsRow[0].CheckedOutUser = document.CheckedoutUser;

                // A checkout length only makes sense while the document is checked out, here or
                // from the portal. Otherwise the cell is set to DBNull so that no old value stays
                // behind.
                if (document.ExpectedReturn != DateTime.MinValue && (document.Status == DocumentStatus.CheckedOut || document.Status == DocumentStatus.PortalCheckedOut))
                {
                    // Counts days from the start of tomorrow to the expected return. A return due
                    // at midnight ten days from today gives 9. The cast truncates toward zero, so
                    // a return due later today gives a negative value, not zero.
                    TimeSpan ts = document.ExpectedReturn - DateTime.Today.Add(new TimeSpan(1, 0, 0, 0));
                    directoryDocumentsRow[0].CheckOutDays = (int)ts.TotalDays;
                }
                else
                {
                    directoryDocumentsRow[0]["CheckOutDays"] = System.DBNull.Value;
                }

                directoryDocumentsRow[0].ClassCode = document.ClassCode;
                directoryDocumentsRow[0].ClassName = document.ClassName;
                directoryDocumentsRow[0].Comments = document.PublishComments;
                directoryDocumentsRow[0].DisplayName = document.DisplayName;
                directoryDocumentsRow[0].DocumentPath = document.DocumentPath;
                // Comments is assigned twice, and this assignment (Description) is the one that
                // stays.
                directoryDocumentsRow[0].Comments = document.Description;

                if (document.ExpectedReturn != DateTime.MinValue && (document.Status == DocumentStatus.CheckedOut || document.Status == DocumentStatus.PortalCheckedOut))
                {
                    directoryDocumentsRow[0].ExpectedCheckIn = document.ExpectedReturn;
                }
                else
                {
                    directoryDocumentsRow[0]["ExpectedCheckIn"] = System.DBNull.Value;
                }

                if (document.ExpirationDate != DateTime.MinValue)
                {
                    directoryDocumentsRow[0].ExpirationDate = document.ExpirationDate;
                }
                else
                {
                    directoryDocumentsRow[0]["ExpirationDate"] = System.DBNull.Value;
                }
                // FolderID takes the metadata's DirectoryCode.
                directoryDocumentsRow[0].FolderID = document.DirectoryCode;
                directoryDocumentsRow[0].IsPermanent = document.ExpirationDate == DateTime.MinValue ? true : false;
                directoryDocumentsRow[0].IsPublished = document.IsPublished;
                directoryDocumentsRow[0].Keywords = document.Keywords;
                directoryDocumentsRow[0].LastModified = document.LastModified;
                directoryDocumentsRow[0].ModifiedUser = document.ModifiedUser;
                directoryDocumentsRow[0].ProjectGuid = document.ProjectGuid;
                directoryDocumentsRow[0].ProjectID = document.ProjectId;
                // Metadata size is in bytes and the column shows whole kilobytes, rounded up: 1500
                // bytes gives 2, 1024 gives 1, and 0 gives 0.
                directoryDocumentsRow[0].Size = Convert.ToInt32(Math.Ceiling(document.Size / 1024d));

                // Uses the same caption mapping as the loaders, so a refreshed row reads the same
                // as a freshly loaded one. A status not listed here keeps the row's previous
                // caption.
                switch (document.Status.ToString())
                {
                    case "CheckedIn":
                        directoryDocumentsRow[0].Status = "Checked In";
                        break;
                    case "CheckedOut":
                        directoryDocumentsRow[0].Status = "Checked Out";
                        break;
                    case "Deleted":
                        directoryDocumentsRow[0].Status = "Deleted";
                        break;
                    case "HyperLink":
                        directoryDocumentsRow[0].Status = "Hyperlink";
                        break;
                    case "Locked":
                        directoryDocumentsRow[0].Status = "Locked";
                        break;
                    case "New":
                        directoryDocumentsRow[0].Status = "New";
                        break;
                    case "PortalCheckedIn":
                        directoryDocumentsRow[0].Status = "Approval Required";
                        break;
                    case "PortalCheckedOut":
                        directoryDocumentsRow[0].Status = "Checked Out from Portal";
                        break;
                    case "RoutingSlip":
                        directoryDocumentsRow[0].Status = "Routing Slip";
                        break;
                }


                directoryDocumentsRow[0].State = document.State.ToString();
                directoryDocumentsRow[0].SubclassCode = document.SubclassCode;
                directoryDocumentsRow[0].SubclassName = document.SubclassName;
                directoryDocumentsRow[0].Version = document.Version;
                directoryDocumentsRow[0].Year = document.Year;

                // Accepting changes keeps the refreshed row in the Unchanged state, so the dataset
                // does not treat the update as a pending edit.
                directoryDocumentsRow[0].AcceptChanges();
            }
        }

        /// <summary>
        /// Reloads the grid from a supplied list, for example search results. The data source is
        /// detached during the reload so the grid does not read the table while it is cleared and
        /// refilled.
        /// </summary>
        internal void UpdateDirectoryView(DocumentEntity[] documents)
        {
            documentGridView.BeginDataUpdate();
            documentGridControl.DataSource = null;
            ClearCache();
            // Neither searchMode nor the column layout changes here.
            LoadDocumentData(documents);
            documentGridControl.DataSource = directoryViewData;
            documentGridControl.DataMember = "Documents";
            documentGridControl.ContextMenuStrip = UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online ? OnlineContextMenu : OfflineContextMenu;
            documentGridView.RefreshData();
            documentGridView.EndDataUpdate();
        }

        /// <summary>
        /// Builds routing info for the recent-folders list. DirectoryCode 0 means the client root
        /// ("Client" node). Any other code is a subfolder ("d"), and its name is the "n" attribute
        /// of the template element whose "c" attribute matches the code.
        /// </summary>
        private ClientRoutingInfo CreateClientInfo(MetadataEntity documentEntity)
        {
            // Throws when the client is not in the cached client list. Callers run this inside
            // their own try/catch blocks.
            clientListCache.ClientRow clientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + documentEntity.ClientGuid + "'")[0];
            ClientRoutingInfo clientInfo = new ClientRoutingInfo();
            clientInfo.ClientGuid = documentEntity.ClientGuid;
            // For example, DirectoryCode 7 gives node "d" and FolderCode 7, while DirectoryCode 0
            // gives node "Client".
            clientInfo.ClientListNodeName = documentEntity.DirectoryCode == 0 ? "Client" : "d";
            clientInfo.CompanyId = documentEntity.OrganizationCode;
            clientInfo.FolderCode = documentEntity.DirectoryCode;
            if (clientInfo.ClientListNodeName == "d")
            {
                XmlDocument tempDocXML = new XmlDocument();
                // The template XML is read from the company-template row related to the client
                // row.
                tempDocXML.LoadXml(clientRow.CompanyTemplatesRow.Template);
                // For DirectoryCode 12 the query is //d[@c='12']: the first d element anywhere in
                // the template whose c attribute is 12.
                XmlNode folderNode = tempDocXML.SelectSingleNode("//d[@c='" + documentEntity.DirectoryCode + "']");
                // When no element matches, folderNode is null and this line throws. The calling
                // handlers' catch blocks then log the error.
                string folderName = folderNode.Attributes["n"].Value;
                // The folder name uses FolderCode, while the node choice above uses DirectoryCode.
                clientInfo.FolderName = documentEntity.FolderCode == 0 ? clientRow.ClientName : folderName + " in " + clientRow.ClientName;
            }
            else
            {
                clientInfo.FolderName = clientRow.ClientName;
            }
            clientInfo.OfficeId = documentEntity.OfficeId;

            return clientInfo;
        }

        /// <summary>
        /// Refreshes each selected row from the server after the cancel and adds its folder to the
        /// recent list.
        /// </summary>
        private void cancelCheckOutMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception, including one from the metadata calls below, skips the rest of
                // the refresh and is logged.
                DocumentEntity[] docs = ConvertSelectedRows();
                // The call is repeated until it returns true. The refresh loop runs only after
                // that.
                while (!(DocumentFunctions.CancelCheckoutClicked(docs)))
                {
                }

                // Each row is reloaded and reported to the recent-folders list in selection order.
                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    UpdateDataRowDocEntity(md);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        private void checkInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();
                List<DocumentEntity> checkedOutDocs = new List<DocumentEntity>();
                MetadataEntity md = null;
                for (int i = 0; i < docs.Length; i++)
                {
                    // Documents still marked New exist only locally. They are uploaded to the
                    // server before the check-in dialog runs.
                    md = null;
                    // The local copy is always read first. With no local metadata, md is null and
                    // the status test throws into the outer catch, which ends the whole check-in.
                    md = UserSessionManager.CurrentInstance.DocService.GetMetadataLocal(docs[i].OfficeId, docs[i].DocumentGuid);
                    if (md.Status == DocumentStatus.New)
                    {
                        try
                        {
                            //should set the upload flag to true.
                            md.UploadFlag = true;

                            // The office id and guid are copied before AddDocument because md is
                            // passed by ref and may be replaced by that call. The local copy is
                            // then deleted using the original keys.
                            int officeId = md.OfficeId;
                            Guid docGuid = md.DocumentGuid;
                            UserSessionManager.CurrentInstance.DocService.AddDocument(ref md,
                                                        GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, md.DocumentGuid, md.DisplayName));
                            //Goes to server and Adds doc.
                            UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(officeId, docGuid, false);
                            //delete local doc
                        }
                        catch (ApplicationException ex)
                        {
                            // A failed upload is reported, and the loop goes on to the next
                            // document, so the other documents still reach the dialog.
                            LogFunctions.WriteLog(ex, false);
                            MessageBox.Show("Document Check In failed. " + ex.Message, "Document Check In", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            LogFunctions.WriteLog(ex);
                        }
                    }
                    else
                    {
                        checkedOutDocs.Add(docs[i]);
                    }
                }
                // The upload above checks in the documents that were New (their local copy is
                // gone), so the dialog gets only the others.
                if (checkedOutDocs.Count > 0)
                {
                    DocumentCheckin checkinDlg = new DocumentCheckin(checkedOutDocs.ToArray());
                    if (checkinDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        checkinDlg.Dispose();
                    }
                }
                // Reads metadata again after the dialog so that the rows show the status after
                // check-in.
                for (int i = 0; i < docs.Length; i++)
                {
                    // Runs for every selected document, including the ones just uploaded.
                    MetadataEntity md2 = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid);
                    UpdateDataRowDocEntity(md2);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md2);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// The retention period comes from the class of the first selected document only. When that
        /// class is not found, the organization's default checkout retention is used.
        /// </summary>
        private void checkOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;
            // Validated before the try, so a session failure is not logged by this handler's
            // catch.
            UserSessionManager.CurrentInstance.DocService.ValidateSession();
            try
            {
                // With an empty selection, docs[0] throws and the catch logs it.
                DocumentEntity[] docs = ConvertSelectedRows();
                MetadataEntity md = docService.GetMetadata(docs[0].OfficeId, docs[0].DocumentGuid);
                ClassEntityList classes = docService.GetClass(md.OrganizationCode);
                ClassEntity curClass = null;
                // If several classes share the code, the last match in the list wins.
                foreach (ClassEntity classEntity in classes)
                {
                    if (classEntity.ClassCode == md.ClassCode)
                    {
                        curClass = classEntity;
                    }
                }
                if (curClass == null)
                {
                    curClass = new ClassEntity();
                    // The organization default is cast to short to fit RetentionPeriod.
                    curClass.RetentionPeriod = (short)docService.CurrentUser.DefaultOrganization.CheckoutRetentionDays;
                }
                // Every selected document gets the retention period worked out from the first one.
                while (!(DocumentFunctions.CheckOutClicked(docs, curClass.RetentionPeriod)))
                {
                }

                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md2 = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid);
                    UpdateDataRowDocEntity(md2);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md2);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Metadata and recent-folder entries are gathered before DeleteClicked, while the
        /// documents still exist on the server.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();

                // Makes one metadata call and raises one recent-folder event per document.
                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();

                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
                // The grid rows are removed only when the delete reports success. A refused or
                // cancelled delete leaves the view as it was.
                if (!DocumentFunctions.DeleteClicked(docs))
                {
                    return;
                }
                // Removes the selected rows through the view. The matching entities stay in
                // currentDocList until ClearCache runs.
                documentGridView.DeleteSelectedRows();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Documents checked out to this user in a non-online mode, and cataloged documents,
        /// already have a local copy and are opened directly. Everything else goes through a direct
        /// edit, which checks the document out.
        /// </summary>
        private void directEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();
                DocumentEntityList checkedoutByMeDocs = new DocumentEntityList();
                DocumentEntityList checkedInDocs = new DocumentEntityList();

                for (int i = 0; i < docs.Length; i++)
                {
                    // A document checked out to this user in offline mode is opened directly. The
                    // same document in online mode goes to direct edit.
                    if ((docs[i].Status == DocumentStatus.CheckedOut
                            && docs[i].CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId
                            && docs[i].DocumentMode != DocumentMode.Online) || 
                        docs[i].State == DocumentState.Cataloged)
                    {
                        checkedoutByMeDocs.Add(docs[i]);
                    }
                    else
                    {
                        checkedInDocs.Add(docs[i]);
                    }
                }
                if (checkedInDocs.Count > 0)
                {
                    // A new helper is created on each click. Both handlers are attached before
                    // DirectEdit starts, so its callbacks reach this control.
                    DocumentClientFunctions dcFunc = new DocumentClientFunctions();
                    // The handlers update the grid row when editing starts and reload it from the
                    // server when editing ends.
                    dcFunc.DirectEditComplete += new DirectEditCompleteDelegate(this.dcFunc_DirectEditComplete);
                    dcFunc.DirectEditing += new DirectEditDelegate(this.dcFunc_DirectEditing);
                    dcFunc.DirectEdit(checkedInDocs.ToArray());

                    // Raised after DirectEdit returns, once per document, with DisplayName as the
                    // file path.
                    foreach (DocumentEntity doc in checkedInDocs)
                    {
                        DirectEditInfoUpdatedArgs de = new DirectEditInfoUpdatedArgs();
                        de.DirectEditFilePath = doc.DisplayName;
                        de.DirectEditing = true;
                        OnPerformDirectEdit(this, de);
                    }
                }

                for (int i = 0; i < checkedoutByMeDocs.Count; i++)
                {
                    // The location depends on connection status, status, state and the current
                    // user, so one document can resolve to different paths.
                    string docPath = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, checkedoutByMeDocs[i].DocumentGuid.ToString(), checkedoutByMeDocs[i].DisplayName, checkedoutByMeDocs[i].Status, checkedoutByMeDocs[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);
                    UserSessionManager.CurrentInstance.DocService.OpenDocument(docPath);
                }
                // Update MRU
                for (int i = 0; i < docs.Length; i++)
                {
                    // Every selected document, whether opened or edited, is added to the
                    // recent-folders list.
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Any COM failure is logged as a permission message, with the original exception
                // kept inside it.
                LogFunctions.WriteLog(new Exception("You do not have permission to edit this file.", ex));
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();
                // Follows the same retry-until-true pattern as the other commands, then refreshes
                // the rows and raises recent-folder events.
                while (!DocumentFunctions.DownloadClicked(docs)) { }

                //Update MRU
                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    UpdateDataRowDocEntity(md);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        private void lockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();
                while (!DocumentFunctions.LockClicked(docs)) { }

                //Update MRU
                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    UpdateDataRowDocEntity(md);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        private void openCommand_Click(object sender, EventArgs e)
        {
            // There is no try block here, so an exception from ValidateSession, the metadata calls
            // or OpenDocument leaves this handler.
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;
            UserSessionManager.CurrentInstance.DocService.ValidateSession();
            DocumentEntity[] docs = ConvertSelectedRows();
            for (int i = 0; i < docs.Length; i++)
            {
                string docPath = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, docs[i].DocumentGuid.ToString(), docs[i].DisplayName, docs[i].Status, docs[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);
                UserSessionManager.CurrentInstance.DocService.OpenDocument(docPath);
            }
        }

        private void publishMenuItems_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();
                while (!DocumentFunctions.PublishClicked(docs)) { }

                //Update MRU
                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    UpdateDataRowDocEntity(md);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Each document is renamed and refreshed in its own try block, so one failure does not
        /// stop the rest of the selection.
        /// </summary>
        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            // Conversion happens once, before the loop and outside the per-document try, so a
            // failure there is not caught here.
            DocumentEntity[] docs = ConvertSelectedRows();
            for (int i = 0; i < docs.Length; i++)
            {
                try
                {
                    // Each document is renamed and reloaded before the next one starts.
                    while (!(DocumentFunctions.RenameClicked(docs[i]))) { }

                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    UpdateDataRowDocEntity(md);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
                catch(Exception ex)
                {
                    LogFunctions.WriteLog(ex, true);
                }
            }
        }

        private void unlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();
                while (!DocumentFunctions.UnlockClicked(docs)) { }

                //Update MRU
                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    UpdateDataRowDocEntity(md);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// FolderCode comes from the session's current client info, not from the selected
        /// documents.
        /// </summary>
        private void viewPropertiesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] docs = ConvertSelectedRows();
                // The dialog call is repeated until it returns true.
                while (!(DocumentFunctions.ShowDocumentMetaData(UserSessionManager.CurrentInstance.CurrentClientInfo.FolderCode, docs))) { }

                for (int i = 0; i < docs.Length; i++)
                {
                    MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                    UpdateDataRowDocEntity(md);
                    RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                    e2.ClientInfo = this.CreateClientInfo(md);
                    OnAddRecentFolderEvent(sender, e2);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user here instead of being written to the log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Read-only viewing still refreshes the rows and the recent folders afterwards, the same
        /// as the commands that change documents.
        /// </summary>
        private void viewReadOnly_Click(object sender, EventArgs e)
        {
            try
            {
            DocumentEntity[] docs = ConvertSelectedRows();
            // Called once, with no retry loop, unlike the other commands.
            DocumentFunctions.OpenViewOnly(docs);
            //Update MRU
            for (int i = 0; i < docs.Length; i++)
            {
                MetadataEntity md = UserSessionManager.CurrentInstance.DocService.GetMetadata(docs[i].OfficeId, docs[i].DocumentGuid, false);
                UpdateDataRowDocEntity(md);
                RecentFolderEventArgs e2 = new RecentFolderEventArgs();
                e2.ClientInfo = this.CreateClientInfo(md);
                OnAddRecentFolderEvent(sender, e2);
            }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// On first load, restores the saved layout for the current mode. When no file exists, the
        /// designer layout is written out so that a file exists from then on.
        /// </summary>
        private void documentGridControl_Load(object sender, EventArgs e)
        {
            // Only the file for the current mode is read or created.
            if (!this.searchMode)
            {
                try
                {
                    // gridLayoutXmlFilePath is null when no user was logged in at construction.
                    // File.Exists returns false for null, and the save that follows throws and is
                    // swallowed.
                    if (System.IO.File.Exists(gridLayoutXmlFilePath))
                    {
                        documentGridView.RestoreLayoutFromXml(gridLayoutXmlFilePath);
                    }
                    else
                    {
                        // Saving the current layout gives later loads a file to restore.
                        documentGridView.SaveLayoutToXml(gridLayoutXmlFilePath);
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    if (System.IO.File.Exists(searchLayoutXmlFilePath))
                    {
                        documentGridView.RestoreLayoutFromXml(searchLayoutXmlFilePath);
                    }
                    else
                    {
                        documentGridView.SaveLayoutToXml(searchLayoutXmlFilePath);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Saves the layout on every column change, so it persists per user and per mode without an
        /// explicit save. The old file is deleted first so the file is written fresh.
        /// </summary>
        private void documentGridView_Layout(object sender, EventArgs e)
        {
            if (!this.searchMode)
            {
                try
                {
                    if (System.IO.File.Exists(gridLayoutXmlFilePath))
                    {
                        System.IO.File.Delete(gridLayoutXmlFilePath);
                    }
                    documentGridView.SaveLayoutToXml(gridLayoutXmlFilePath);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    if (System.IO.File.Exists(searchLayoutXmlFilePath))
                    {
                        System.IO.File.Delete(searchLayoutXmlFilePath);
                    }
                    documentGridView.SaveLayoutToXml(searchLayoutXmlFilePath);
                }
                catch
                {
                }
            }
        }

        private void searchOfflineMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Remembers the row under a plain left click as a possible drag start. Any modifier key
        /// cancels this so that Ctrl/Shift multi-selection works normally.
        /// </summary>
        private void documentGridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            // Cleared first, so a press with a modifier key or outside a row leaves no drag start
            // behind.
            downHitInfo = null;

            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (ModifierKeys != Keys.None)
                return;
            // Data row handles are zero or greater. Group rows and empty space give negative
            // handles and are ignored.
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
                downHitInfo = hitInfo;
        }

        /// <summary>
        /// A drag starts once the pointer leaves a rectangle the size of the system drag size,
        /// centred on the press point. With a 4x4 drag size that means moving more than 2 pixels in
        /// any direction.
        /// </summary>
        private void documentGridView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                    downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                // With a 4x4 drag size and a press at (100, 50), the rectangle covers x 98 to 101
                // and y 48 to 51. Moving to (102, 50) starts the drag, while (101, 51) does not.
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    StringCollection fileCollection = new StringCollection();

                    // Dragging copies the selected documents to temporary files and offers their
                    // paths as a file drop, so the target gets copies, not the stored originals.
                    fileCollection.AddRange(DocumentFunctions.QueueToTempForCopy(ConvertSelectedRows()));

                    // FileDrop data lets a drop target such as a folder window receive the
                    // temporary copies as file paths.
                    DataObject dataObject = new DataObject(DataFormats.FileDrop, fileCollection);
                    dataObject.SetFileDropList(fileCollection);
                    // DoDragDrop returns only when the drag ends, and only the copy effect is
                    // offered.
                    DoDragDrop(dataObject, DragDropEffects.Copy);
                    // Clearing the start point and marking the event handled stops a second drag
                    // starting before the next mouse down.
                    downHitInfo = null;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Set by MouseDown and cleared on a new press or after a drag. A double click acts only
        /// when the press landed on a row.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfo = null;
        private void documentGridView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                // downHitInfo comes from the last MouseDown or MouseClick, so a double click that
                // did not start on a row does nothing.
                if (downHitInfo != null && downHitInfo.InRow)
                {
                    try
                    {
                        // Each selected row costs a metadata call here, and each document costs
                        // another one below.
                        DocumentEntity[] docs = ConvertSelectedRows();
                        DocumentEntityList editDocs = new DocumentEntityList();
                        DocumentEntityList readDocs = new DocumentEntityList();

                        // Here only the user's own checkouts are opened directly. This differs
                        // from the Edit menu, which also checks the document mode and cataloged
                        // state.
                        for (int i = 0; i < docs.Length; i++)
                        {
                            if (docs[i].Status == DocumentStatus.CheckedOut && docs[i].CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                            {
                                readDocs.Add(docs[i]);
                            }
                            else
                            {
                                editDocs.Add(docs[i]);
                            }
                        }
                        if (editDocs.Count > 0)
                        {
                            DocumentClientFunctions dcFunc = new DocumentClientFunctions();
                            dcFunc.DirectEditComplete += new DirectEditCompleteDelegate(this.dcFunc_DirectEditComplete);
                            dcFunc.DirectEditing += new DirectEditDelegate(this.dcFunc_DirectEditing);
                            dcFunc.DirectEdit(editDocs.ToArray());

                            foreach (DocumentEntity doc in editDocs)
                            {
                                // The routing info is built inline the same way as in
                                // CreateClientInfo, except that both the node choice and the
                                // folder name use DirectoryCode.
                                MetadataEntity metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(doc.OfficeId, doc.DocumentGuid);
                                ClientRoutingInfo clientInfo = new ClientRoutingInfo();
                                clientInfo.ClientGuid = metadata.ClientGuid;
                                clientInfo.ClientListNodeName = metadata.DirectoryCode == 0 ? "Client" : "d";
                                clientInfo.CompanyId = metadata.OrganizationCode;
                                clientInfo.FolderCode = metadata.DirectoryCode;
                                // Throws when the client is not in the cached list. The general
                                // catch logs it, and the remaining documents are skipped.
                                clientListCache.ClientRow clientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + metadata.ClientGuid + "'")[0];
                                XmlDocument tempDocXML = new XmlDocument();
                                tempDocXML.LoadXml(clientRow.CompanyTemplatesRow.Template);
                                XmlNode folderNode = tempDocXML.SelectSingleNode("//d[@c='" + metadata.DirectoryCode + "']");
                                // A root-level document (DirectoryCode 0) uses the client name as
                                // its folder name. Otherwise the folder name comes from the
                                // company template XML.
                                clientInfo.FolderName = metadata.DirectoryCode == 0 ? metadata.ClientName : folderNode.Attributes["n"].Value + " in " + metadata.ClientName;
                                RecentFolderEventArgs recFldrEventArgs = new RecentFolderEventArgs();
                                recFldrEventArgs.FolderName = clientInfo.FolderName;
                                recFldrEventArgs.ClientInfo = clientInfo;
                                OnAddRecentFolderEvent(sender, recFldrEventArgs);
                            }
                        }
                        // The user's own checkouts are opened from their local location, then
                        // added to the recent-folders list like the edited ones.
                        for (int i = 0; i < readDocs.Count; i++)
                        {
                            string docPath = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, readDocs[i].DocumentGuid.ToString(), readDocs[i].DisplayName, readDocs[i].Status, readDocs[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);
                            UserSessionManager.CurrentInstance.DocService.OpenDocument(docPath);
                            MetadataEntity metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(readDocs[i].OfficeId, readDocs[i].DocumentGuid);
                            ClientRoutingInfo clientInfo = new ClientRoutingInfo();
                            clientInfo.ClientGuid = metadata.ClientGuid;
                            clientInfo.ClientListNodeName = metadata.DirectoryCode == 0 ? "Client" : "d";
                            clientInfo.CompanyId = metadata.OrganizationCode;
                            clientInfo.FolderCode = metadata.DirectoryCode;
                            clientListCache.ClientRow clientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + metadata.ClientGuid + "'")[0];
                            XmlDocument tempDocXML = new XmlDocument();
                            tempDocXML.LoadXml(clientRow.CompanyTemplatesRow.Template);
                            XmlNode folderNode = tempDocXML.SelectSingleNode("//d[@c='" + metadata.DirectoryCode + "']");
                            clientInfo.FolderName = metadata.DirectoryCode == 0 ? metadata.ClientName : folderNode.Attributes["n"].Value + " in " + metadata.ClientName;
                            RecentFolderEventArgs recFldrEventArgs = new RecentFolderEventArgs();
                            recFldrEventArgs.FolderName = clientInfo.FolderName;
                            recFldrEventArgs.ClientInfo = clientInfo;
                            OnAddRecentFolderEvent(sender, recFldrEventArgs);
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // need to check the error - if checked out, we should warn, otherwise ignore
                        if (ex.ToString().Contains("checked out"))
                        {
                            // Matched by substring on the whole exception text, in this order. A
                            // text containing both "checked out" and "lock" is logged only as
                            // checked out. A COM exception that matches none of the three is not
                            // logged.
                            LogFunctions.WriteLog(new Exception("Document already checked out.", ex));
                        }
                        else if (ex.ToString().Contains("permission"))
                        {
                            LogFunctions.WriteLog(new Exception("You do not have permission to edit this file", ex));
                        }
                        else if (ex.ToString().Contains("lock"))
                        {
                            LogFunctions.WriteLog(new Exception("Document is locked.", ex));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFunctions.WriteLog(ex, true);
                    }
                }
            }
        }
        /// <summary>
        /// Called by DocumentClientFunctions when editing begins. Returning true tells it to go on.
        /// The row is marked checked out before the parent is notified.
        /// </summary>
        bool dcFunc_DirectEditing(object sender, MetadataEntity md)
        {
            // The row is updated before the parent is told, so handlers already see the new status
            // in the grid.
            UpdateDataRowDirectEdit(md);
            DirectEditInfoUpdatedArgs de = new DirectEditInfoUpdatedArgs();
            de.DirectEditFilePath = md.DisplayName;
            de.DirectEditing = true;
            OnPerformDirectEdit(md, de);
            return true;
        }

        /// <summary>
        /// Called when editing ends. The row is reloaded from the server so it shows the new
        /// version and status.
        /// </summary>
        bool dcFunc_DirectEditComplete(object sender, MetadataEntity md)
        {
            // Metadata is read again from the server instead of being taken from md, so the row
            // gets the values as they are after the edit.
            MetadataEntity metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(md.OfficeId, md.DocumentGuid);

            UpdateDataRowDocEntity(metadata);
            DirectEditInfoUpdatedArgs de = new DirectEditInfoUpdatedArgs();
            de.DirectEditFilePath = md.DisplayName;
            de.DirectEditing = false;
            OnCompleteDirectEdit(md, de);
            return true;
        }

        private void documentGridControl_Click(object sender, EventArgs e)
        {
        }

        private void OfflineContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Left or right clicks on a row select that row, so the context menu acts on the clicked
        /// document.
        /// </summary>
        private void documentGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Uses the view field because the sender here is the grid control, not the view.
            GridView view = documentGridView;
            if (view != null)
            {
                // Cleared first, so a click outside any row leaves no hit behind for a following
                // double click.
                downHitInfo = null;

                GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

                if (ModifierKeys != Keys.None)
                    return;
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                    if (hitInfo.RowHandle >= 0)
                    {
                        downHitInfo = hitInfo;
                        // Left and right clicks both select, so the Opening handler reads a
                        // selection that includes the clicked row.
                        view.SelectRow(downHitInfo.RowHandle);
                    }
                
            }
        }
        /// <summary>
        /// Copies the selected documents to the windows clipboard as read-only files
        /// </summary>
        private void copyReadOnlyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selection is converted through one metadata call per row before the copies are
            // made.
            System.Collections.Specialized.StringCollection fileCollection = new System.Collections.Specialized.StringCollection();
            // Copies the documents to temporary files first, so the clipboard holds paths to those
            // copies and not to the stored originals.
            fileCollection.AddRange(MELRILIX.Document.ClientLogic.Classes.DocumentFunctions.QueueToTempForCopy(ConvertSelectedRows()));
            // The clipboard receives paths to the temporary copies, so pasting into a folder
            // copies those files.
            System.Windows.Forms.Clipboard.SetFileDropList(fileCollection);
        }
    }
}
