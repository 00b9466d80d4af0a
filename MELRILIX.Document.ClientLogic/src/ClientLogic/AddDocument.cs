/*
 * Keeps the files in two linked tables of a typed dataset, one row per parent file and one per
 * attachment, and shows them in two grids, the lower one filtered to the selected parent.
 * PopulateFileToGrid fills the tables; PopulateGridEditors then fits the grids to what was added,
 * and the form's Load handler calls it as well. The Upload button runs cmdOk_Click, which checks
 * the manifest and the names, then hands each parent row to UploadParent. UploadParent sends the
 * chosen attachments through UploadFile before the parent and raises the host's events along the
 * way. Rows that went through are removed, so a second press retries only what is left, and Cancel
 * sets a flag the loops check between files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.UI.Controls;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic
{
    /// <summary>
    /// Uploads files to the document store. The grid on the left lists the files handed in
    /// through PopulateFileToGrid: each list's first file is a parent (a saved e-mail message, or
    /// a plain file), the rest are its attachments, shown below it with what to do with each. The
    /// metadata on the right (client, directory, class, year, ...) applies to every file uploaded.
    /// The host follows the upload through the events, each raised with the file's metadata as
    /// sender and the parent's ID as given to PopulateFileToGrid.
    /// </summary>
    public class AddDocument : UIDialogBase
    {
        #region Event Arguments
        /// <summary>
        /// Names the parent whose files are being uploaded.
        /// </summary>
        public class AddDocumentEventArgs : EventArgs
        {
            /// <summary>
            /// The host's key of the parent, never null: FillRow stores null as an empty string and
            /// UploadParent reads it back from the row.
            /// </summary>
            private string parentID;

            public AddDocumentEventArgs(string parentID)
            {
                this.parentID = parentID;
            }

            public string ParentID
            {
                get { return parentID; }
            }
        }

        /// <summary>
        /// The attachments the user chose to delete from their parent.
        /// </summary>
        public class DeleteAttachmentsEventArgs : EventArgs
        {
            /// <summary>
            /// Public fields; the host reads the parent key and the FileName values of every
            /// attachment marked Delete.
            /// </summary>
            public string parentID;
            public string[] attachmentNames;

            public DeleteAttachmentsEventArgs(string parentID, string[] attachmentNames)
            {
                this.parentID = parentID;
                this.attachmentNames = attachmentNames;
            }
        }

        /// <summary>
        /// An attachment that was uploaded and is to be removed from its parent.
        /// </summary>
        public class DetachAndUploadEventArgs : EventArgs
        {
            /// <summary>
            /// Raised once per attachment, so it carries a single FileName instead of a list.
            /// </summary>
            public string parentID;
            public string attachmentName;

            public DetachAndUploadEventArgs(string parentID, string attachmentName)
            {
                this.parentID = parentID;
                this.attachmentName = attachmentName;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised for a parent just before its file is uploaded, after its attachments were dealt
        /// with, so the host can save the parent again.
        /// </summary>
        public event DocumentsUploadEventHandler BeforeDocumentsUpload;
        /// <summary>
        /// Raised for a parent right before its upload, after BeforeDocumentsUpload.
        /// </summary>
        public event DocumentsUploadEventHandler DocumentsUpload;
        /// <summary>
        /// Raised once per parent after its attachments were gone through, with the names of all
        /// attachments marked Delete, and only when there is at least one.
        /// </summary>
        public event DeleteFromParentEventHandler DeleteFromParent;
        /// <summary>
        /// Raised for each attachment marked Detach and Upload, only after its own upload
        /// succeeded; the sender is that attachment's metadata.
        /// </summary>
        public event DetachAndUploadEventHandler DetachAndUpload;
        /// <summary>
        /// Raised when the dialog closes, so the host can let go of the items it holds.
        /// </summary>
        public event ReleaseAllMessagesEventHandler ReleaseAllMessages;
        /// <summary>
        /// Raised when the user cancels while files are being uploaded.
        /// </summary>
        public event InterruptUploadEventHandler InterruptUpload;
        #endregion

        #region Variable Declaration
        /// <summary>
        /// Null when the parameterless constructor was used; AddDocument_Load picks the manifest's
        /// InitializeData overload by it.
        /// </summary>
        private ClientRoutingInfo _clientInfo;
        /// <summary>
        /// True while cmdOk_Click is in its upload loop. Application.DoEvents lets clicks through
        /// mid-upload, so this keeps a second Upload from starting and tells Cancel to interrupt
        /// instead.
        /// </summary>
        private bool _uploading;
        /// <summary>
        /// Set by Cancel and cleared at the start of each run; UploadParent checks it after every
        /// attachment, cmdOk_Click after every parent.
        /// </summary>
        private bool _interrupted;
        /// <summary>
        /// The parent UploadParent is working on, handed to InterruptUpload when the user cancels.
        /// </summary>
        private string _currentParentID = string.Empty;
        private addDocumentData addDocumentData1;
        private System.Windows.Forms.BindingSource parentBindingSource;
        private System.Windows.Forms.BindingSource childBindingSource;
        private System.Windows.Forms.Label lblFiles;
        private System.Windows.Forms.DataGridView grdFiles;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.DataGridView grdAttachments;
        private System.Windows.Forms.Panel pnlMetadata;
        private DocumentMetadataManifest metadataManifest;
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// Owns the two binding sources, which Dispose releases with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors & Dispose
        /// <summary>
        /// Upload dialog starting from the user's default office and company.
        /// </summary>
        public AddDocument()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Upload dialog starting from the client or directory the files were dropped on.
        /// </summary>
        public AddDocument(ClientRoutingInfo clientInfo)
            : this()
        {
            // Runs after InitializeComponent through this(), but before Load, which is where the
            // value is read.
            _clientInfo = clientInfo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// The top panel, the bottom panel and their buttons come from the base dialog; only their
        /// placement and captions are set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.addDocumentData1 = new MELRILIX.Document.ClientLogic.DataSets.addDocumentData();
            this.parentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.childBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblFiles = new System.Windows.Forms.Label();
            this.grdFiles = new System.Windows.Forms.DataGridView();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.grdAttachments = new System.Windows.Forms.DataGridView();
            this.pnlMetadata = new System.Windows.Forms.Panel();
            this.metadataManifest = new MELRILIX.Document.ClientLogic.UI.Controls.DocumentMetadataManifest();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addDocumentData1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.childBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachments)).BeginInit();
            this.pnlMetadata.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopContainer
            // 
            this.pnlTopContainer.Size = new System.Drawing.Size(816, 136);
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Text = "Add Documents";
            // 
            // lblLoggedUser
            // 
            this.lblLoggedUser.Location = new System.Drawing.Point(584, 98);
            // 
            // pbUser
            // 
            this.pbUser.Location = new System.Drawing.Point(760, 90);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblStatus);
            this.pnlBottom.Location = new System.Drawing.Point(-14, 532);
            this.pnlBottom.Size = new System.Drawing.Size(816, 36);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(592, 7);
            this.cmdOk.Text = "&Upload";
            // The dialog closes from cmdOk_Click once everything went up, not on the click itself.
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(696, 7);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(22, 11);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(560, 16);
            this.lblStatus.TabIndex = 2;
            // 
            // addDocumentData1
            // 
            this.addDocumentData1.DataSetName = "addDocumentData";
            // 
            // parentBindingSource
            // 
            this.parentBindingSource.DataMember = "ParentFileMetadata";
            this.parentBindingSource.DataSource = this.addDocumentData1;
            this.parentBindingSource.CurrentChanged += new System.EventHandler(this.ParentFileMetadata_CurrentChanged);
            // 
            // childBindingSource
            // 
            // The attachments grid is filtered on the file selected above (ParentFileMetadata_CurrentChanged).
            this.childBindingSource.DataMember = "ChildFileMetadata";
            this.childBindingSource.DataSource = this.addDocumentData1;
            this.childBindingSource.Filter = "OriginalParentFileID = -1";
            // 
            // lblFiles
            // 
            this.lblFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lblFiles.Location = new System.Drawing.Point(8, 78);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(480, 16);
            this.lblFiles.TabIndex = 0;
            this.lblFiles.Text = "Documents";
            // 
            // grdFiles
            // 
            SetGridStyle(this.grdFiles);
            this.grdFiles.Columns.Add(NewCheckColumn("UploadFlag", "Upload", 50));
            this.grdFiles.Columns.Add(NewTextColumn("DisplayName", "Document Name", 300, false));
            this.grdFiles.Columns.Add(NewTextColumn("Size", "Size (KB)", 70, true));
            this.grdFiles.DataSource = this.parentBindingSource;
            this.grdFiles.Location = new System.Drawing.Point(8, 96);
            this.grdFiles.Name = "grdFiles";
            this.grdFiles.Size = new System.Drawing.Size(480, 230);
            this.grdFiles.TabIndex = 1;
            // 
            // lblAttachments
            // 
            this.lblAttachments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lblAttachments.Location = new System.Drawing.Point(8, 334);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(480, 16);
            this.lblAttachments.TabIndex = 2;
            this.lblAttachments.Text = "Attachments of the selected document";
            // 
            // grdAttachments
            // 
            SetGridStyle(this.grdAttachments);
            this.grdAttachments.Columns.Add(NewActionColumn());
            this.grdAttachments.Columns.Add(NewTextColumn("DisplayName", "Document Name", 250, false));
            this.grdAttachments.Columns.Add(NewTextColumn("Size", "Size (KB)", 70, true));
            this.grdAttachments.DataSource = this.childBindingSource;
            this.grdAttachments.Location = new System.Drawing.Point(8, 352);
            this.grdAttachments.Name = "grdAttachments";
            this.grdAttachments.Size = new System.Drawing.Size(480, 170);
            this.grdAttachments.TabIndex = 3;
            // 
            // pnlMetadata
            // 
            this.pnlMetadata.AutoScroll = true;
            this.pnlMetadata.Controls.Add(this.metadataManifest);
            this.pnlMetadata.Location = new System.Drawing.Point(496, 78);
            this.pnlMetadata.Name = "pnlMetadata";
            this.pnlMetadata.Size = new System.Drawing.Size(296, 444);
            this.pnlMetadata.TabIndex = 4;
            // 
            // metadataManifest
            // 
            // The names are edited in the grid and the upload is started by the dialog's button,
            // so the manifest's own name panel and save button are hidden.
            this.metadataManifest.Location = new System.Drawing.Point(0, 0);
            this.metadataManifest.Name = "metadataManifest";
            this.metadataManifest.ShowDocumentNamePanel = false;
            this.metadataManifest.ShowSaveDocumentButton = false;
            this.metadataManifest.TabIndex = 0;
            // 
            // AddDocument
            // 
            this.ClientSize = new System.Drawing.Size(800, 568);
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.grdFiles);
            this.Controls.Add(this.lblAttachments);
            this.Controls.Add(this.grdAttachments);
            this.Controls.Add(this.pnlMetadata);
            this.Name = "AddDocument";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Documents";
            this.Load += new System.EventHandler(this.AddDocument_Load);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addDocumentData1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.childBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachments)).EndInit();
            this.pnlMetadata.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static void SetGridStyle(DataGridView grid)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // With automatic columns off, only the columns added below show; otherwise every
            // dataset column, IDs included, would appear in the grids.
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = System.Drawing.Color.White;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
        }

        private static DataGridViewColumn NewTextColumn(string field, string caption, int width, bool readOnly)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = field;
            column.HeaderText = caption;
            // The "col" prefix gives the name PopulateGridEditors looks columns up by, such as
            // colAddDocumentAction.
            column.Name = "col" + field;
            column.ReadOnly = readOnly;
            column.Width = width;
            return column;
        }

        private static DataGridViewColumn NewCheckColumn(string field, string caption, int width)
        {
            DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
            column.DataPropertyName = field;
            column.HeaderText = caption;
            column.Name = "col" + field;
            column.Width = width;
            return column;
        }

        private static DataGridViewColumn NewActionColumn()
        {
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
            // Holds the enum name as a string; UploadParent parses it back with Enum.Parse.
            column.DataPropertyName = "AddDocumentAction";
            column.HeaderText = "Action";
            column.Name = "colAddDocumentAction";
            column.Width = 130;
            return column;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds one parent and its attachments to the grid. The first entry of the list is the
        /// parent, the others its attachments. parentID is the host's own key of the parent (an
        /// empty string when it has none); the events hand it back.
        /// </summary>
        public void PopulateFileToGrid(MetadataEntity[] fileList, string parentID)
        {
            // Without a parent there is nothing to attach children to, so the whole list is
            // dropped; a list of one file adds just a parent.
            if (fileList == null || fileList.Length == 0 || fileList[0] == null)
            {
                return;
            }
            addDocumentData.ParentFileMetadataRow parentRow = addDocumentData1.ParentFileMetadata.NewParentFileMetadataRow();
            FillRow(parentRow, fileList[0], parentID);
            // The parent is added before its children so the child rows can point at a parent row
            // that is already in the table.
            addDocumentData1.ParentFileMetadata.AddParentFileMetadataRow(parentRow);
            for (int i = 1; i < fileList.Length; i++)
            {
                // Null attachments are skipped without shifting the others.
                if (fileList[i] == null)
                {
                    continue;
                }
                addDocumentData.ChildFileMetadataRow childRow = addDocumentData1.ChildFileMetadata.NewChildFileMetadataRow();
                FillRow(childRow, fileList[i], parentID);
                // Attachments are uploaded and left in their parent unless the user says otherwise.
                childRow["AddDocumentAction"] = AddDocumentActions.Upload.ToString();
                // The link the attachments grid filter goes by: a parent whose ParentFileID is 3
                // shows the children whose OriginalParentFileID is 3.
                childRow["OriginalParentFileID"] = parentRow["ParentFileID"];
                addDocumentData1.ChildFileMetadata.AddChildFileMetadataRow(childRow);
            }
        }

        /// <summary>
        /// Fills the attachment action editor and shows the attachments grid only when some
        /// parent has attachments.
        /// </summary>
        public void PopulateGridEditors()
        {
            DataGridViewComboBoxColumn actionColumn = (DataGridViewComboBoxColumn)grdAttachments.Columns["colAddDocumentAction"];
            // The choices are built only once, on the first call; later calls from Load and from
            // each upload run keep them.
            if (actionColumn.DataSource == null)
            {
                DataTable actions = new DataTable("AddDocumentActions");
                actions.Columns.Add("Action", typeof(string));
                actions.Columns.Add("Caption", typeof(string));
                actions.Rows.Add(AddDocumentActions.Upload.ToString(), "Upload");
                actions.Rows.Add(AddDocumentActions.DetachAndUpload.ToString(), "Detach and Upload");
                actions.Rows.Add(AddDocumentActions.Ignore.ToString(), "Ignore");
                actions.Rows.Add(AddDocumentActions.Delete.ToString(), "Delete from message");
                actionColumn.DisplayMember = "Caption";
                actionColumn.ValueMember = "Action";
                actionColumn.DataSource = actions;
            }
            // Rows may have just been added or removed, so the filter is set again from the
            // current parent.
            ParentFileMetadata_CurrentChanged(this, EventArgs.Empty);
            bool hasAttachments = addDocumentData1.ChildFileMetadata.Rows.Count > 0;
            lblAttachments.Visible = hasAttachments;
            grdAttachments.Visible = hasAttachments;
            // 426 lets the files grid reach down to 522, the bottom edge of the hidden attachments
            // grid (352 plus 170), so no empty band is left.
            grdFiles.Height = hasAttachments ? 230 : 426;
            // With two parents and three attachments this reads "2 document(s), 3 attachment(s)";
            // after a full upload both counts are 0.
            lblStatus.Text = addDocumentData1.ParentFileMetadata.Rows.Count + " document(s), " + addDocumentData1.ChildFileMetadata.Rows.Count + " attachment(s)";
        }
        #endregion

        #region Private Methods
        private static void FillRow(DataRow row, MetadataEntity metadata, string parentID)
        {
            // An empty string keeps the column out of DBNull, so ToString in UploadParent gives
            // back what the host passed.
            row["ParentID"] = parentID ?? string.Empty;
            // Without a display name the bare file name is shown, so C:\in\Report.pdf appears as
            // Report.pdf.
            row["DisplayName"] = metadata.DisplayName ?? Path.GetFileName(metadata.SourceFileName);
            row["FileName"] = metadata.FileName ?? Path.GetFileName(metadata.SourceFileName);
            row["SourceFileName"] = metadata.SourceFileName;
            row["FirmName"] = metadata.FirmName ?? string.Empty;
            row["Description"] = metadata.Description ?? string.Empty;
            row["Emails"] = metadata.Emails ?? string.Empty;
            row["CreatedDate"] = metadata.CreatedDate;
            // Every parent starts checked; unchecking one in the grid keeps only the parent itself
            // from going up.
            row["UploadFlag"] = true;
            // Size in kilobytes rounded up, as in the document grid.
            FileInfo file = new FileInfo(metadata.SourceFileName);
            // A 1,500-byte file gives 1500 / 1024.0 = 1.46, shown as 2; an empty file gives 0, and
            // so does a missing one, which UploadFile then reports as failed.
            row["Size"] = file.Exists ? (int)Math.Ceiling(file.Length / 1024.0) : 0;
        }

        /// <summary>
        /// The metadata of one file: what the manifest collected for all files, plus the file's
        /// own name, source, creation date and description.
        /// </summary>
        private static MetadataEntity CreateMetadata(DataRow row, MetadataEntity template)
        {
            // A new entity per file: UploadFile may change its SourceFileName, and no file must
            // pick up another's changes.
            MetadataEntity md = new MetadataEntity();
            md.AccountId = template.AccountId;
            md.OfficeId = template.OfficeId;
            md.OfficeName = template.OfficeName;
            md.OrganizationCode = template.OrganizationCode;
            md.OrganizationName = template.OrganizationName;
            md.ClientGuid = template.ClientGuid;
            md.ClientId = template.ClientId;
            md.ClientName = template.ClientName;
            md.HasPortal = template.HasPortal;
            md.DocumentPath = template.DocumentPath;
            md.DirectoryCode = template.DirectoryCode;
            md.ClassCode = template.ClassCode;
            md.ClassName = template.ClassName;
            md.SubclassCode = template.SubclassCode;
            md.SubclassName = template.SubclassName;
            md.Year = template.Year;
            md.ExpirationDate = template.ExpirationDate;
            md.Keywords = template.Keywords;
            md.ProjectGuid = template.ProjectGuid;
            md.ProjectId = template.ProjectId;
            md.ProjectName = template.ProjectName;
            md.ProjectBudgetEndDate = template.ProjectBudgetEndDate;
            md.IsPublished = template.IsPublished;
            md.CabinetCode = template.CabinetCode;
            md.FolderCode = template.FolderCode;
            md.PublishArea = template.PublishArea;
            md.State = template.State;
            md.Status = template.Status;
            md.CreatedUser = template.CreatedUser;
            md.ModifiedUser = template.ModifiedUser;
            // Trimmed here as in ValidateUpload, so the checked name is the name sent.
            md.DisplayName = row["DisplayName"].ToString().Trim();
            md.FileName = row["FileName"].ToString();
            md.SourceFileName = row["SourceFileName"].ToString();
            md.FirmName = row["FirmName"].ToString();
            md.Description = row["Description"].ToString();
            md.Emails = row["Emails"].ToString();
            // A row without a creation date is stamped with the time of the upload.
            md.CreatedDate = row["CreatedDate"] == DBNull.Value ? DateTime.Now : (DateTime)row["CreatedDate"];
            // Only files chosen for upload get this far, so the flag is set outright.
            md.UploadFlag = true;
            return md;
        }

        /// <summary>
        /// Uploads one file through the manifest's save. Offline that save moves the file into the
        /// check-in folder, so it is given a copy and the original stays where its owner keeps it.
        /// A failure is added to the list shown at the end.
        /// </summary>
        private bool UploadFile(MetadataEntity metadata, ref string failures)
        {
            try
            {
                // Checked before the copy below, so a file deleted since it was listed fails with
                // a clear message instead of a copy error.
                if (!File.Exists(metadata.SourceFileName))
                {
                    throw new FileNotFoundException("The file no longer exists.", metadata.SourceFileName);
                }
                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus != ConnectionStates.Online)
                {
                    // A new folder for each copy keeps two files of the same name, from different
                    // messages, from overwriting each other.
                    string copyFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(copyFolder);
                    string copy = Path.Combine(copyFolder, Path.GetFileName(metadata.SourceFileName));
                    File.Copy(metadata.SourceFileName, copy, true);
                    // The entity now points at the copy, and the host sees that path in the
                    // metadata the events hand it afterwards.
                    metadata.SourceFileName = copy;
                }
                if (!metadataManifest.SaveToDocument(metadata))
                {
                    // A failed save adds "\n\t- Report.pdf" to the list; an exception adds its
                    // message on the lines after.
                    failures = failures + "\n\t- " + metadata.DisplayName;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any error is logged and kept in the list instead of stopping the run, so the
                // next file still goes up.
                LogFunctions.WriteLog(ex, false);
                failures = failures + "\n\t- " + metadata.DisplayName + "\n " + ex.Message + "\n";
                return false;
            }
        }

        /// <summary>
        /// The manifest must name a client, a class and a subclass; every name must be a valid
        /// file name.
        /// </summary>
        private bool ValidateUpload(MetadataEntity template)
        {
            string message = string.Empty;
            // With no template only the client message is given, since the other checks need one.
            if (template == null || template.ClientGuid == Guid.Empty)
            {
                message += "You must select a client to upload.\n";
            }
            if (template != null && (template.ClassName == null || template.ClassName.Trim() == string.Empty))
            {
                message += "You must select a Class.\n";
            }
            if (template != null && (template.SubclassName == null || template.SubclassName.Trim() == string.Empty))
            {
                message += "You must select a Subclass.\n";
            }
            // Every row's name is checked, including rows that will be ignored or are unchecked,
            // since all are edited in the same grids.
            foreach (DataTable table in new DataTable[] { addDocumentData1.ParentFileMetadata, addDocumentData1.ChildFileMetadata })
            {
                foreach (DataRow row in table.Rows)
                {
                    string name = row["DisplayName"].ToString().Trim();
                    // "   " trims to empty and fails; a name holding a character the platform
                    // forbids in file names, such as a slash, fails too.
                    if (name == string.Empty || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        message += "The document name \"" + name + "\" is not valid.\n";
                    }
                }
            }
            // All problems are gathered into one message, so the user sees every one at once.
            if (message != string.Empty)
            {
                MessageBox.Show(message, "Document Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uploads one parent with its attachments. Attachments go first, then the host may save
        /// the parent again (it may have lost attachments), then the parent is uploaded. Returns
        /// true when nothing failed.
        /// </summary>
        private bool UploadParent(addDocumentData.ParentFileMetadataRow parentRow, MetadataEntity template, ref string failures)
        {
            string parentID = parentRow["ParentID"].ToString();
            bool success = true;
            List<string> deleteNames = new List<string>();
            // Set before any file goes up, so a Cancel during this parent names it.
            _currentParentID = parentID;

            foreach (DataRow childRow in parentRow.GetChildFileMetadataRows())
            {
                // The action column only offers the four names PopulateGridEditors put in, so
                // Parse finds a member.
                AddDocumentActions action = (AddDocumentActions)Enum.Parse(typeof(AddDocumentActions), childRow["AddDocumentAction"].ToString());
                if (action == AddDocumentActions.Upload || action == AddDocumentActions.DetachAndUpload)
                {
                    MetadataEntity childMetadata = CreateMetadata(childRow, template);
                    lblStatus.Text = "Uploading " + childMetadata.DisplayName;
                    // Lets the status label repaint and the Cancel click through before the upload
                    // blocks.
                    Application.DoEvents();
                    if (!UploadFile(childMetadata, ref failures))
                    {
                        success = false;
                    }
                    else
                    {
                        if (action == AddDocumentActions.DetachAndUpload)
                        {
                            OnDetachAndUpload(childMetadata, new DetachAndUploadEventArgs(parentID, childRow["FileName"].ToString()));
                        }
                        // Done: a retry after a failure elsewhere leaves this attachment alone.
                        childRow["AddDocumentAction"] = AddDocumentActions.Ignore.ToString();
                    }
                }
                else if (action == AddDocumentActions.Delete)
                {
                    deleteNames.Add(childRow["FileName"].ToString());
                    // Marked Ignore at once so a retry does not ask the host to delete the
                    // attachment again.
                    childRow["AddDocumentAction"] = AddDocumentActions.Ignore.ToString();
                }
                // Checked after each attachment, so Cancel stops at the next file; the parent then
                // reports failure and stays in the grid.
                if (_interrupted)
                {
                    return false;
                }
            }
            if (deleteNames.Count > 0)
            {
                // Here the sender is the dialog itself, not file metadata.
                OnDeleteFromParent(this, new DeleteAttachmentsEventArgs(parentID, deleteNames.ToArray()));
            }

            // An unchecked parent is not uploaded, yet counts as done, so it and its attachments
            // leave the grid.
            if ((bool)parentRow["UploadFlag"])
            {
                MetadataEntity parentMetadata = CreateMetadata(parentRow, template);
                AddDocumentEventArgs args = new AddDocumentEventArgs(parentID);
                // Both events get the same metadata and arguments; they come after the attachment
                // events, so the host saves the parent with its attachments already changed.
                OnBeforeDocumentsUpload(parentMetadata, args);
                OnDocumentsUpload(parentMetadata, args);
                lblStatus.Text = "Uploading " + parentMetadata.DisplayName;
                Application.DoEvents();
                if (!UploadFile(parentMetadata, ref failures))
                {
                    success = false;
                }
            }
            return success;
        }
        #endregion

        #region Event Raisers
        protected virtual void OnBeforeDocumentsUpload(object sender, AddDocumentEventArgs e)
        {
            if (BeforeDocumentsUpload != null)
            {
                BeforeDocumentsUpload(sender, e);
            }
        }

        protected virtual void OnDocumentsUpload(object sender, AddDocumentEventArgs e)
        {
            if (DocumentsUpload != null)
            {
                DocumentsUpload(sender, e);
            }
        }

        protected virtual void OnDeleteFromParent(object sender, DeleteAttachmentsEventArgs e)
        {
            if (DeleteFromParent != null)
            {
                DeleteFromParent(sender, e);
            }
        }

        protected virtual void OnDetachAndUpload(object sender, DetachAndUploadEventArgs e)
        {
            if (DetachAndUpload != null)
            {
                DetachAndUpload(sender, e);
            }
        }

        /// <summary>
        /// Raised from cmdCancel_Click with the dialog as sender.
        /// </summary>
        protected virtual void OnInterruptUpload(object sender, AddDocumentEventArgs e)
        {
            if (InterruptUpload != null)
            {
                InterruptUpload(sender, e);
            }
        }

        /// <summary>
        /// Raised on every close, whether the upload finished or not, before the base class handles
        /// it.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (ReleaseAllMessages != null)
            {
                ReleaseAllMessages(this, EventArgs.Empty);
            }
            base.OnFormClosed(e);
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Loads the manifest's lists, from the routing information when there is some.
        /// </summary>
        private void AddDocument_Load(object sender, EventArgs e)
        {
            // A failure to load the manifest's lists is logged only; the grids are still set up
            // below.
            try
            {
                if (_clientInfo != null)
                {
                    metadataManifest.InitializeData(_clientInfo);
                }
                else
                {
                    metadataManifest.InitializeData();
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
            PopulateGridEditors();
        }

        /// <summary>
        /// Shows the attachments of the selected file.
        /// </summary>
        private void ParentFileMetadata_CurrentChanged(object sender, EventArgs e)
        {
            DataRowView current = parentBindingSource.Current as DataRowView;
            // With no current row the filter falls back to -1, the value the designer starts with.
            childBindingSource.Filter = "OriginalParentFileID = " + (current != null ? current["ParentFileID"].ToString() : "-1");
        }

        /// <summary>
        /// Uploads every parent in turn. Parents that went through completely leave the grid; when
        /// something failed or the user interrupted, the dialog stays open with the rest.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Keeps the dialog open on every path that returns early; only full success below sets
            // OK.
            DialogResult = DialogResult.None;
            // Reached when the button is clicked again during DoEvents inside the loop.
            if (_uploading)
            {
                return;
            }
            // Commits a name being typed or a checkbox just clicked, so the rows hold what the
            // user sees.
            grdFiles.EndEdit();
            grdAttachments.EndEdit();
            parentBindingSource.EndEdit();
            childBindingSource.EndEdit();
            // Reads the manifest's fields into its template before it is copied for each file.
            metadataManifest.UpdateMetadataTemplate();
            MetadataEntity template = metadataManifest.MetadataTemplate;
            // With no rows there is nothing to do; invalid input was already reported by
            // ValidateUpload.
            if (addDocumentData1.ParentFileMetadata.Rows.Count == 0 || !ValidateUpload(template))
            {
                return;
            }

            string failures = string.Empty;
            _uploading = true;
            _interrupted = false;
            // The metadata cannot be changed mid-run, so every file of one run gets the same
            // template.
            cmdOk.Enabled = false;
            pnlMetadata.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Select returns an array, so deleting rows inside the loop does not disturb its
                // enumeration.
                foreach (addDocumentData.ParentFileMetadataRow parentRow in addDocumentData1.ParentFileMetadata.Select())
                {
                    if (UploadParent(parentRow, template, ref failures))
                    {
                        // The children are deleted before their parent row, which keeps no
                        // attachment pointing at a missing parent.
                        foreach (DataRow childRow in parentRow.GetChildFileMetadataRows())
                        {
                            childRow.Delete();
                        }
                        parentRow.Delete();
                    }
                    // Checked after each parent as well, since a parent's last file may finish
                    // just as Cancel is pressed.
                    if (_interrupted)
                    {
                        break;
                    }
                }
                // Takes the deleted rows out of the tables for good, so the grids and the counts
                // no longer show them.
                addDocumentData1.AcceptChanges();
            }
            finally
            {
                // Runs even when an event handler throws, so the dialog is never left locked with
                // the wait cursor.
                _uploading = false;
                cmdOk.Enabled = true;
                pnlMetadata.Enabled = true;
                Cursor.Current = Cursors.Default;
                // Refits the grids and the counts to the rows that are left.
                PopulateGridEditors();
            }

            if (failures != string.Empty)
            {
                // Failures are shown before an interruption; rows that went up are already gone
                // from the grid, so the dialog holds only the rest.
                MessageBox.Show("The following documents cannot be uploaded:" + "\n" + failures, "Add Documents", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_interrupted)
            {
                MessageBox.Show("The upload was interrupted. The documents left in the list were not uploaded.", "Add Documents", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Closes a dialog shown modally, only when nothing failed and nothing was
                // interrupted.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// During an upload Cancel stops after the current file instead of closing the dialog.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Outside an upload nothing is done here, and the button closes the dialog as set by
            // the base dialog.
            if (_uploading)
            {
                _interrupted = true;
                DialogResult = DialogResult.None;
                // The upload stops at the next check of the flag; the host is told which parent
                // was being worked on.
                OnInterruptUpload(this, new AddDocumentEventArgs(_currentParentID));
            }
        }
        #endregion
    }
}
