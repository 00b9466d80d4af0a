/*
 * Shows a folder's or a search's documents in a multi-select grid and runs document commands on
 * the selected rows from a context menu. The grid is bound through a binding source to the
 * Documents table of a typed data set. A folder refresh goes UpdateDirectoryView, then
 * LoadGridLayout, ClearCache and LoadDocumentData; loading appends entities to currentDocList,
 * fetches server metadata for each one to fill a Documents row, and gives each row an image index
 * built per file extension. Each menu handler rebuilds entities for the selected rows from server
 * metadata, calls a helper, then refetches metadata, refreshes the row through
 * UpdateDataRowDocEntity and raises AddRecentFolderEvent with info from CreateClientInfo. Column
 * layout is saved to and restored from one of two per-user XML files, and searchMode chooses which
 * one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

using MELRILIX.Document.ClientLogic;
using MELRILIX.Document.EmailManagement;
using MELRILIX.Document.PfxDocument;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.Delegates;

using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.ClientLogic.DataSets;
using System.Collections.Specialized;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;

namespace MELRILIX.Document.EmailManagement
{
    public partial class EmDirectoryGrid : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Variables

        /// <summary>
        /// Hit information for the last left press on a data row (MouseDown) or left or right click
        /// on a row (MouseClick); null otherwise. MouseMove starts a drag only while it is set, and
        /// DoubleClick acts only when it is set and lies in a row. MouseMove clears it once a drag
        /// has run.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfo = null;
        /// <summary>
        /// Per-user layout file paths, set in the constructor only when a user is logged in. When
        /// they stay null, File.Exists returns false for them, and the save attempts in the Load
        /// and Layout handlers fail inside their empty catch blocks, so the layout is simply not
        /// kept.
        /// </summary>
        private string gridLayoutXmlFilePath;
        private string searchLayoutXmlFilePath;
        /// <summary>
        /// Chooses which layout file the Load and Layout handlers read and write. LoadSearchLayout
        /// sets it true and LoadGridLayout sets it false. UpdateDirectoryView calls LoadGridLayout
        /// on every folder refresh, so showing a folder always goes back to the folder layout file.
        /// </summary>
        private bool searchMode;
        /// <summary>
        /// Extensions seen since the last load, in first-seen order. An extension's position plus 3
        /// is its image index, because the image list always starts with three fixed images: folder
        /// at 0, unknown file at 1 and up arrow at 2. Each LoadDocumentData clears it together with
        /// the image list so that the two stay in step.
        /// </summary>
        private List<string> virtualFileExtensionList = new List<string>();
        /// <summary>
        /// Entities shown in the grid. LoadDocumentData appends to this list and then turns the
        /// whole list into rows. ClearCache must therefore empty it first, or documents from the
        /// earlier load get a second row.
        /// </summary>
        private DocumentEntityList currentDocList;
        /// <summary>
        /// Organization and office of the node last shown, set by the switch in
        /// UpdateDirectoryView. The Account node resets them to null and 0. AlphaFolder,
        /// ClientGroup, the default case and folder names containing " in " leave them as they
        /// were. An Office with no company rows keeps the earlier organization code.
        /// </summary>
        public string selectedOrganizationCode = null;
        public int selectedOfficeId = 0;

        #endregion

        #region Public/Private Properties

        #endregion

        #region Events

        /// <summary>
        /// Raised through the protected On methods below, which skip the call when no handler is
        /// attached. DirectoryTitleEvent carries the heading for the node being shown.
        /// AddRecentFolderEvent is raised once per document after most commands, with client info
        /// built by CreateClientInfo.
        /// </summary>
        public event DirectoryTitleEventHandler DirectoryTitleEvent;
        public event UpdateDirectoryViewEventHandler UpdateDirectoryViewEvent;
        public event AddRecentFolderEventHandler AddRecentFolderEvent;
        public event ProgressEventHandler ProgressEvent;
        public event RefreshSearchResultsEventHandler RefreshSearchEvent;
        public event DragRowsAsItemsEventHandler DragRowsAsItems;

        #endregion

        #region Public Methods

        public EmDirectoryGrid()
        {
            // Builds the designer controls first, because every later line uses the context menus,
            // the grid and the data set that it creates.
            this.InitializeComponent();

            this.currentDocList = new DocumentEntityList();
            virtualFileExtensionList = new List<string>();

            // The menu is chosen once here from the connection status. UpdateDirectoryView and
            // UpdateDirectoryView(DocumentEntity[]) choose again after each reload, so a status
            // change is only picked up on the next reload.
            this.documentGridControl.ContextMenuStrip = (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online) ? this.OnlineContextMenu : this.OfflineContextMenu;

            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                // Example: for UserId u1, both files sit in the Personal folder under
                // UserSettingsFolder and then a u1 subfolder, named gridLayout.xml and
                // searchLayout.xml. Every user gets a separate pair of layouts.
                this.gridLayoutXmlFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + Path.DirectorySeparatorChar + "gridLayout.xml";
                this.searchLayoutXmlFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + Path.DirectorySeparatorChar + "searchLayout.xml";
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Decides which online-menu items are enabled for the current selection, or cancels the
        /// opening. Each flag starts true, and each selected document can only clear flags. The one
        /// exception is the locked-by-me rule, which sets canUnlock back to true. The Enabled
        /// properties are written at the end of every pass through the loop, so after the last pass
        /// they reflect every selected document.
        /// </summary>
        private void OnlineContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // Fetches each client listed in ClientGuids from the service, one call per row. This
            // happens before the selection check, so it also runs when the menu is then cancelled.
            // The client list is used below to disable Publish.
            PfxDocumentServices ws2 = UserSessionManager.CurrentInstance.DocService;
            List<ClientEntity> clientEntities = new List<ClientEntity>();
            foreach (DataRow dr in this.directoryViewData.ClientGuids.Rows)
                clientEntities.Add(ws2.GetClient(Convert.ToInt32(dr["OfficeID"]), new Guid(dr["ClientGuid"].ToString())));

            // The selection is rebuilt from server metadata, so the status checks see the server's
            // current state rather than the text in the grid. With nothing selected, the opening
            // is cancelled and no menu appears.
            DocumentEntity[] selectedRows = ConvertSelectedRows();
            if (selectedRows.Length > 0)
            {
                bool canCheckOut = true;
                bool canCheckIn = true;
                bool canEdit = true;
                bool canCancel = true;
                bool canLock = true;
                bool canUnlock = true;
                bool canRename = true;
                bool canDelete = true;
                bool canPublish = true;
                bool canSendAsAttachment = true;
                bool canViewProperties = true;
                bool canViewReadOnly = true;

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    if (selectedRows.Length > 0)
                    {
                        DocumentEntity d = selectedRows[i];

                        // Edit is blocked by another user's check-out, by a lock, or by a
                        // hyperlink entry. A document checked out by the current user can still be
                        // edited.
                        if ((d.Status == DocumentStatus.CheckedOut && d.CheckedOutUser != UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId) ||
                    (d.Status == DocumentStatus.Locked) || (d.Status == DocumentStatus.HyperLink))
                            canEdit = false;
                        // Another user's check-out blocks every action that changes the document.
                        // Edit is already off from the rule above. Send as Attachment, View
                        // Properties and View Read-Only stay enabled.
                        if ((d.Status == DocumentStatus.CheckedOut && d.CheckedOutUser != UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId))
                        {
                            canCheckOut = false;
                            canCheckIn = false;
                            canCancel = false;
                            canLock = false;
                            canUnlock = false;
                            canRename = false;
                            canDelete = false;
                            canPublish = false;

                        }

                        // A checked-in document has nothing to check in and no check-out to
                        // cancel. Example: select one checked-in document and one checked out by
                        // the current user. The first clears Check-in and Cancel, and the second
                        // clears Check-out, Lock, Unlock, Rename, Delete, Publish and View
                        // Read-Only. Only Edit, Send as Attachment and View Properties stay
                        // enabled.
                        if (d.Status == DocumentStatus.CheckedIn)
                        {
                            canCheckIn = false;
                            canCancel = false;

                        }
                        if ((d.Status == DocumentStatus.CheckedOut && d.CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId))
                        {
                            // A document the current user has checked out can only be checked in,
                            // cancelled, edited, sent or viewed.
                            canCheckOut = false;
                            canLock = false;
                            canUnlock = false;
                            canRename = false;
                            canDelete = false;
                            canPublish = false;
                            canViewReadOnly = false;

                        }
                        if (d.State == DocumentState.CabinetView)
                        {
                            // Cabinet-view documents cannot be checked out or deleted. The later
                            // cabinet-view rule clears much more.
                            canCheckOut = false;
                            canDelete = false;

                        }
                        //Can't unlock if others locked it
                        if ((d.Status == DocumentStatus.Locked && d.ModifiedUser != UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId))
                        {
                            // ModifiedUser is compared as the holder of the lock. When another
                            // user locked the document, everything except View Properties and View
                            // Read-Only is disabled.
                            canCheckOut = false;
                            canCheckIn = false;
                            canEdit = false;
                            canCancel = false;
                            canLock = false;
                            canUnlock = false;
                            canRename = false;
                            canDelete = false;
                            canPublish = false;
                            canSendAsAttachment = false;
                        }
                        //Can only unlock my locked docs
                        if ((d.Status != DocumentStatus.Locked))
                            canUnlock = false;
                        //Can unlock if I locked it
                        if ((d.Status == DocumentStatus.Locked && d.ModifiedUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId))
                        {
                            // When the current user holds the lock, only Unlock and the two view
                            // actions remain. Setting canUnlock to true here can undo an earlier
                            // document's clearing of that flag.
                            canCheckOut = false;
                            canCheckIn = false;
                            canEdit = false;
                            canCancel = false;
                            canLock = false;
                            canUnlock = true;
                            canRename = false;
                            canDelete = false;
                            canPublish = false;
                            canSendAsAttachment = false;
                        }
                        if ((d.Status == DocumentStatus.CheckedIn))
                            canCheckIn = false;
                        // Documents in either portal state, or deleted, allow only Edit (unless
                        // cleared), Send as Attachment and the two view actions.
                        if ((d.Status == DocumentStatus.PortalCheckedOut) || (d.Status == DocumentStatus.PortalCheckedIn) || (d.Status == DocumentStatus.Deleted))
                        {
                            canCheckOut = false;
                            canCheckIn = false;
                            canEdit = false;
                            canCancel = false;
                            canLock = false;
                            canUnlock = false;
                            canRename = false;
                            canDelete = false;
                            canPublish = false;
                        }
                        //Can't edit :: documents
                        if ((int)d.State == (int)DocumentState.CabinetView)
                        {
                            // Cabinet-view documents leave only View Read-Only enabled, including
                            // View Properties being turned off.
                            canCheckOut = false;
                            canCheckIn = false;
                            canEdit = false;
                            canCancel = false;
                            canLock = false;
                            canUnlock = false;
                            canRename = false;
                            canDelete = false;
                            canPublish = false;
                            canSendAsAttachment = false;
                            canViewProperties = false;
                        }
                        //Can't delete Published docs
                        if (d.IsPublished == true)
                        {
                            // A published document cannot be deleted or published again.
                            canDelete = false;
                            canPublish = false;
                        }
                        foreach (ClientEntity ce in clientEntities)
                        {
                            // If any listed client has no portal, Publish is disabled whatever
                            // documents are selected.
                            if (ce.HasPortal == false)
                                canPublish = false;

                        }
                        // Written inside the loop. Because the flags only accumulate (apart from
                        // canUnlock), the values left after the last document combine all of them.
                        this.directEditToolStripMenuItem.Enabled = canEdit;
                        this.checkInToolStripMenuItem.Enabled = canCheckIn;
                        this.checkOutToolStripMenuItem.Enabled = canCheckOut;
                        this.cancelCheckOutMenuItem.Enabled = canCancel;
                        this.lockToolStripMenuItem.Enabled = canLock;
                        this.unlockToolStripMenuItem.Enabled = canUnlock;
                        this.renameMenuItem.Enabled = canRename;
                        this.deleteToolStripMenuItem.Enabled = canDelete;
                        this.publishMenuItems.Enabled = canPublish;
                        this.sendAsAttachment.Enabled = canSendAsAttachment;
                        this.viewPropertiesMenuItem.Enabled = canViewProperties;
                        this.viewReadOnly.Enabled = canViewReadOnly;
                    }
                    else
                        e.Cancel = true;
                }
            }
            else
                e.Cancel = true;
        }
        /// <summary>
        /// Each protected On method raises its event only when a handler is attached, passing
        /// sender and arguments through unchanged. Derived controls can override them to intercept
        /// the event.
        /// </summary>
        protected virtual void OnDirectoryTitleEvent(object sender, UpdateDirectoryViewArgs e)
        {
            if (DirectoryTitleEvent != null)
                DirectoryTitleEvent(sender, e);
        }
        protected virtual void OnUpdateDirectoryViewEvent(object sender, UpdateDirectoryViewArgs e)
        {
            if (UpdateDirectoryViewEvent != null)
                UpdateDirectoryViewEvent(sender, e);
        }

        protected virtual void OnAddRecentFolderEvent(object sender, RecentFolderEventArgs e)
        {
            if (AddRecentFolderEvent != null)
                AddRecentFolderEvent(sender, e);
        }

        protected virtual void OnProgressEvent(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressEvent != null)
                ProgressEvent(sender, e);
        }

        protected virtual void OnRefreshSearchEvent(object sender, EventArgs e)
        {
            if (RefreshSearchEvent != null)
                RefreshSearchEvent(sender, e);
        }

        protected virtual void OnDragRowsAsItems(object sender, DragEventArgs e)
        {
            if (DragRowsAsItems != null)
                DragRowsAsItems(sender, e);
        }

        /// <summary>
        /// Empties the entity list and both tables. AcceptChanges afterwards leaves the data set
        /// with no pending changes, so later row additions start from a clean state.
        /// UpdateDirectoryView calls this before every load.
        /// </summary>
        public void ClearCache()
        {
            this.currentDocList.Clear();
            this.directoryViewData.Documents.Rows.Clear();
            this.directoryViewData.Documents.AcceptChanges();
            this.directoryViewData.ClientGuids.Rows.Clear();
            this.directoryViewData.ClientGuids.AcceptChanges();
        }

        /// <summary>
        /// Reads only the OfficeId and DocumentGuid cells of the grid row. Everything else comes
        /// from a fresh GetMetadata call, so each converted row costs one service round trip.
        /// </summary>
        private DocumentEntity ConvertDataRowToDocEntity(DataRow dr)
        {
            MetadataEntity metadataEntity = null;
            DocumentEntity returnValue = new DocumentEntity();

            metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(Convert.ToInt32(dr["OfficeId"]), (Guid)dr["DocumentGuid"], false);
            GeneralFunctions.CreateDocumentEntity(metadataEntity, returnValue);

            return returnValue;
        }

        /// <summary>
        /// Converts the rows in the order GetSelectedRows returns their handles. Every handler that
        /// acts on the selection starts here, so a large selection means one metadata call per row
        /// before anything else happens.
        /// </summary>
        private DocumentEntity[] ConvertSelectedRows()
        {
            List<DocumentEntity> selectedValue = new List<DocumentEntity>();
            int[] rowHandles = this.documentGridView.GetSelectedRows();

            foreach (int rowHandle in rowHandles)
            {
                selectedValue.Add(ConvertDataRowToDocEntity(this.documentGridView.GetDataRow(rowHandle)));
            }

            return selectedValue.ToArray();
        }

        /// <summary>
        /// Single-row form of the conversion, producing a one-element array for the given row.
        /// </summary>
        private DocumentEntity[] ConvertSelectedRows(DataRow dataRow)
        {
            List<DocumentEntity> selectedValue = new List<DocumentEntity>();

            selectedValue.Add(ConvertDataRowToDocEntity(dataRow));

            return selectedValue.ToArray();
        }

        /// <summary>
        /// Returns the image index for a file name's extension, creating and caching the image the
        /// first time an extension appears. Example after a fresh load: ".docx" is not yet listed,
        /// so it is added (count 1), its icon goes to image slot 3, and 3 is returned. A later
        /// ".docx" matches at position 0 and returns 3. A first ".pdf" passes ".docx" (index 4), is
        /// added (count 2), and returns 4.
        /// </summary>
        private int GetIconIndexByExtension(string fileName)
        {
            bool foundInList = true;
            int iconIndex = 3;

            // The counter starts at 3 and goes up by one for each listed extension that does not
            // match, so a match at position k returns k + 3.
            foreach (string ve in virtualFileExtensionList)
            {
                if (ve == Path.GetExtension(fileName))
                {
                    foundInList = false;
                    return iconIndex;
                }
                else
                {
                    iconIndex++;
                }
            }

            // foundInList is still true here when the loop found no match. The extension is added
            // before the icon is read.
            if (foundInList)
            {
                string extension = Path.GetExtension(fileName);
                virtualFileExtensionList.Add(extension);
                // Creates an empty temporary file with the extension so that the icon associated
                // with that extension can be read from it. The file is deleted on both branches
                // once the icon has been taken.
                string virtualFileName = Path.GetTempPath() + this.GenerateTempFileName() + extension;
                FileInfo virtualFile = new FileInfo(virtualFileName);
                FileStream fs = virtualFile.Create();
                fs.Close();

                // Icon.ExtractAssociatedIcon asks the shell for the icon associated with the file.
                Icon iconForVirtualFile = Icon.ExtractAssociatedIcon(virtualFile.FullName);

                if (iconForVirtualFile.Equals(ClientLogic.Properties.Resources.unknownFile))
                {
                    // When the associated icon compares equal to the unknown-file resource, no
                    // image is added and 1, the unknown-file slot, is returned for this row.
                    dynamicImageComboEditor.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(virtualFileExtensionList.Count + 2));
                    virtualFile.Delete();
                    return 1;
                }
                else
                {
                    // Registers a combo item whose value is the new index and adds the icon to the
                    // image list. With one earlier extension, the count is now 2, so the item
                    // value, the new image slot and the return value are all 4.
                    dynamicImageComboEditor.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(virtualFileExtensionList.Count + 2));
                    dynamicImageList.Images.Add(iconForVirtualFile);
                    virtualFile.Delete();
                    return virtualFileExtensionList.Count + 2;
                }
            }
            return 1;
        }

        /// <summary>
        /// Produces "pfxtemp" followed by Random.Next(1000), a number from 0 to 999, for example
        /// "pfxtemp417". The extension is appended by the caller.
        /// </summary>
        private string GenerateTempFileName()
        {
            Random randomValue = new Random();

            string tempFileName = "pfxtemp" + randomValue.Next(1000).ToString();
            return tempFileName;
        }

        /// <summary>
        /// Loads the documents of one client folder into the Documents table. Callers run
        /// ClearCache first, because the entity list is appended to and then iterated in full. Each
        /// document costs one GetMetadata call, and a document whose metadata call throws gets no
        /// row.
        /// </summary>
        public void LoadDocumentData(ClientRoutingInfo clientInfo)
        {
            PfxDocumentServices ws2 = UserSessionManager.CurrentInstance.DocService;
            // Resets the extension list and the image list together. The three fixed images are
            // added back so that slots 0, 1 and 2 keep the meaning GetIconIndexByExtension relies
            // on. BeginUpdate holds back combo item notifications until EndUpdate at the end.
            this.virtualFileExtensionList.Clear();
            this.dynamicImageList.Images.Clear();
            this.dynamicImageComboEditor.Items.BeginUpdate();
            this.dynamicImageComboEditor.Items.Clear();
            this.dynamicImageList.Images.Add(ClientLogic.Properties.Resources.folder.ToBitmap());
            this.dynamicImageList.Images.Add(ClientLogic.Properties.Resources.unknownFile);
            this.dynamicImageList.Images.Add(ClientLogic.Properties.Resources.uparrow);


            // With an empty client GUID no documents are fetched. The image setup is still
            // completed below, so the grid shows an empty list.
            if (clientInfo.ClientGuid != Guid.Empty)
            {
                UserSessionManager.CurrentInstance.DocService.ValidateSession();
                this.currentDocList.AddRange(UserSessionManager.CurrentInstance.DocService.GetDocuments(clientInfo.OfficeId, clientInfo.ClientGuid, clientInfo.FolderCode));

                ApplicationException docEx = null;
                bool ErrorOccured = false;

                // Walks the whole entity list, not just the documents fetched by this call.
                foreach (DocumentEntity document in this.currentDocList)
                {
                    directoryViewData.DocumentsRow docRow = this.directoryViewData.Documents.NewDocumentsRow();

                    docRow.CheckedOutUser = document.CheckedOutUser;
                    docRow.ClientGuid = document.ClientGuid;
                    docRow.CreatedUser = document.CreatedUser;
                    docRow.DisplayName = document.DisplayName;
                    docRow.DocumentGuid = document.DocumentGuid;
                    docRow.DocumentMode = document.DocumentMode.ToString();
                    docRow.DocumentPath = document.DocumentPath;
                    docRow.DocumentUser = document.DocumentUser;
                    docRow.FileName = document.FileName;
                    // The icon comes from the extension of DisplayName, not of FileName.
                    docRow.Icon = GetIconIndexByExtension(document.DisplayName);
                    docRow.IsCaseware = document.IsCaseware;
                    docRow.IsPublished = document.IsPublished;
                    docRow.LastModified = document.LastModified;
                    docRow.ModifiedUser = document.ModifiedUser;
                    docRow.OfficeId = document.OfficeId;
                    docRow.ProjectGuid = document.ProjectGuid;
                    docRow.Size = document.Size;
                    docRow.State = document.State.ToString();

                    // Maps status names to display text. A status not listed here leaves Status
                    // unassigned. UpdateDataRowDocEntity uses the same mapping.
                    switch (document.Status.ToString())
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

                    // The row is added only when this block completes. A null result still adds
                    // the row with just the entity fields filled in, while any exception skips the
                    // row.
                    try
                    {
                        MetadataEntity details = UserSessionManager.CurrentInstance.DocService.GetMetadata(document.OfficeId, document.DocumentGuid, true);

                        if (details != null)
                        {
                            docRow.AssignedTo = details.TaskAssignedToUserId;
                            docRow.ClassCode = details.ClassCode;
                            docRow.ClassName = details.ClassName;
                            docRow.ClientID = details.ClientId;
                            docRow.ClientName = details.ClientName;

                            // DateTime.MinValue stands for no expected return, so the column is
                            // left unset.
                            if (details.ExpectedReturn != DateTime.MinValue)
                                docRow.ExpectedCheckIn = details.ExpectedReturn;

                            docRow.ExpirationDate = details.ExpirationDate;
                            // A document with no expiration date (MinValue) is shown as permanent.
                            docRow.IsPermanent = details.ExpirationDate == DateTime.MinValue ? true : false;
                            docRow.Keywords = details.Keywords;
                            docRow.ProjectID = details.ProjectId;
                            docRow.OfficeName = details.OfficeName;
                            docRow.OrganizationName = details.OrganizationName;
                            docRow.SubclassCode = details.SubclassCode;
                            docRow.SubclassName = details.SubclassName;
                            docRow.TaskStatus = details.TaskStatusName;
                            docRow.Version = details.Version;
                            docRow.Year = details.Year;

                            // Example: ExpectedReturn seven days after CheckedoutDate gives 7. A
                            // zero or negative span leaves CheckOutDays unset.
                            TimeSpan ts = details.ExpectedReturn.Subtract(details.CheckedoutDate);
                            if (ts.Days > 0)
                                docRow.CheckOutDays = ts.Days;
                            docRow.Comments = details.Description;
                            docRow.DocumentId = details.DocumentId;

                            // Adds at most one ClientGuids row per client GUID. That table feeds
                            // the client lookup editor and the client list used when the context
                            // menu opens. AcceptChanges marks the new row as unchanged.
                            DataRow[] cR = this.directoryViewData.ClientGuids.Select("ClientGuid = '" + document.ClientGuid + "'");
                            if (cR.Length == 0)
                            {
                                directoryViewData.ClientGuidsRow cgr = this.directoryViewData.ClientGuids.NewClientGuidsRow();
                                cgr.ClientGuid = details.ClientGuid;
                                cgr.ClientName = details.ClientName;
                                cgr.ClientID = details.ClientId;
                                cgr.OfficeID = details.OfficeId;
                                this.directoryViewData.ClientGuids.AddClientGuidsRow(cgr);
                                cgr.AcceptChanges();
                            }
                        }

                        this.directoryViewData.Documents.Rows.Add(docRow);
                    }
                    catch (ApplicationException aex)
                    {
                        // Only the last ApplicationException is kept and is logged once after the
                        // loop. Any other exception is logged as soon as it happens. In both cases
                        // loading goes on with the next document.
                        ErrorOccured = true;
                        docEx = aex;
                    }
                    catch (Exception ex)
                    {
                        LogFunctions.WriteLog(ex, true);
                    }
                }

                if (ErrorOccured)
                    LogFunctions.WriteLog(docEx, true);
            }
            // Attaches the image list only after all icons for this load have been added.
            // EndUpdate pairs with the BeginUpdate above.
            this.dynamicImageComboEditor.SmallImages = this.dynamicImageList;
            this.dynamicImageComboEditor.Items.EndUpdate();
        }

        /// <summary>
        /// Same per-document filling as the client-folder overload, but for entities passed in,
        /// such as search results. It does no session check and no empty-GUID guard, and it wraps
        /// the work in BeginDataUpdate/EndDataUpdate so the grid redraws once at the end.
        /// </summary>
        public void LoadDocumentData(DocumentEntity[] documents)
        {
            PfxDocumentServices ws2 = UserSessionManager.CurrentInstance.DocService;
            this.virtualFileExtensionList.Clear();
            this.dynamicImageList.Images.Clear();

            this.dynamicImageComboEditor.Items.BeginUpdate();
            this.dynamicImageComboEditor.Items.Clear();
            this.dynamicImageList.Images.Add(ClientLogic.Properties.Resources.folder.ToBitmap());
            this.dynamicImageList.Images.Add(ClientLogic.Properties.Resources.unknownFile);
            this.dynamicImageList.Images.Add(ClientLogic.Properties.Resources.uparrow);

            this.documentGridView.BeginDataUpdate();

            // Appended, like the other overload, so the caller clears first;
            // UpdateDirectoryView(DocumentEntity[]) does so.
            this.currentDocList.AddRange(documents);
            ApplicationException docEx = null;
            bool ErrorOccured = false;

            foreach (DocumentEntity document in this.currentDocList)
            {
                directoryViewData.DocumentsRow docRow = this.directoryViewData.Documents.NewDocumentsRow();

                docRow.CheckedOutUser = document.CheckedOutUser;
                docRow.ClientGuid = document.ClientGuid;
                docRow.CreatedUser = document.CreatedUser;
                docRow.DisplayName = document.DisplayName;
                docRow.DocumentGuid = document.DocumentGuid;
                docRow.DocumentMode = document.DocumentMode.ToString();
                docRow.DocumentPath = document.DocumentPath;
                docRow.DocumentUser = document.DocumentUser;
                docRow.FileName = document.FileName;
                docRow.Icon = GetIconIndexByExtension(document.DisplayName);
                docRow.IsCaseware = document.IsCaseware;
                docRow.IsPublished = document.IsPublished;
                docRow.LastModified = document.LastModified;
                docRow.ModifiedUser = document.ModifiedUser;
                docRow.OfficeId = document.OfficeId;
                docRow.ProjectGuid = document.ProjectGuid;
                docRow.Size = document.Size;
                docRow.State = document.State.ToString();

                switch (document.Status.ToString())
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
                    MetadataEntity details = UserSessionManager.CurrentInstance.DocService.GetMetadata(document.OfficeId, document.DocumentGuid, true);

                    if (details != null)
                    {
                        docRow.AssignedTo = details.TaskAssignedToUserId;
                        docRow.ClassCode = details.ClassCode;
                        docRow.ClassName = details.ClassName;
                        docRow.ClientID = details.ClientId;
                        docRow.ClientName = details.ClientName;

                        if (details.ExpectedReturn != DateTime.MinValue)
                            docRow.ExpectedCheckIn = details.ExpectedReturn;

                        docRow.ExpirationDate = details.ExpirationDate;
                        docRow.IsPermanent = details.ExpirationDate == DateTime.MinValue ? true : false;
                        docRow.Keywords = details.Keywords;
                        docRow.ProjectID = details.ProjectId;
                        docRow.OfficeName = details.OfficeName;
                        docRow.OrganizationName = details.OrganizationName;
                        docRow.SubclassCode = details.SubclassCode;
                        docRow.SubclassName = details.SubclassName;
                        docRow.TaskStatus = details.TaskStatusName;
                        docRow.Version = details.Version;
                        docRow.Year = details.Year;

                        TimeSpan ts = details.ExpectedReturn.Subtract(details.CheckedoutDate);
                        if (ts.Days > 0)
                            docRow.CheckOutDays = ts.Days;
                        docRow.Comments = details.Description;
                        docRow.DocumentId = details.DocumentId;

                        DataRow[] cR = this.directoryViewData.ClientGuids.Select("ClientGuid = '" + document.ClientGuid + "'");
                        if (cR.Length == 0)
                        {
                            directoryViewData.ClientGuidsRow cgr = this.directoryViewData.ClientGuids.NewClientGuidsRow();
                            cgr.ClientGuid = details.ClientGuid;
                            cgr.ClientName = details.ClientName;
                            cgr.ClientID = details.ClientId;
                            cgr.OfficeID = details.OfficeId;
                            this.directoryViewData.ClientGuids.AddClientGuidsRow(cgr);
                            cgr.AcceptChanges();
                        }
                    }

                    this.directoryViewData.Documents.Rows.Add(docRow);
                }
                catch (ApplicationException aex)
                {
                    ErrorOccured = true;
                    docEx = aex;
                }
                catch (Exception ex)
                {
                    LogFunctions.WriteLog(ex, true);
                }
            }

            // As in the other overload, only the last ApplicationException reaches the log, and
            // other exceptions were logged inside the loop.
            if (ErrorOccured)
                LogFunctions.WriteLog(docEx, false);

            this.dynamicImageComboEditor.SmallImages = this.dynamicImageList;
            this.dynamicImageComboEditor.Items.EndUpdate();
            // RefreshData makes the view re-read the rebuilt table before EndDataUpdate lets it
            // redraw.
            this.documentGridView.RefreshData();
            this.documentGridView.EndDataUpdate();
        }

        /// <summary>
        /// Switches to search mode before restoring, so that later Load and Layout events write to
        /// the search file. A missing file keeps the current layout, and any restore error is
        /// ignored.
        /// </summary>
        public void LoadSearchLayout()
        {
            this.searchMode = true;
            try
            {
                if (File.Exists(this.searchLayoutXmlFilePath))
                {
                    documentGridView.RestoreLayoutFromXml(this.searchLayoutXmlFilePath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Folder counterpart of LoadSearchLayout. UpdateDirectoryView calls it before every folder
        /// load.
        /// </summary>
        internal void LoadGridLayout()
        {
            this.searchMode = false;
            try
            {
                if (File.Exists(this.gridLayoutXmlFilePath))
                {
                    documentGridView.RestoreLayoutFromXml(this.gridLayoutXmlFilePath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the node described by clientRoutingInfo. It raises a title, records the selected
        /// organization and office, and reloads the grid. BeginDataUpdate is paired with
        /// EndDataUpdate in the finally block, so the grid is rebound and released even when a
        /// lookup throws. Exceptions other than ApplicationException still propagate after that. A
        /// null clientRoutingInfo skips straight to the rebinding.
        /// </summary>
        public void UpdateDirectoryView(ClientRoutingInfo clientRoutingInfo)
        {
            this.documentGridView.BeginDataUpdate();
            try
            {
            string directoryTitle = string.Empty;
            UpdateDirectoryViewArgs uda = null;
            if (clientRoutingInfo != null)
            {
                // Folder names already containing " in ", such as the "folder in client" names
                // built by CreateClientInfo, skip the switch and are used as the title directly.
                if (!clientRoutingInfo.FolderName.Contains(" in ") || clientRoutingInfo.FolderName == string.Empty)
                {
                    switch (clientRoutingInfo.ClientListNodeName)
                    {
                        case "Account":
                            // The Account node is the top of the tree, so the selection is cleared
                            // and a fixed default title is raised.
                            this.selectedOrganizationCode = null;
                            this.selectedOfficeId = 0;
                            directoryTitle = "ProSystem fx Document";
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;

                        case "Office":
                            // Select(...)[0] throws when no office row matches. That exception is
                            // not caught in this method. The organization code is set only when
                            // the office has at least one company, from the first one.
                            clientListCache.OfficeRow o = (clientListCache.OfficeRow)UserSessionManager.ClientList.Office.Select("OfficeID = '" + clientRoutingInfo.OfficeId + "'")[0];
                            this.selectedOfficeId = o.OfficeID;
                            clientListCache.CompanyRow[] c = o.GetCompanyRows();
                            if (c.Length > 0)
                                this.selectedOrganizationCode = c[0].CompanyID;
                            directoryTitle = o.OfficeName;
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;

                        case "AlphaFolder":
                            directoryTitle = clientRoutingInfo.FolderName;
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;

                        case "ClientGroup":
                            directoryTitle = clientRoutingInfo.FolderName;
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;

                        case "Company":
                            // The title combines names from the cached lists. Example: company C1
                            // in office O1 gives "C1 in O1".
                            clientListCache.CompanyRow cr = (clientListCache.CompanyRow)UserSessionManager.ClientList.Company.Select("CompanyID = '" + clientRoutingInfo.CompanyId + "'")[0];
                            this.selectedOrganizationCode = cr.CompanyID;
                            this.selectedOfficeId = cr.OfficeID;
                            directoryTitle = cr.CompanyName + " in " + cr.OfficeRow.OfficeName;
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;

                        case "Client":
                            // Example: client K in company C1 gives "K in C1". The office comes
                            // from the client's company row.
                            clientListCache.ClientRow cl = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientRoutingInfo.ClientGuid + "'")[0];
                            this.selectedOrganizationCode = cl.CompanyID;
                            this.selectedOfficeId = cl.CompanyRow.OfficeID;
                            directoryTitle = cl.ClientName + " in " + cl.CompanyRow.CompanyName;
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;

                        case "d":
                            // Same client lookup as the Client case. The title puts the folder
                            // name first, so folder F for client K gives "F in K".
                            clientListCache.ClientRow cl2 = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientRoutingInfo.ClientGuid + "'")[0];
                            this.selectedOrganizationCode = cl2.CompanyID;
                            this.selectedOfficeId = cl2.CompanyRow.OfficeID;
                            directoryTitle = clientRoutingInfo.FolderName + " in " + cl2.ClientName;
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;

                        default:
                            // Any other node name gets the same fixed default title as Account but
                            // keeps the earlier selection.
                            directoryTitle = "ProSystem fx Document";
                            uda = new UpdateDirectoryViewArgs();
                            uda.DirectoryTitle = directoryTitle;
                            OnDirectoryTitleEvent(directoryTitle, uda);
                            break;
                    }


                }
                else
                {
                    // The folder name is the title carried in the arguments. The sender passed is
                    // directoryTitle, which is still empty on this branch.
                    uda = new UpdateDirectoryViewArgs();
                    uda.DirectoryTitle = clientRoutingInfo.FolderName;
                    OnDirectoryTitleEvent(directoryTitle, uda);
                }

                try
                {
                    // Order matters: the layout is chosen first, the cache is emptied next, and
                    // loading comes last, because LoadDocumentData appends to whatever
                    // currentDocList still holds.
                    LoadGridLayout();
                    this.ClearCache();
                    this.LoadDocumentData(clientRoutingInfo);
                }
                catch (ApplicationException)
                {
                    // An ApplicationException from loading is reported only as a title that
                    // includes the routing info. The grid keeps whatever rows were added before
                    // the failure.
                    directoryTitle = " -- Permissions Error -- Check your permissions and try again";
                    uda = new UpdateDirectoryViewArgs();
                    uda.DirectoryTitle = directoryTitle;
                    uda.UpdatedClientRoutingInfo = clientRoutingInfo;
                    OnDirectoryTitleEvent(directoryTitle, uda);
                }
            }
            }
            finally
            {
            // Rebinds the grid directly to the Documents table and picks the menu for the current
            // connection status. RefreshData and EndDataUpdate then release the update started at
            // the top.
            this.documentGridControl.DataSource = directoryViewData;
            this.documentGridControl.DataMember = "Documents";
            this.documentGridControl.ContextMenuStrip = (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online) ? OnlineContextMenu : OfflineContextMenu;

            this.documentGridView.RefreshData();
            this.documentGridView.EndDataUpdate();
            }
        }

        internal void UpdateDirectoryTitle(string newTitle)
        {
        }

        /// <summary>
        /// Rewrites one Documents row from fresh metadata and accepts the changes, so the grid
        /// shows the new state with no pending edit. The row is found by DocumentGuid; if no row
        /// matches, indexing [0] throws, and the calling handlers log that through their catch
        /// blocks.
        /// </summary>
        internal void UpdateDataRowDocEntity(MetadataEntity document)
        {
            directoryViewData.DocumentsRow docsRow = (directoryViewData.DocumentsRow)this.directoryViewData.Documents.Select("DocumentGuid = '" + document.DocumentGuid + "'")[0];
            docsRow.CheckedOutUser = document.CheckedoutUser;
            if (document.ExpectedReturn != DateTime.MinValue &&
                (document.Status == DocumentStatus.CheckedOut || document.Status == DocumentStatus.PortalCheckedOut))
            {
                // Counts from tomorrow. Example: ExpectedReturn at midnight five days from today
                // gives 5 - 1 = 4. Only checked-out and portal-checked-out documents with a real
                // expected return get a value; others get DBNull.
                TimeSpan ts = document.ExpectedReturn - DateTime.Today.Add(new TimeSpan(1, 0, 0, 0));
                docsRow.CheckOutDays = (int)ts.TotalDays;
            }
            else
                docsRow["CheckOutDays"] = DBNull.Value;

            docsRow.ClassCode = document.ClassCode;
            docsRow.ClassName = document.ClassName;
            docsRow.Comments = document.PublishComments;
            docsRow.DisplayName = document.DisplayName;
            docsRow.DocumentPath = document.DocumentPath;

            if (document.ExpectedReturn != DateTime.MinValue &&
                (document.Status == DocumentStatus.CheckedOut || document.Status == DocumentStatus.PortalCheckedOut))
                docsRow.ExpectedCheckIn = document.ExpectedReturn;
            else
                docsRow["ExpectedCheckIn"] = DBNull.Value;

            // MinValue means no expiration: the column becomes DBNull and IsPermanent becomes
            // true.
            if (document.ExpirationDate != DateTime.MinValue)
                docsRow.ExpirationDate = document.ExpirationDate;
            else
                docsRow["ExpirationDate"] = DBNull.Value;

            docsRow.FolderID = document.DirectoryCode;
            docsRow.IsPermanent = document.ExpirationDate == DateTime.MinValue ? true : false;
            docsRow.IsPublished = document.IsPublished;
            docsRow.Keywords = document.Keywords;
            docsRow.LastModified = document.LastModified;
            docsRow.ModifiedUser = document.ModifiedUser;
            docsRow.ProjectGuid = document.ProjectGuid;
            docsRow.ProjectID = document.ProjectId;
            // Divides by 1024 and rounds up. Example: 1500 gives 2, 1024 gives 1 and 0 gives 0.
            docsRow.Size = Convert.ToInt32(Math.Ceiling((double)document.Size / 1024));

            switch (document.Status.ToString())
            {
                case "CheckedIn":
                    docsRow.Status = "Checked In";
                    break;
                case "CheckedOut":
                    docsRow.Status = "Checked Out";
                    break;
                case "Deleted":
                    docsRow.Status = "Deleted";
                    break;
                case "HyperLink":
                    docsRow.Status = "Hyperlink";
                    break;
                case "Locked":
                    docsRow.Status = "Locked";
                    break;
                case "New":
                    docsRow.Status = "New";
                    break;
                case "PortalCheckedIn":
                    docsRow.Status = "Approval Required";
                    break;
                case "PortalCheckedOut":
                    docsRow.Status = "Checked Out from Portal";
                    break;
                case "RoutingSlip":
                    docsRow.Status = "Routing Slip";
                    break;
            }

            docsRow.State = document.State.ToString();
            docsRow.SubclassCode = document.SubclassCode;
            docsRow.SubclassName = document.SubclassName;
            docsRow.Version = document.Version;
            docsRow.Year = document.Year;
            // Accepting the changes keeps the data set free of pending edits after each refresh.
            docsRow.AcceptChanges();
        }

        /// <summary>
        /// Replaces the grid contents with the given entities, for example search results. The grid
        /// is unbound while the cache is cleared and refilled, then bound again to the Documents
        /// table, and the menu is chosen again.
        /// </summary>
        internal void UpdateDirectoryView(DocumentEntity[] documents)
        {
            documentGridView.BeginDataUpdate();
            this.documentGridControl.DataSource = null;
            this.ClearCache();
            this.LoadDocumentData(documents);

            this.documentGridControl.DataSource = directoryViewData;
            this.documentGridControl.DataMember = "Documents";
            this.documentGridControl.ContextMenuStrip = (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online) ? OnlineContextMenu : OfflineContextMenu;
            documentGridView.RefreshData();
            documentGridView.EndDataUpdate();
        }

        /// <summary>
        /// Builds the routing info sent with AddRecentFolderEvent. The client row comes from the
        /// cached client list, and Select(...)[0] throws when the client is not there. A
        /// DirectoryCode of 0 gives a "Client" node; any other value gives a "d" node.
        /// </summary>
        private ClientRoutingInfo CreateClientInfo(MetadataEntity documentEntity)
        {
            clientListCache.ClientRow ClientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + documentEntity.ClientGuid + "'")[0];
            ClientRoutingInfo docClientInfo = new ClientRoutingInfo();

            docClientInfo.ClientGuid = documentEntity.ClientGuid;
            docClientInfo.ClientListNodeName = (documentEntity.DirectoryCode == 0) ? "Client" : "d";
            docClientInfo.CompanyId = documentEntity.OrganizationCode;
            docClientInfo.FolderCode = documentEntity.DirectoryCode;

            if (docClientInfo.ClientListNodeName == "d")
            {
                // Finds the folder in the company template XML: the d element whose c attribute
                // equals the directory code, whose n attribute gives the folder name. A missing
                // element makes node null, and reading its attributes then throws.
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.LoadXml(ClientRow.CompanyTemplatesRow.Template);
                System.Xml.XmlNode node = xml.SelectSingleNode("//d[@c='" + documentEntity.DirectoryCode + "']");
                string folderName = node.Attributes["n"].Value;
                // Example: folder name F for client K gives "F in K", which UpdateDirectoryView
                // later uses as its title directly. A FolderCode of 0 gives just the client name.
                docClientInfo.FolderName = (documentEntity.FolderCode == 0) ? ClientRow.ClientName : folderName + " in " + ClientRow.ClientName;
            }
            else
            {
                docClientInfo.FolderName = ClientRow.ClientName;
            }
            docClientInfo.OfficeId = documentEntity.OfficeId;

            return docClientInfo;
        }

        /// <summary>
        /// Cancels the check-out of the selected documents. The helper is called again until it
        /// returns true, then each row is refreshed from new metadata and a recent-folder event is
        /// raised per document. Any exception ends the whole loop and is logged.
        /// </summary>
        private void cancelCheckOutMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            RecentFolderEventArgs rce;
            MetadataEntity metadataEntity;

            try
            {
                selectedRows = this.ConvertSelectedRows();

                while (!DocumentFunctions.CancelCheckoutClicked(selectedRows))
                {
                }

                // The refresh pattern shared by most handlers: refetch metadata, rewrite the row,
                // then report the client folder as recently used.
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

                    this.UpdateDataRowDocEntity(metadataEntity);
                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Checks in the selected documents through the DocumentCheckin dialog. Hyperlink entries
        /// are first uploaded from the check-in path and their local copies removed. Rows are
        /// refreshed after the dialog closes, whatever result it returned.
        /// </summary>
        private void checkInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            RecentFolderEventArgs rce;
            MetadataEntity metadata;
            MetadataEntity metadataEntity;

            try
            {
                selectedRows = this.ConvertSelectedRows();

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadata = null;
                    metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid);

                    // Only hyperlink entries are uploaded here. An upload failure shows a message
                    // box and the loop moves on to the next document.
                    if (metadata.Status == DocumentStatus.HyperLink)
                    {
                        try
                        {
                            metadata.UploadFlag = true;
                            // AddDocument takes the metadata by ref and can replace it, so the
                            // office ID and GUID needed to delete the local copy are saved before
                            // the call.
                            int tempOfficeId = metadata.OfficeId;
                            Guid tempDocumentGuid = metadata.DocumentGuid;
                            UserSessionManager.CurrentInstance.DocService.AddDocument(ref metadata, GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid, metadata.DisplayName));
                            UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(tempOfficeId, tempDocumentGuid, false);
                        }
                        catch (ApplicationException aex)
                        {
                            LogFunctions.WriteLog(aex, false);
                            MessageBox.Show("Document Check In failed. " + aex.Message, "Document Check In", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (Exception ex)
                        {
                            LogFunctions.WriteLog(ex);
                        }
                    }
                }
                // The dialog gets the whole selection, including any hyperlink entries just
                // uploaded.
                DocumentCheckin dcEdit = new DocumentCheckin(selectedRows);


                if (dcEdit.ShowDialog() == DialogResult.OK)
                    dcEdit.Dispose();

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid);

                    this.UpdateDataRowDocEntity(metadataEntity);

                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }


        }

        /// <summary>
        /// Checks out the selected documents with a retention period taken from the first
        /// document's class. ValidateSession runs before the try block. An empty selection makes
        /// selectedRows[0] throw, and that exception is logged.
        /// </summary>
        private void checkOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PfxDocumentServices ws2 = UserSessionManager.CurrentInstance.DocService;
            UserSessionManager.CurrentInstance.DocService.ValidateSession();
            try
            {
                DocumentEntity[] selectedRows = ConvertSelectedRows();

                MetadataEntity mdEntity = ws2.GetMetadata(selectedRows[0].OfficeId, selectedRows[0].DocumentGuid);
                ClassEntityList classes = ws2.GetClass(mdEntity.OrganizationCode);
                ClassEntity classEntity = null;

                // The loop does not stop at the first match, so with duplicate class codes the
                // last matching class wins.
                foreach (ClassEntity classE in classes)
                {
                    if (classE.ClassCode == mdEntity.ClassCode)
                    {
                        classEntity = classE;
                    }
                }

                // When the class is not found, the default organization's checkout retention days
                // are used, cast to short.
                if (classEntity == null)
                {
                    classEntity = new ClassEntity();
                    classEntity.RetentionPeriod = (short)ws2.CurrentUser.DefaultOrganization.CheckoutRetentionDays;
                }

                while (!DocumentFunctions.CheckOutClicked(selectedRows, classEntity.RetentionPeriod))
                {
                    //Do nothing....
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    MetadataEntity metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid);
                    this.UpdateDataRowDocEntity(metadataEntity);

                    RecentFolderEventArgs rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }

        }

        /// <summary>
        /// Deletes the selected documents. Metadata is read and recent-folder events are raised
        /// first, while the documents still exist. When DeleteClicked returns false, the method
        /// returns and the grid is left untouched.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            RecentFolderEventArgs rce;
            MetadataEntity metadataEntity;

            try
            {
                selectedRows = this.ConvertSelectedRows();

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);
                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }


                if (!DocumentFunctions.DeleteClicked(selectedRows))
                    return;

                // Removes the selected rows from the view and from its bound table. The grid is
                // not reloaded from the server.
                this.documentGridView.DeleteSelectedRows();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Menu Edit. Documents checked out by the current user in a mode other than Word, and
        /// cabinet-view documents, are opened at their location. All others go through direct
        /// editing. Every selected document then raises a recent-folder event.
        /// </summary>
        private void directEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DocumentEntity[] selectedRows = ConvertSelectedRows();
                DocumentEntityList directEditFiles = new DocumentEntityList();
                DocumentEntityList notDirectEditFiles = new DocumentEntityList();

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    if ((selectedRows[i].Status == DocumentStatus.CheckedOut && selectedRows[i].CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId &&
                        selectedRows[i].DocumentMode != DocumentMode.Word) || ((int)selectedRows[i].State == (int)DocumentState.CabinetView))
                        notDirectEditFiles.Add(selectedRows[i]);
                    else
                        directEditFiles.Add(selectedRows[i]);
                }

                if (directEditFiles.Count > 0)
                {
                    // The handlers are attached before DirectEdit starts, so the row can be marked
                    // while editing runs and refreshed once it completes.
                    DocumentClientFunctions dcFunc = new DocumentClientFunctions();
                    dcFunc.DirectEditComplete += new DirectEditCompleteDelegate(dcFunc_DirectEditComplete);
                    dcFunc.DirectEditing += new DirectEditDelegate(dcFunc_DirectEditing);

                    dcFunc.DirectEdit(directEditFiles.ToArray());

                    foreach (DocumentEntity de in directEditFiles)
                    {
                        DirectEditInfoUpdatedArgs sduArgs = new DirectEditInfoUpdatedArgs();
                        sduArgs.DirectEditFilePath = de.DisplayName;
                    }
                }

                for (int i = 0; i < notDirectEditFiles.Count; i++)
                {
                    // GetDocumentLocation works out what to open from connection state, GUID,
                    // name, status, state and user, and OpenDocument opens it.
                    string handleToOpen = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, notDirectEditFiles[i].DocumentGuid.ToString(), notDirectEditFiles[i].DisplayName, notDirectEditFiles[i].Status, notDirectEditFiles[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);

                    UserSessionManager.CurrentInstance.DocService.OpenDocument(handleToOpen);
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    MetadataEntity metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);
                    RecentFolderEventArgs rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (COMException cex)
            {
                // COM failures are logged with a fixed permission message that wraps the original
                // exception.
                LogFunctions.WriteLog(new Exception("You do not have permission to edit this file.", cex));
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Called when direct editing starts. It marks the rows as "Direct Editing" and reports the
        /// folder, then returns true.
        /// </summary>
        private bool dcFunc_DirectEditing(object sender, MetadataEntity md)
        {
            // Marks every selected row, not just the document in md.
            this.UpdateDataRowDirectEdit(md);
            DirectEditInfoUpdatedArgs sduArgs = new DirectEditInfoUpdatedArgs();
            sduArgs.DirectEditFilePath = md.DisplayName;
            sduArgs.DirectEditing = true;

            this.OnAddRecentFolderEvent(sender, new RecentFolderEventArgs() { ClientInfo = this.CreateClientInfo(md) });

            return true;
        }

        /// <summary>
        /// Called when direct editing finishes. The row is refreshed from new metadata, which
        /// replaces the "Direct Editing" text with the real status.
        /// </summary>
        private bool dcFunc_DirectEditComplete(object sender, MetadataEntity md)
        {
            MetadataEntity newMetadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(md.OfficeId, md.DocumentGuid);
            this.UpdateDataRowDocEntity(newMetadata);

            DirectEditInfoUpdatedArgs sduArgs = new DirectEditInfoUpdatedArgs();
            sduArgs.DirectEditFilePath = md.DisplayName;
            sduArgs.DirectEditing = false;

            return true;
        }

        /// <summary>
        /// Writes "Direct Editing" into the Status cell of each selected row and accepts the
        /// change. A later UpdateDataRowDocEntity overwrites it.
        /// </summary>
        internal void UpdateDataRowDirectEdit(MetadataEntity document)
        {
            int[] rowHandles;

            rowHandles = this.documentGridView.GetSelectedRows();
            if (rowHandles.Length > 0)
            {
                for (int i = 0; i < rowHandles.Length; i++)
                {
                    DataRow updateRow = this.documentGridView.GetDataRow(rowHandles[i]);

                    updateRow["Status"] = "Direct Editing";

                    updateRow.AcceptChanges();
                }
            }
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            RecentFolderEventArgs rce;
            MetadataEntity metadataEntity;

            try
            {
                selectedRows = this.ConvertSelectedRows();

                while (!DocumentFunctions.DownloadClicked(selectedRows))
                {
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

                    this.UpdateDataRowDocEntity(metadataEntity);
                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        private void lockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            MetadataEntity metadataEntity;
            RecentFolderEventArgs rce;

            try
            {
                selectedRows = this.ConvertSelectedRows();

                while (!DocumentFunctions.LockClicked(selectedRows))
                {
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

                    this.UpdateDataRowDocEntity(metadataEntity);
                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);

                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Open command of the offline menu. Each selected document is opened at the location
        /// GetDocumentLocation gives. This handler has no try block, so an exception is not logged
        /// here.
        /// </summary>
        private void openCommand_Click(object sender, EventArgs e)
        {
            PfxDocumentServices ws2 = UserSessionManager.CurrentInstance.DocService;
            UserSessionManager.CurrentInstance.DocService.ValidateSession();

            DocumentEntity[] selectedRows = ConvertSelectedRows();

            for (int i = 0; i < selectedRows.Length; i++)
            {
                string handleToOpen = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, selectedRows[i].DocumentGuid.ToString(), selectedRows[i].DisplayName, selectedRows[i].Status, selectedRows[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);
                UserSessionManager.CurrentInstance.DocService.OpenDocument(handleToOpen);
            }
        }

		/// <summary>
		/// Publishes the selected documents, then refreshes the rows and raises recent-folder
		/// events in the usual way.
		/// </summary>
		private void publishMenuItems_Click(object sender, EventArgs e)
		{
			DocumentEntity[] selectedRows;
			RecentFolderEventArgs rce;
			MetadataEntity metadataEntity;

			try
			{
				selectedRows = this.ConvertSelectedRows();

				while (!DocumentFunctions.PublishClicked(selectedRows))
				{
				}

				for (int i = 0; i < selectedRows.Length; i++)
				{
					metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

					this.UpdateDataRowDocEntity(metadataEntity);
					rce = new RecentFolderEventArgs();
					rce.ClientInfo = this.CreateClientInfo(metadataEntity);
					OnAddRecentFolderEvent(sender, rce);
				}
			}
			catch (Exception ex)
			{
				LogFunctions.WriteLog(ex, true);
			}
		}

        /// <summary>
        /// Renames one document at a time, each with its own try block, so a failure on one
        /// document is logged and the rest are still processed.
        /// </summary>
        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows = ConvertSelectedRows();

            for (int i = 0; i < selectedRows.Length; i++)
            {

                try
                {
                    while (!DocumentFunctions.RenameClicked(selectedRows[i]))
                    {
                        //Do nothing....
                    }
                    MetadataEntity metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

                    this.UpdateDataRowDocEntity(metadataEntity);
                    RecentFolderEventArgs rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
                catch (Exception ex)
                {
                    LogFunctions.WriteLog(ex, true);
                }
            }

        }

        /// <summary>
        /// Sends the selected documents as attachments through PfxOutlookManager. Rows are
        /// refreshed afterwards because the document metadata may have changed.
        /// </summary>
        private void sendAsAttachment_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            RecentFolderEventArgs rce;
            MetadataEntity metadataEntity;

            PfxOutlookManager pom = new PfxOutlookManager();

            try
            {
                selectedRows = this.ConvertSelectedRows();
                while (!pom.SendAsAttachment(selectedRows))
                {
                    //Do nothing....
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

                    this.UpdateDataRowDocEntity(metadataEntity);
                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Unlocks the selected documents. The context menu enables this only when every selected
        /// document is locked by the current user.
        /// </summary>
        private void unlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            RecentFolderEventArgs rce;
            MetadataEntity metadataEntity;

            try
            {
                selectedRows = this.ConvertSelectedRows();

                while (!DocumentFunctions.UnlockClicked(selectedRows))
                {
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

                    this.UpdateDataRowDocEntity(metadataEntity);
                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Shows metadata for the selection. Both menus use this handler. The folder code comes
        /// from the session's current client info, not from the documents. Errors appear in a
        /// message box instead of the log.
        /// </summary>
        private void viewPropertiesMenuItem_Click(object sender, EventArgs e)
        {
            DocumentEntity[] selectedRows;
            MetadataEntity metadataEntity;
            RecentFolderEventArgs rce;

            try
            {
                selectedRows = this.ConvertSelectedRows();

                while (!DocumentFunctions.ShowDocumentMetaData(UserSessionManager.CurrentInstance.CurrentClientInfo.FolderCode, selectedRows))
                {
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);
                    this.UpdateDataRowDocEntity(metadataEntity);
                    rce = new RecentFolderEventArgs();
                    rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                    OnAddRecentFolderEvent(sender, rce);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the selection read-only, then refreshes each row and raises recent-folder events
        /// as the other handlers do.
        /// </summary>
        private void viewReadOnly_Click(object sender, EventArgs e)
        {
            try
            {
            DocumentEntity[] selectedRows = ConvertSelectedRows();
            DocumentFunctions.OpenViewOnly(selectedRows);
            for (int i = 0; i < selectedRows.Length; i++)
            {
                MetadataEntity metadataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(selectedRows[i].OfficeId, selectedRows[i].DocumentGuid, false);

                this.UpdateDataRowDocEntity(metadataEntity);
                RecentFolderEventArgs rce = new RecentFolderEventArgs();
                rce.ClientInfo = this.CreateClientInfo(metadataEntity);
                OnAddRecentFolderEvent(sender, rce);

            }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
            }
        }

        #endregion

        #region Eventhandlers

        /// <summary>
        /// On first load, restores the layout file for the current mode. If that file does not
        /// exist, it writes the designer layout to that file instead, so later loads find a file.
        /// Any file error is ignored.
        /// </summary>
        private void documentGridControl_Load(object sender, EventArgs e)
        {
            if (searchMode == false)
            {


                try
                {
                    if (File.Exists(this.gridLayoutXmlFilePath))
                    {
                        documentGridView.RestoreLayoutFromXml(this.gridLayoutXmlFilePath);
                    }
                    else
                    {
                        documentGridView.SaveLayoutToXml(this.gridLayoutXmlFilePath);
                    }
                }
                catch { }
            }
            else
            {
                try
                {
                    if (File.Exists(this.searchLayoutXmlFilePath))
                    {
                        documentGridView.RestoreLayoutFromXml(this.searchLayoutXmlFilePath);
                    }
                    else
                    {
                        documentGridView.SaveLayoutToXml(this.searchLayoutXmlFilePath);
                    }
                }
                catch { }
            }

        }

        /// <summary>
        /// Writes the current layout to the file for the current mode every time the view's layout
        /// changes, deleting the old file first. Errors are ignored, so a bad path only means the
        /// layout is not kept.
        /// </summary>
        private void documentGridView_Layout(object sender, EventArgs e)
        {
            if (searchMode == false)
            {
                try
                {
                    if (File.Exists(this.gridLayoutXmlFilePath))
                        File.Delete(this.gridLayoutXmlFilePath);

                    documentGridView.SaveLayoutToXml(this.gridLayoutXmlFilePath);
                }
                catch { }
            }
            else
            {
                try
                {
                    if (File.Exists(this.searchLayoutXmlFilePath))
                        File.Delete(this.searchLayoutXmlFilePath);

                    documentGridView.SaveLayoutToXml(this.searchLayoutXmlFilePath);
                }
                catch { }
            }
        }

        private void searchOfflineMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Remembers a left press on a data row so that MouseMove can start a drag. The hit info is
        /// cleared first, and any held modifier key leaves it cleared. Negative row handles are not
        /// data rows and are ignored.
        /// </summary>
        private void documentGridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            this.downHitInfo = null;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if (ModifierKeys != Keys.None)
                return;
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
                this.downHitInfo = hitInfo;
        }

        private void documentGridView_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only after a left press on a row and once the pointer leaves a
            // rectangle of SystemInformation.DragSize centred on the press. Example: with a 4 by 4
            // size and a press at (100, 50), the rectangle spans x 98 to 101 and y 48 to 51, so
            // moving to (103, 50) starts the drag.
            if (e.Button == MouseButtons.Left && this.downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                    downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    StringCollection filepaths = new StringCollection();
                    // The paths returned by QueueToTempForCopy for the selected documents are
                    // offered as a file drop, with copy as the only allowed effect. DoDragDrop
                    // returns only when the drop ends.
                    filepaths.AddRange(DocumentFunctions.QueueToTempForCopy(this.ConvertSelectedRows()));
                    DataObject data = new DataObject(DataFormats.FileDrop, filepaths);
                    data.SetFileDropList(filepaths);
                    
                    
                    DoDragDrop(data, DragDropEffects.Copy);

                    this.downHitInfo = null;
                    // After the drop, the press is forgotten so the same press cannot start
                    // another drag, and the mouse event is marked handled so the grid does not
                    // also treat it as a selection drag.
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Double-click opens the selection. It acts only when the last recorded press or click hit
        /// a row. Unlike the menu Edit, any document checked out by the current user is opened at
        /// its location, whatever its mode, and every other document, including cabinet-view ones,
        /// goes through direct editing.
        /// </summary>
        private void documentGridView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;

            if((view != null) && (this.downHitInfo != null) && (this.downHitInfo.InRow))
            {

                try
                {
                    DocumentEntity[] selectedRows = ConvertSelectedRows();
                    DocumentEntityList directEditFiles = new DocumentEntityList();
                    DocumentEntityList notDirectEditFiles = new DocumentEntityList();

                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        if (selectedRows[i].Status == DocumentStatus.CheckedOut && selectedRows[i].CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
                            notDirectEditFiles.Add(selectedRows[i]);
                        else
                            directEditFiles.Add(selectedRows[i]);
                    }

                    if (directEditFiles.Count > 0)
                    {
                        DocumentClientFunctions dcFunc = new DocumentClientFunctions();
                        dcFunc.DirectEditComplete += new DirectEditCompleteDelegate(dcFunc_DirectEditComplete);
                        dcFunc.DirectEditing += new DirectEditDelegate(dcFunc_DirectEditing);
                        dcFunc.DirectEdit(directEditFiles.ToArray());
                        foreach (DocumentEntity de in directEditFiles)
                        {
                            MetadataEntity mde = UserSessionManager.CurrentInstance.DocService.GetMetadata(de.OfficeId, de.DocumentGuid);
                            this.OnAddRecentFolderEvent(sender, new RecentFolderEventArgs() { ClientInfo = this.CreateClientInfo(mde) });
                        }
                    }

                    for (int i = 0; i < notDirectEditFiles.Count; i++)
                    {
                        string handleToOpen = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, notDirectEditFiles[i].DocumentGuid.ToString(), notDirectEditFiles[i].DisplayName, notDirectEditFiles[i].Status, notDirectEditFiles[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);
                        UserSessionManager.CurrentInstance.DocService.OpenDocument(handleToOpen);

                        MetadataEntity de = UserSessionManager.CurrentInstance.DocService.GetMetadata(notDirectEditFiles[i].OfficeId, notDirectEditFiles[i].DocumentGuid);
                        this.OnAddRecentFolderEvent(sender, new RecentFolderEventArgs() { ClientInfo = this.CreateClientInfo(de) });
                    }
                }
                catch (COMException cex)
                {
                    // COM errors are sorted by searching the exception text for "checked out",
                    // "permission" or "lock", in that order, and logged with a matching message. A
                    // COM error with none of these words is not logged.
                    if (cex.ToString().Contains("checked out"))
                    {
                        LogFunctions.WriteLog(new Exception("Document already checked out.", cex));
                    }
                    else if (cex.ToString().Contains("permission"))
                    {
                        LogFunctions.WriteLog(new Exception("You do not have permission to edit this file", cex));
                    }
                    else if (cex.ToString().Contains("lock"))
                    {
                        LogFunctions.WriteLog(new Exception("Document is locked.", cex));
                    }
                }
                catch (Exception ex)
                {
                    LogFunctions.WriteLog(ex, true);
                }
            }
        }

        private void documentGridControl_Click(object sender, EventArgs e)
        {
           
        }

        private void OfflineContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Records the hit and selects the row under a left or right click, so the selection read
        /// by the menu handlers includes a right-clicked row. Clicks with modifier keys are left to
        /// the grid's own selection handling.
        /// </summary>
        private void documentGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            GridView view = this.documentGridView;
            
            if (view != null)
            {
                this.downHitInfo = null;

                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
                if (ModifierKeys != Keys.None)
                    return;
                if ((e.Button == MouseButtons.Left) || (e.Button == MouseButtons.Right))
                {
                    if (hitInfo.RowHandle >= 0)
                    {
                        this.downHitInfo = hitInfo;
                        view.SelectRow(this.downHitInfo.RowHandle);
                    }
                }
            }
        }

        #endregion
    }
}
