/*
 * Lets the user check out one or more documents through the session's document service. On Load,
 * the first document's metadata fills the name and expiration fields, and the expected return date
 * defaults to now plus the retention days. Clicking the checkout button checks each document out
 * in turn with the same return date, comments, email list and attach flag, then updates that
 * document's entity from the returned metadata. _metaDataEntity is shared by both steps: Load
 * fills it for display, and each checkout then overwrites it. _isFormLoaded makes the past-date
 * warning wait until Load has finished.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic
{
    /// <summary>
    /// Form used for taking a new document checkout.
    /// </summary>
    internal sealed class DocumentCheckout : UIDialogBase
    {
        #region Variable Declaration

        /// <summary>
        /// Shows the hint that extra addresses typed into txtEmailIds are separated by semicolons.
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Stays false until Load ends, so the default date set during Load does not raise the
        /// past-date warning.
        /// </summary>
        private bool _isFormLoaded;
        /// <summary>
        /// Its Checked state is sent to CheckOutDocument together with the trimmed email list for
        /// every document.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAttachDocumentInMail;
        /// <summary>
        /// Documents to check out. Index 0 supplies the metadata shown on Load, and each entry is
        /// updated in place after it is checked out successfully, so the caller's array shows the
        /// result.
        /// </summary>
        private DocumentEntity[] _document;
        /// <summary>
        /// Holds the first document's metadata after Load, then the metadata returned by the most
        /// recent successful checkout.
        /// </summary>
        private MetadataEntity _metaDataEntity;        
        /// <summary>
        /// Days added to the current time to get the default return date. A negative value gives a
        /// past default, but no warning appears because the date is set before _isFormLoaded
        /// becomes true.
        /// </summary>
        private int _retentionDays;
        private System.Windows.Forms.Label lblDocName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button cmdCheckOut;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox txtComments;
        /// <summary>
        /// A read-only, borderless TextBox styled to look like a label; Load clears its selection.
        /// </summary>
        private System.Windows.Forms.TextBox lblDocumentName;
        private System.Windows.Forms.Label lblExpDate;
        /// <summary>
        /// Shows "Permanent", the short date of the expiration, or the current time when several
        /// documents are selected.
        /// </summary>
        private System.Windows.Forms.Label lblExpirationDate;
        private System.Windows.Forms.Label lblExpretDate;
        /// <summary>
        /// InitializeComponent does not create this container, which is why Dispose checks it for
        /// null first.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmailIds;
        /// <summary>
        /// Its DateTime value is sent as the expected return date for every document in the batch.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dtExpRetDate;
        #endregion

        #region Constructor & Dispose
        /// <summary>
        /// Constructor of DocumentCheckout.
        /// </summary>
        /// <param name="document">Corresponding document entity for which the checkout has to be taken.</param>
        public DocumentCheckout(DocumentEntity[] document, int retentionDays)
        {
            // Must run first, because lblExpDate does not exist until the controls are built.
            InitializeComponent();
            _document = document;
            _retentionDays = retentionDays;
            // Replaces the designer text with the converted value for this key; the past-date
            // warning uses the same lookup for its caption.
            this.lblExpDate.Text = GeneralFunctions.GetConversionValue("Expiration Date");
        }

        /// <summary>
        /// Used for disposing all used resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion        

        #region Methods & Functions
        #region Designer generated code
        /// <summary>
        /// Designer layout. Both cmdOk and cmdCheckOut are wired to cmdOk_Click, and dtExpRetDate's
        /// change event is wired to the past-date check.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentCheckout));
            this.lblDocName = new System.Windows.Forms.Label();
            this.lblDocumentName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmdCheckOut = new System.Windows.Forms.Button();
            this.lblExpDate = new System.Windows.Forms.Label();
            this.lblExpirationDate = new System.Windows.Forms.Label();
            this.lblExpretDate = new System.Windows.Forms.Label();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtEmailIds = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.dtExpRetDate = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAttachDocumentInMail = new System.Windows.Forms.CheckBox();
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtExpRetDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(367, 7);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblLoggedUser
            // 
            this.lblLoggedUser.Location = new System.Drawing.Point(254, 88);
            // 
            // pbUser
            // 
            this.pbUser.Location = new System.Drawing.Point(430, 80);
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Text = "Check Out Document";
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(255, 7);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "C&heck Out";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(-14, 321);
            this.pnlBottom.TabIndex = 13;
            // 
            // pbImage
            // 
            this.pbImage.Image = ((System.Drawing.Image)(resources.GetObject("pbImage.Image")));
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
            this.lblDocumentName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDocumentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblDocumentName.Location = new System.Drawing.Point(136, 82);
            this.lblDocumentName.Name = "lblDocumentName";
            this.lblDocumentName.ReadOnly = true;
            this.lblDocumentName.Size = new System.Drawing.Size(320, 13);
            this.lblDocumentName.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label16.ForeColor = System.Drawing.Color.AntiqueWhite;
            this.label16.Location = new System.Drawing.Point(19, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(135, 14);
            this.label16.TabIndex = 5;
            this.label16.Text = "A Fabrikam Group Company";
            // 
            // cmdCheckOut
            // 
            this.cmdCheckOut.BackColor = System.Drawing.Color.White;
            this.cmdCheckOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCheckOut.BackgroundImage")));
            this.cmdCheckOut.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdCheckOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmdCheckOut.Location = new System.Drawing.Point(375, 7);
            this.cmdCheckOut.Name = "cmdCheckOut";
            this.cmdCheckOut.Size = new System.Drawing.Size(95, 24);
            this.cmdCheckOut.TabIndex = 10;
            this.cmdCheckOut.Text = "Check&Out";
            this.cmdCheckOut.UseVisualStyleBackColor = false;
            this.cmdCheckOut.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // lblExpDate
            // 
            this.lblExpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblExpDate.Location = new System.Drawing.Point(5, 112);
            this.lblExpDate.Name = "lblExpDate";
            this.lblExpDate.Size = new System.Drawing.Size(117, 16);
            this.lblExpDate.TabIndex = 2;
            this.lblExpDate.Text = "Expiration Date";
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblExpirationDate.Location = new System.Drawing.Point(136, 112);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(272, 16);
            this.lblExpirationDate.TabIndex = 3;
            // 
            // lblExpretDate
            // 
            this.lblExpretDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblExpretDate.Location = new System.Drawing.Point(5, 140);
            this.lblExpretDate.Name = "lblExpretDate";
            this.lblExpretDate.Size = new System.Drawing.Size(128, 16);
            this.lblExpretDate.TabIndex = 4;
            this.lblExpretDate.Text = "Expected &Return Date";
            // 
            // lblComments
            // 
            this.lblComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblComments.Location = new System.Drawing.Point(5, 168);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(104, 16);
            this.lblComments.TabIndex = 6;
            this.lblComments.Text = "Co&mments";
            // 
            // txtComments
            // 
            this.txtComments.Location = new System.Drawing.Point(136, 168);
            this.txtComments.MaxLength = 200;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(312, 48);
            this.txtComments.TabIndex = 7;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(106)), ((System.Byte)(179)));
            this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(576, 12);
            this.panel5.TabIndex = 32;
            // 
            // txtEmailIds
            // 
            this.txtEmailIds.Location = new System.Drawing.Point(136, 223);
            this.txtEmailIds.MaxLength = 200;
            this.txtEmailIds.Multiline = true;
            this.txtEmailIds.Name = "txtEmailIds";
            this.txtEmailIds.Size = new System.Drawing.Size(312, 56);
            this.txtEmailIds.TabIndex = 9;
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblEmail.Location = new System.Drawing.Point(5, 223);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(104, 16);
            this.lblEmail.TabIndex = 8;
            this.lblEmail.Text = "&Email";
            // 
            // dtExpRetDate
            // 
            this.dtExpRetDate.EditValue = new System.DateTime(2005, 10, 13, 0, 0, 0, 0);
            this.dtExpRetDate.Location = new System.Drawing.Point(136, 138);
            this.dtExpRetDate.Name = "dtExpRetDate";
            this.dtExpRetDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtExpRetDate.Size = new System.Drawing.Size(161, 20);
            this.dtExpRetDate.TabIndex = 5;
            this.dtExpRetDate.EditValueChanged += new System.EventHandler(this.dtExpRetDate_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(136, 282);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(312, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Specify additional email with semicolon (;) as delimiter";
            // 
            // chkAttachDocumentInMail
            // 
            this.chkAttachDocumentInMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkAttachDocumentInMail.Location = new System.Drawing.Point(135, 302);
            this.chkAttachDocumentInMail.Name = "chkAttachDocumentInMail";
            this.chkAttachDocumentInMail.Size = new System.Drawing.Size(168, 16);
            this.chkAttachDocumentInMail.TabIndex = 11;
            this.chkAttachDocumentInMail.Text = "&Attach Document with Email";
            // 
            // DocumentCheckout
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(254)));
            this.ClientSize = new System.Drawing.Size(465, 357);
            this.Controls.Add(this.chkAttachDocumentInMail);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.txtEmailIds);
            this.Controls.Add(this.dtExpRetDate);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.lblDocName);
            this.Controls.Add(this.lblDocumentName);            
            this.Controls.Add(this.lblExpDate);
            this.Controls.Add(this.lblExpirationDate);
            this.Controls.Add(this.lblExpretDate);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.lblEmail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocumentCheckout";
            this.Text = "Check Out Document";
            this.Load += new System.EventHandler(this.DocumentCheckout_Load);
            this.Controls.SetChildIndex(this.lblEmail, 0);
            this.Controls.SetChildIndex(this.lblComments, 0);
            this.Controls.SetChildIndex(this.lblExpretDate, 0);
            this.Controls.SetChildIndex(this.lblExpirationDate, 0);
            this.Controls.SetChildIndex(this.lblExpDate, 0);
            this.Controls.SetChildIndex(this.lblDocumentName, 0);
            this.Controls.SetChildIndex(this.lblDocName, 0);
            this.Controls.SetChildIndex(this.panel5, 0);
            this.Controls.SetChildIndex(this.dtExpRetDate, 0);
            this.Controls.SetChildIndex(this.txtEmailIds, 0);
            this.Controls.SetChildIndex(this.txtComments, 0);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.chkAttachDocumentInMail, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtExpRetDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// This function will get the metadata entity of the document and load it in the control.
        /// </summary>
        private void DocumentCheckout_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Metadata is fetched for the first document only; an empty array throws here and
                // is only logged.
                _metaDataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadata(_document[0].OfficeId, _document[0].DocumentGuid);
                // Resets the caret and selection in the read-only name box, so it does not appear
                // highlighted.
                lblDocumentName.SelectionStart = 0;
                lblDocumentName.SelectionLength = 0;
                // With several documents no single name or expiration applies, so the expiration
                // label shows the current time instead.
                if (_document.Length > 1)
                {
                    lblDocumentName.Text = string.Empty;
                    // With several documents no single expiration applies, so this label shows the
                    // current time instead.
                    lblExpirationDate.Text = DateTime.Now.ToString();
                    txtComments.Text = string.Empty;
                }
                else
                {
                    lblDocumentName.Text = _metaDataEntity.DisplayName;
                    // DateTime.MinValue marks a document without expiration.
                    if (_metaDataEntity.ExpirationDate == DateTime.MinValue)
                        lblExpirationDate.Text = "Permanent";
                    else
                        lblExpirationDate.Text = _metaDataEntity.ExpirationDate.ToString("d");
                    txtComments.Text = string.Empty;
                }
                // The default expected return is now plus the retention days, e.g. 14 gives two
                // weeks ahead. This fires EditValueChanged before _isFormLoaded is set.
                dtExpRetDate.DateTime = DateTime.Now.AddDays(_retentionDays);
                // Reached only when loading succeeds; the Focus call below still runs after a
                // failure.
                txtComments.Select();
            }
            catch (Exception ex)
            {
                // The dialog still opens after a failure, and any field not yet reached keeps its
                // designer value, including the return date.
                LogFunctions.WriteLog(ex);
            }
            txtComments.Focus();
            // Set even when loading failed, so the date warning is enabled from here on.
            _isFormLoaded = true;
        }

        /// <summary>
        /// This event handler validates the expret date.
        /// </summary>
        private void dtExpRetDate_EditValueChanged(object sender, System.EventArgs e)
        {
            // Only warns; the value stays as entered and is used on checkout.
            if (dtExpRetDate.DateTime < DateTime.Now && _isFormLoaded == true)
            {
                // The caption reuses the converted "Expiration Date" text that the label shows.
                MessageBox.Show("Expected return date should be greater than the current date.", GeneralFunctions.GetConversionValue("Expiration Date"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// This function will apply the checkout to the document.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // Collects one entry per failed document. If it stays empty, every attempted checkout
            // succeeded.
            string strMessage = string.Empty;
            try
            {
                // Each document is checked out on its own; a failure is recorded and the loop goes
                // on.
                for (int i = 0; i < _document.Length; i++)
                {
                    try
                    {
                        // Check whether an older version of the document exists in clientcache and path location.
                        if (_document[i].DocumentMode == DocumentMode.ReadOnly &&
                           (_document[i].State & DocumentState.OldVersion) == DocumentState.OldVersion)
                        {
                            // Asked separately for each matching document, so in a batch the user
                            // may be prompted several times.
                            DialogResult checkResult = MessageBox.Show("An older version of the document already exists in the local cache.\n" +
                                        " Do you want to overwrite the local copy?\n" + "\n\t" + _document[i].DisplayName,
                                        "Document Check Out", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Declining leaves the whole handler: later documents are not
                            // attempted, no failure list is shown and the dialog stays open.
                            if (checkResult != DialogResult.Yes)
                                return;
                        }

                        // Set for each document so the user sees a wait cursor while the service
                        // call runs.
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // The out argument replaces the metadata loaded for display with this
                        // document's checkout result.
                        UserSessionManager.CurrentInstance.DocService.CheckOutDocument(_document[i].OfficeId, _document[i].DocumentGuid, dtExpRetDate.DateTime, txtComments.Text.Trim(), txtEmailIds.Text.Trim(), chkAttachDocumentInMail.Checked, false, out _metaDataEntity);
                        // Divides by 1024 and rounds up, so 1500 becomes 2 and 0 stays 0.
                        _metaDataEntity.Size = (int)System.Math.Ceiling((_metaDataEntity.Size / 1024.0));
                        // Runs after the size has been converted to kilobytes, so it receives the
                        // rounded value.
                        GeneralFunctions.CreateDocumentEntity(_metaDataEntity, _document[i]);

                        // This is to indicate that the document is still not downloaded in to the local path location.
                        _document[i].DocumentMode = DocumentMode.ReadOnly;
                    }
                    catch (ApplicationException apex)
                    {
                        // Only ApplicationException messages reach the user; other errors list
                        // just the document name.
                        strMessage = strMessage + "\n\t- " + _document[i].DisplayName;
                        // The exception text follows the name line, so each failure reads as the
                        // name followed by its reason.
                        strMessage = strMessage + "\n " + apex.Message + "\n";
                        LogFunctions.WriteLog(apex, (false));
                    }
                    catch (Exception ex)
                    {
                        strMessage = strMessage + "\n\t- " + _document[i].DisplayName;
                        LogFunctions.WriteLog(ex, (false));
                    }
                    finally
                    {
                        // Restores the cursor for each document, also after a failure.
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
                // Shown only if at least one document failed; declining the overwrite prompt
                // returns before this point.
                if (strMessage != string.Empty)
                {
                    MessageBox.Show("The following documents cannot be Checked Out:\n" + strMessage, "Check Out Document", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Closes even when some documents failed, after the summary is shown.
                Close();
            }
            catch (Exception ex)
            {
                // Logs failures from the summary or from Close, since errors for individual
                // documents are already handled inside the loop.
                LogFunctions.WriteLog(ex);
                // Reached only if the summary or Close throws; None keeps a modal dialog open.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Handles the click of the cancel button.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
    }
}
