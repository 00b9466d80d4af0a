/*
 * A dialog renames one document. The Load handler shows the current name and preselects its base
 * part. The Rename button checks the typed name, puts back an extension that was left off, and
 * calls the online or local rename. On success the returned metadata is kept for the Metadata
 * property and the dialog closes with OK. An unchanged name closes with Cancel, while invalid
 * input or a failed call leaves the dialog open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic
{
    /// <summary>
    /// Form used for renaming a document.
    /// </summary>
    internal sealed class DocumentRename : UIDialogBase
    {
        #region Variable Declaration
        private DocumentEntity _document;
        /// <summary>
        /// Assigned only by a successful rename call in cmdOk_Click.
        /// </summary>
        private MetadataEntity _metaDataEntity;
        private System.Windows.Forms.Label lblDocName;
        private System.Windows.Forms.TextBox lblDocumentName;
        private System.Windows.Forms.Label lblNewName;
        private System.Windows.Forms.TextBox txtNewName;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox txtComments;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor & Dispose
        /// <summary>
        /// Constructor of DocumentRename.
        /// </summary>
        /// <param name="document">The document to be renamed.</param>
        public DocumentRename(DocumentEntity document)
        {
            InitializeComponent();
            _document = document;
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

        /// <summary>
        /// The metadata after the rename; null until the rename succeeded.
        /// </summary>
        public MetadataEntity Metadata
        {
            get { return _metaDataEntity; }
        }

        #region Designer generated code
        private void InitializeComponent()
        {
            this.lblDocName = new System.Windows.Forms.Label();
            this.lblDocumentName = new System.Windows.Forms.TextBox();
            this.lblNewName = new System.Windows.Forms.Label();
            this.txtNewName = new System.Windows.Forms.TextBox();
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
            this.lblSubTitle.Text = "Rename Document";
            // 
            // cmdOk
            // 
            this.cmdOk.Text = "&Rename";
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(-14, 212);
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
            // lblNewName
            // 
            this.lblNewName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblNewName.Location = new System.Drawing.Point(5, 108);
            this.lblNewName.Name = "lblNewName";
            this.lblNewName.Size = new System.Drawing.Size(117, 16);
            this.lblNewName.TabIndex = 2;
            this.lblNewName.Text = "&New Name";
            // 
            // txtNewName
            // 
            this.txtNewName.Location = new System.Drawing.Point(136, 106);
            this.txtNewName.MaxLength = 200;
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(312, 20);
            this.txtNewName.TabIndex = 3;
            // 
            // lblComments
            // 
            this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblComments.Location = new System.Drawing.Point(5, 136);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(117, 16);
            this.lblComments.TabIndex = 4;
            this.lblComments.Text = "Co&mments";
            // 
            // txtComments
            // 
            this.txtComments.Location = new System.Drawing.Point(136, 136);
            this.txtComments.MaxLength = 200;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(312, 64);
            this.txtComments.TabIndex = 5;
            // 
            // DocumentRename
            // 
            this.ClientSize = new System.Drawing.Size(465, 248);
            this.Controls.Add(this.lblDocName);
            this.Controls.Add(this.lblDocumentName);
            this.Controls.Add(this.lblNewName);
            this.Controls.Add(this.txtNewName);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.txtComments);
            this.Name = "DocumentRename";
            this.Text = "Rename Document";
            this.Load += new System.EventHandler(this.DocumentRename_Load);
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
        private void DocumentRename_Load(object sender, EventArgs e)
        {
            lblDocumentName.Text = _document.DisplayName;
            // The edit box starts with the full current name, including its extension.
            txtNewName.Text = _document.DisplayName;
            // The name without its extension is selected, so typing replaces just the name.
            txtNewName.Select(0, Path.GetFileNameWithoutExtension(_document.DisplayName ?? string.Empty).Length);
            txtNewName.Focus();
        }

        /// <summary>
        /// Renames the document on the server, or in the local store when working offline.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            string newName = txtNewName.Text.Trim();
            // A name that is empty after trimming, or that has any character from
            // Path.GetInvalidFileNameChars, is refused and the dialog stays open.
            if (newName == string.Empty || newName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("Enter a document name without any of these characters: \\ / : * ? \" < > |", "Rename Document", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A name typed without an extension keeps the document's own, so the file type stays.
            string extension = Path.GetExtension(_document.DisplayName ?? string.Empty);
            // An extension is added only when the new name has none. For example, with
            // "Report.docx", typing "Summary" gives "Summary.docx", while "Summary.pdf" or
            // "Summary.v2" stay as typed.
            if (Path.GetExtension(newName) == string.Empty && extension != string.Empty)
            {
                newName = newName + extension;
            }
            // This comparison is ordinal and case-sensitive, so changing only the letter case
            // counts as a rename and is sent.
            if (newName == _document.DisplayName)
            {
                // Closing with Cancel leaves Metadata unset, so the caller can tell that nothing
                // was renamed.
                DialogResult = DialogResult.Cancel;
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                {
                    // The rename call returns the updated metadata, which the Metadata property
                    // then exposes.
                    _metaDataEntity = UserSessionManager.CurrentInstance.DocService.RenameDocument(_document.OfficeId, _document.DocumentGuid, newName, txtComments.Text.Trim());
                }
                else
                {
                    _metaDataEntity = UserSessionManager.CurrentInstance.DocService.RenameDocumentLocal(_document.OfficeId, _document.DocumentGuid, newName, txtComments.Text.Trim());
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The error is logged and shown, and DialogResult stays None, so the user can fix
                // the name and try again.
                LogFunctions.WriteLog(ex, false);
                MessageBox.Show("The document cannot be renamed.\n" + ex.Message, "Rename Document", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The wait cursor is reset here after both success and failure.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
