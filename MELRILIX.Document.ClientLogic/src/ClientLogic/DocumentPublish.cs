/*
 * A dialog publishes one or more documents to a portal cabinet and folder with a chosen client
 * access level. The Load handler fills the fixed access list and, from the first document's
 * metadata, the cabinets of its organization. Choosing a cabinet rebinds the folder list to that
 * cabinet's folders. The Publish button has DialogResult None, so the form stays open until its
 * handler sets OK. That handler re-reads each document's metadata, stamps it with the chosen
 * cabinet, folder, access and comments, and sends it through the online or the local publish call,
 * gathering all failures into one message. A load failure or an empty cabinet list disables
 * Publish.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic
{
    /// <summary>
    /// Form used for publishing documents to the client portal: a cabinet, a folder of that
    /// cabinet and the access the client gets.
    /// </summary>
    internal sealed class DocumentPublish : UIDialogBase
    {
        #region Variable Declaration
        /// <summary>
        /// The caller's array. The Load handler reads element 0, so an empty or null array throws
        /// inside its try, which logs the error and disables Publish. Each successful publish sets
        /// IsPublished on its element, and the caller sees that change through this same array.
        /// </summary>
        private DocumentEntity[] _document;
        private System.Windows.Forms.Label lblDocName;
        private System.Windows.Forms.TextBox lblDocumentName;
        private System.Windows.Forms.Label lblCabinet;
        private System.Windows.Forms.ComboBox cboCabinet;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.ComboBox cboFolder;
        private System.Windows.Forms.Label lblAccess;
        private System.Windows.Forms.ComboBox cboAccess;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox txtComments;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor & Dispose
        /// <summary>
        /// Constructor of DocumentPublish.
        /// </summary>
        /// <param name="documents">The documents to be published.</param>
        public DocumentPublish(DocumentEntity[] documents)
        {
            InitializeComponent();
            _document = documents;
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
        private void InitializeComponent()
        {
            this.lblDocName = new System.Windows.Forms.Label();
            this.lblDocumentName = new System.Windows.Forms.TextBox();
            this.lblCabinet = new System.Windows.Forms.Label();
            this.cboCabinet = new System.Windows.Forms.ComboBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.cboFolder = new System.Windows.Forms.ComboBox();
            this.lblAccess = new System.Windows.Forms.Label();
            this.cboAccess = new System.Windows.Forms.ComboBox();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Text = "Publish Document";
            // 
            // cmdOk
            // 
            this.cmdOk.Text = "&Publish";
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(-14, 272);
            // 
            // lblDocName
            // 
            this.lblDocName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblDocName.Location = new System.Drawing.Point(5, 82);
            this.lblDocName.Name = "lblDocName";
            this.lblDocName.Size = new System.Drawing.Size(117, 16);
            this.lblDocName.TabIndex = 0;
            this.lblDocName.Text = "Document Name";
            // 
            // lblDocumentName
            // 
            this.lblDocumentName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(254)));
            this.lblDocumentName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDocumentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblDocumentName.Location = new System.Drawing.Point(136, 82);
            this.lblDocumentName.Name = "lblDocumentName";
            this.lblDocumentName.ReadOnly = true;
            this.lblDocumentName.Size = new System.Drawing.Size(312, 13);
            this.lblDocumentName.TabIndex = 1;
            this.lblDocumentName.TabStop = false;
            // 
            // lblCabinet
            // 
            this.lblCabinet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblCabinet.Location = new System.Drawing.Point(5, 110);
            this.lblCabinet.Name = "lblCabinet";
            this.lblCabinet.Size = new System.Drawing.Size(117, 16);
            this.lblCabinet.TabIndex = 2;
            this.lblCabinet.Text = "&Cabinet";
            // 
            // cboCabinet
            // 
            this.cboCabinet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCabinet.Location = new System.Drawing.Point(136, 108);
            this.cboCabinet.Name = "cboCabinet";
            this.cboCabinet.Size = new System.Drawing.Size(312, 21);
            this.cboCabinet.TabIndex = 3;
            this.cboCabinet.SelectedIndexChanged += new System.EventHandler(this.cboCabinet_SelectedIndexChanged);
            // 
            // lblFolder
            // 
            this.lblFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblFolder.Location = new System.Drawing.Point(5, 138);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(117, 16);
            this.lblFolder.TabIndex = 4;
            this.lblFolder.Text = "&Folder";
            // 
            // cboFolder
            // 
            this.cboFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFolder.Location = new System.Drawing.Point(136, 136);
            this.cboFolder.Name = "cboFolder";
            this.cboFolder.Size = new System.Drawing.Size(312, 21);
            this.cboFolder.TabIndex = 5;
            // 
            // lblAccess
            // 
            this.lblAccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblAccess.Location = new System.Drawing.Point(5, 166);
            this.lblAccess.Name = "lblAccess";
            this.lblAccess.Size = new System.Drawing.Size(117, 16);
            this.lblAccess.TabIndex = 6;
            this.lblAccess.Text = "Client &Access";
            // 
            // cboAccess
            // 
            this.cboAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAccess.Location = new System.Drawing.Point(136, 164);
            this.cboAccess.Name = "cboAccess";
            this.cboAccess.Size = new System.Drawing.Size(160, 21);
            this.cboAccess.TabIndex = 7;
            // 
            // lblComments
            // 
            this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblComments.Location = new System.Drawing.Point(5, 194);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(117, 16);
            this.lblComments.TabIndex = 8;
            this.lblComments.Text = "Co&mments";
            // 
            // txtComments
            // 
            this.txtComments.Location = new System.Drawing.Point(136, 194);
            this.txtComments.MaxLength = 200;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(312, 64);
            this.txtComments.TabIndex = 9;
            // 
            // DocumentPublish
            // 
            this.ClientSize = new System.Drawing.Size(465, 308);
            this.Controls.Add(this.lblDocName);
            this.Controls.Add(this.lblDocumentName);
            this.Controls.Add(this.lblCabinet);
            this.Controls.Add(this.cboCabinet);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.cboFolder);
            this.Controls.Add(this.lblAccess);
            this.Controls.Add(this.cboAccess);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.txtComments);
            this.Name = "DocumentPublish";
            this.Text = "Publish Document";
            this.Load += new System.EventHandler(this.DocumentPublish_Load);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Methods & Functions
        /// <summary>
        /// Loads the cabinets of the first document's company; the portal of a company holds the
        /// cabinets, so all the selected documents go to the same cabinet and folder.
        /// </summary>
        private void DocumentPublish_Load(object sender, EventArgs e)
        {
            // Codes "1" and "2" are what the service stores for read and read-write access.
            DataTable accessTable = new DataTable("PortalArea");
            accessTable.Columns.Add("PortalArea", typeof(string));
            accessTable.Columns.Add("PortalCode", typeof(string));
            accessTable.Rows.Add("Read", "1");
            accessTable.Rows.Add("Read-Write", "2");
            // Through ValueMember, cmdOk_Click later reads SelectedValue as the code string "1" or
            // "2", not the shown text.
            cboAccess.DisplayMember = "PortalArea";
            cboAccess.ValueMember = "PortalCode";
            cboAccess.DataSource = accessTable;

            try
            {
                // A single document shows its own name; several show only their count, for example
                // 3 gives "3 documents".
                lblDocumentName.Text = _document.Length > 1 ? _document.Length + " documents" : _document[0].DisplayName;
                MetadataEntity metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(_document[0].OfficeId, _document[0].DocumentGuid);
                CabinetsEntityList cabinets = UserSessionManager.CurrentInstance.DocService.GetCabinets(metadata.OrganizationCode);
                cboCabinet.DisplayMember = "CabinetName";
                cboCabinet.ValueMember = "CabinetCode";
                // Binding a non-empty list selects its first cabinet, which raises
                // cboCabinet_SelectedIndexChanged and fills the folder list without any user
                // action.
                cboCabinet.DataSource = cabinets;
                // With no cabinets, Publish is disabled so cmdOk_Click never runs with nothing to
                // select.
                if (cabinets.Count == 0)
                {
                    MessageBox.Show("No portal cabinets are set up for this company.", "Publish Document", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cmdOk.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
                cmdOk.Enabled = false;
            }
            // The comments box gets the focus, since the combo boxes already have default
            // selections.
            txtComments.Select();
        }

        private void cboCabinet_SelectedIndexChanged(object sender, EventArgs e)
        {
            CabinetsEntity cabinet = cboCabinet.SelectedItem as CabinetsEntity;
            // The old folder list is cleared first, so a cabinet with no folders leaves the list
            // empty instead of still showing the previous cabinet's folders.
            cboFolder.DataSource = null;
            if (cabinet != null && cabinet.Folders != null)
            {
                cboFolder.DisplayMember = "FolderName";
                cboFolder.ValueMember = "FolderCode";
                cboFolder.DataSource = cabinet.Folders;
            }
        }

        /// <summary>
        /// Publishes each document on its own; failures are listed at the end and the dialog
        /// closes either way.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            CabinetsEntity cabinet = cboCabinet.SelectedItem as CabinetsEntity;
            CabinetFoldersEntity folder = cboFolder.SelectedItem as CabinetFoldersEntity;
            // Missing either choice shows a warning and returns; with DialogResult None, the
            // dialog stays open.
            if (cabinet == null || folder == null)
            {
                MessageBox.Show("Select a cabinet and a folder.", "Publish Document", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strMessage = string.Empty;
            Cursor.Current = Cursors.WaitCursor;
            for (int i = 0; i < _document.Length; i++)
            {
                try
                {
                    // Each document's metadata is fetched anew and only the publish fields are
                    // changed on it before it is sent back.
                    MetadataEntity metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(_document[i].OfficeId, _document[i].DocumentGuid);
                    metadata.CabinetCode = cabinet.CabinetCode;
                    metadata.FolderCode = folder.FolderCode;
                    metadata.PublishArea = cboAccess.SelectedValue.ToString();
                    metadata.PublishComments = txtComments.Text.Trim();
                    metadata.IsPublished = true;
                    // OR-ing the flag adds Published while keeping any state flags already set.
                    metadata.State = metadata.State | DocumentState.Published;
                    if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                    {
                        // Online the server publishes; otherwise PublishLocal is used. Both take
                        // the metadata by ref, so the service can replace it.
                        UserSessionManager.CurrentInstance.DocService.Publish(ref metadata);
                    }
                    else
                    {
                        UserSessionManager.CurrentInstance.DocService.PublishLocal(ref metadata);
                    }
                    // The caller's entity is marked only after the publish call has returned
                    // without throwing.
                    _document[i].IsPublished = true;
                }
                catch (ApplicationException apex)
                {
                    // ApplicationException messages are shown to the user; other exceptions add
                    // only the document name. For example, two failures give two "\n\t- name"
                    // entries in one box.
                    strMessage = strMessage + "\n\t- " + _document[i].DisplayName + "\n " + apex.Message + "\n";
                    LogFunctions.WriteLog(apex, false);
                }
                catch (Exception ex)
                {
                    strMessage = strMessage + "\n\t- " + _document[i].DisplayName;
                    LogFunctions.WriteLog(ex, false);
                }
            }
            Cursor.Current = Cursors.Default;
            if (strMessage != string.Empty)
            {
                MessageBox.Show("The following documents cannot be Published:\n" + strMessage, "Publish Document", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Setting OK closes the dialog even when some documents failed, so the caller should
            // check IsPublished on each entity.
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
