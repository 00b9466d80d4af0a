/*
 * Runs reference-data synchronization and then document synchronization through the session's
 * document service, and shows progress as lines in a list and counts in two labels. Load starts
 * DoSynchronization on a pool thread, and DoSynchronization hands itself back to the UI thread.
 * While the service works, it reports through SyncXMLCallbackHandler and SyncDocCallbackHandler.
 * The document handler and the finally block share the total and success counters. The dialog
 * closes by itself when no document errors return; otherwise the user closes it with OK or the
 * errors button, which set ShowDetails for the caller.
 */
namespace MELRILIX.Document.ClientLogic.UI.Forms
{
    #region Using Directives
    using MELRILIX.Document.ClientLogic.Classes;
    using MELRILIX.Document.Services.Entity;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    /// <summary>
    /// Shows the progress of reference-data and document synchronization, and tells its caller
    /// through ShowDetails whether the failed documents should be shown.
    /// </summary>
    internal sealed class SynchronizationDialog : UIDialogBase
    {
        #region Private Variables.

        /// <summary>
        /// Has no parameters, so BeginInvoke in Load and Invoke in DoSynchronization can both wrap
        /// DoSynchronization with it.
        /// </summary>
        private delegate void SyncDialogDelegate();

        private ListView lstSyncStatus;
        private IContainer components = null;
        /// <summary>
        /// Only the DocumentData report sets this, so it stays 0 until that report arrives.
        /// </summary>
        private int _syncTotalDocuments;
        private Label lblSyncStatus;
        private ColumnHeader chStatus;
        /// <summary>
        /// Only success reports add to this, and the shown code never resets it.
        /// </summary>
        private int _syncProcessedDocuments;
        /// <summary>
        /// Either null or a list with at least one item, and it is passed unchanged to
        /// SyncDocument.
        /// </summary>
        private MetadataEntityList _documentList;
        /// <summary>
        /// Starts false, and only the two button handlers change it.
        /// </summary>
        private bool _showDetails;
        internal Button btnErrors;
        private Label lblSyncFailedStatus;
        /// <summary>
        /// Holds SyncDocument's return value; when it is null or empty, the dialog closes by
        /// itself.
        /// </summary>
        private SyncDocumentEntityList _documentErrorList;

        #endregion

        #region Public Properties.
        public bool ShowDetails
        {
            get { return _showDetails; }
            set { _showDetails = value; }
        }

        public SyncDocumentEntityList DocumentErrorList
        {
            get { return this._documentErrorList; }
            set { this._documentErrorList = value; }
        }
        #endregion

        #region Constructors.

        /// <summary>
        /// Leaves _documentList null, so SyncDocument receives null.
        /// </summary>
        public SynchronizationDialog()
        {
            InitializeComponent();
        }

        public SynchronizationDialog(MetadataEntityList documentList)
            : this()
        {
            // An empty list is stored as null, so SyncDocument receives null in both the null and
            // the empty case.
            if (documentList != null && documentList.Count > 0)
                _documentList = documentList;
            else
                _documentList = null;
        }
        #endregion

        #region Form Events

        private void SynchronizationDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // Load runs before the form is first shown, so the translated title and subtitle
                // are already in place when it appears.
                this.Text = GeneralFunctions.GetConversionValue("Synchronization");
                this.lblSubTitle.Text = GeneralFunctions.GetConversionValue("Synchronization");
                // Running asynchronously lets Load return and the form appear before
                // synchronization begins.
                SyncDialogDelegate deletageToAsyncMethod = new SyncDialogDelegate(DoSynchronization);
                AsyncCallback serverSyncComplteCallback = new AsyncCallback(finalizeServerSync);
                deletageToAsyncMethod.BeginInvoke(serverSyncComplteCallback, this);
            }
            catch (System.Exception ex)
            {
                // Failures are only logged, and the dialog stays open.
                LogFunctions.WriteLog(ex);
            }
        }

        /// <summary>
        /// Runs on the pool thread after DoSynchronization's blocking Invoke has returned, and does
        /// nothing.
        /// </summary>
        private void finalizeServerSync(IAsyncResult ar)
        {
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SynchronizationDialog));
            this.lstSyncStatus = new System.Windows.Forms.ListView();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.lblSyncStatus = new System.Windows.Forms.Label();
            this.btnErrors = new System.Windows.Forms.Button();
            this.lblSyncFailedStatus = new System.Windows.Forms.Label();
            this.pnlTopContainer.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = ((System.Drawing.Point)(resources.GetObject("cmdCancel.Location")));
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TabIndex = ((int)(resources.GetObject("cmdCancel.TabIndex")));
            this.cmdCancel.Visible = ((bool)(resources.GetObject("cmdCancel.Visible")));
            // 
            // lblLoggedUser
            // 
            this.lblLoggedUser.Name = "lblLoggedUser";
            this.lblLoggedUser.Visible = ((bool)(resources.GetObject("lblLoggedUser.Visible")));
            // 
            // pnlTopContainer
            // 
            this.pnlTopContainer.Name = "pnlTopContainer";
            this.pnlTopContainer.Size = ((System.Drawing.Size)(resources.GetObject("pnlTopContainer.Size")));
            // 
            // pbUser
            // 
            this.pbUser.Name = "pbUser";
            this.pbUser.Visible = ((bool)(resources.GetObject("pbUser.Visible")));
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Text = resources.GetString("lblSubTitle.Text");
            // 
            // pnlTopBorder
            // 
            this.pnlTopBorder.Name = "pnlTopBorder";
            this.pnlTopBorder.Size = ((System.Drawing.Size)(resources.GetObject("pnlTopBorder.Size")));
            // 
            // cmdOk
            // 
            this.cmdOk.Enabled = ((bool)(resources.GetObject("cmdOk.Enabled")));
            this.cmdOk.Location = ((System.Drawing.Point)(resources.GetObject("cmdOk.Location")));
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnErrors);
            this.pnlBottom.Location = ((System.Drawing.Point)(resources.GetObject("pnlBottom.Location")));
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = ((System.Drawing.Size)(resources.GetObject("pnlBottom.Size")));
            this.pnlBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnErrors, 0);
            // 
            // pbImage
            // 
            this.pbImage.Name = "pbImage";
            // 
            // lstSyncStatus
            // 
            this.lstSyncStatus.AccessibleDescription = resources.GetString("lstSyncStatus.AccessibleDescription");
            this.lstSyncStatus.AccessibleName = resources.GetString("lstSyncStatus.AccessibleName");
            this.lstSyncStatus.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstSyncStatus.Alignment")));
            this.lstSyncStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstSyncStatus.Anchor")));
            this.lstSyncStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstSyncStatus.BackgroundImage")));
            this.lstSyncStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                             this.chStatus});
            this.lstSyncStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstSyncStatus.Dock")));
            this.lstSyncStatus.Enabled = ((bool)(resources.GetObject("lstSyncStatus.Enabled")));
            this.lstSyncStatus.Font = ((System.Drawing.Font)(resources.GetObject("lstSyncStatus.Font")));
            this.lstSyncStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstSyncStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstSyncStatus.ImeMode")));
            this.lstSyncStatus.LabelWrap = ((bool)(resources.GetObject("lstSyncStatus.LabelWrap")));
            this.lstSyncStatus.Location = ((System.Drawing.Point)(resources.GetObject("lstSyncStatus.Location")));
            this.lstSyncStatus.MultiSelect = false;
            this.lstSyncStatus.Name = "lstSyncStatus";
            this.lstSyncStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstSyncStatus.RightToLeft")));
            this.lstSyncStatus.Size = ((System.Drawing.Size)(resources.GetObject("lstSyncStatus.Size")));
            this.lstSyncStatus.TabIndex = ((int)(resources.GetObject("lstSyncStatus.TabIndex")));
            this.lstSyncStatus.Text = resources.GetString("lstSyncStatus.Text");
            this.lstSyncStatus.View = System.Windows.Forms.View.Details;
            this.lstSyncStatus.Visible = ((bool)(resources.GetObject("lstSyncStatus.Visible")));
            // 
            // chStatus
            // 
            this.chStatus.Text = resources.GetString("chStatus.Text");
            this.chStatus.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chStatus.TextAlign")));
            this.chStatus.Width = ((int)(resources.GetObject("chStatus.Width")));
            // 
            // lblSyncStatus
            // 
            this.lblSyncStatus.AccessibleDescription = resources.GetString("lblSyncStatus.AccessibleDescription");
            this.lblSyncStatus.AccessibleName = resources.GetString("lblSyncStatus.AccessibleName");
            this.lblSyncStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSyncStatus.Anchor")));
            this.lblSyncStatus.AutoSize = ((bool)(resources.GetObject("lblSyncStatus.AutoSize")));
            this.lblSyncStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSyncStatus.Dock")));
            this.lblSyncStatus.Enabled = ((bool)(resources.GetObject("lblSyncStatus.Enabled")));
            this.lblSyncStatus.Font = ((System.Drawing.Font)(resources.GetObject("lblSyncStatus.Font")));
            this.lblSyncStatus.Image = ((System.Drawing.Image)(resources.GetObject("lblSyncStatus.Image")));
            this.lblSyncStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSyncStatus.ImageAlign")));
            this.lblSyncStatus.ImageIndex = ((int)(resources.GetObject("lblSyncStatus.ImageIndex")));
            this.lblSyncStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSyncStatus.ImeMode")));
            this.lblSyncStatus.Location = ((System.Drawing.Point)(resources.GetObject("lblSyncStatus.Location")));
            this.lblSyncStatus.Name = "lblSyncStatus";
            this.lblSyncStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSyncStatus.RightToLeft")));
            this.lblSyncStatus.Size = ((System.Drawing.Size)(resources.GetObject("lblSyncStatus.Size")));
            this.lblSyncStatus.TabIndex = ((int)(resources.GetObject("lblSyncStatus.TabIndex")));
            this.lblSyncStatus.Text = resources.GetString("lblSyncStatus.Text");
            this.lblSyncStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSyncStatus.TextAlign")));
            this.lblSyncStatus.Visible = ((bool)(resources.GetObject("lblSyncStatus.Visible")));
            // 
            // btnErrors
            // 
            this.btnErrors.AccessibleDescription = resources.GetString("btnErrors.AccessibleDescription");
            this.btnErrors.AccessibleName = resources.GetString("btnErrors.AccessibleName");
            this.btnErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnErrors.Anchor")));
            this.btnErrors.BackColor = System.Drawing.Color.White;
            this.btnErrors.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnErrors.BackgroundImage")));
            this.btnErrors.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnErrors.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnErrors.Dock")));
            this.btnErrors.Enabled = ((bool)(resources.GetObject("btnErrors.Enabled")));
            this.btnErrors.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnErrors.FlatStyle")));
            this.btnErrors.Font = ((System.Drawing.Font)(resources.GetObject("btnErrors.Font")));
            this.btnErrors.Image = ((System.Drawing.Image)(resources.GetObject("btnErrors.Image")));
            this.btnErrors.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnErrors.ImageAlign")));
            this.btnErrors.ImageIndex = ((int)(resources.GetObject("btnErrors.ImageIndex")));
            this.btnErrors.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnErrors.ImeMode")));
            this.btnErrors.Location = ((System.Drawing.Point)(resources.GetObject("btnErrors.Location")));
            this.btnErrors.Name = "btnErrors";
            this.btnErrors.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnErrors.RightToLeft")));
            this.btnErrors.Size = ((System.Drawing.Size)(resources.GetObject("btnErrors.Size")));
            this.btnErrors.TabIndex = ((int)(resources.GetObject("btnErrors.TabIndex")));
            this.btnErrors.Text = resources.GetString("btnErrors.Text");
            this.btnErrors.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnErrors.TextAlign")));
            this.btnErrors.Visible = ((bool)(resources.GetObject("btnErrors.Visible")));
            this.btnErrors.Click += new System.EventHandler(this.btnErrors_Click);
            // 
            // lblSyncFailedStatus
            // 
            this.lblSyncFailedStatus.AccessibleDescription = resources.GetString("lblSyncFailedStatus.AccessibleDescription");
            this.lblSyncFailedStatus.AccessibleName = resources.GetString("lblSyncFailedStatus.AccessibleName");
            this.lblSyncFailedStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSyncFailedStatus.Anchor")));
            this.lblSyncFailedStatus.AutoSize = ((bool)(resources.GetObject("lblSyncFailedStatus.AutoSize")));
            this.lblSyncFailedStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSyncFailedStatus.Dock")));
            this.lblSyncFailedStatus.Enabled = ((bool)(resources.GetObject("lblSyncFailedStatus.Enabled")));
            this.lblSyncFailedStatus.Font = ((System.Drawing.Font)(resources.GetObject("lblSyncFailedStatus.Font")));
            this.lblSyncFailedStatus.Image = ((System.Drawing.Image)(resources.GetObject("lblSyncFailedStatus.Image")));
            this.lblSyncFailedStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSyncFailedStatus.ImageAlign")));
            this.lblSyncFailedStatus.ImageIndex = ((int)(resources.GetObject("lblSyncFailedStatus.ImageIndex")));
            this.lblSyncFailedStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSyncFailedStatus.ImeMode")));
            this.lblSyncFailedStatus.Location = ((System.Drawing.Point)(resources.GetObject("lblSyncFailedStatus.Location")));
            this.lblSyncFailedStatus.Name = "lblSyncFailedStatus";
            this.lblSyncFailedStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSyncFailedStatus.RightToLeft")));
            this.lblSyncFailedStatus.Size = ((System.Drawing.Size)(resources.GetObject("lblSyncFailedStatus.Size")));
            this.lblSyncFailedStatus.TabIndex = ((int)(resources.GetObject("lblSyncFailedStatus.TabIndex")));
            this.lblSyncFailedStatus.Text = resources.GetString("lblSyncFailedStatus.Text");
            this.lblSyncFailedStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSyncFailedStatus.TextAlign")));
            this.lblSyncFailedStatus.Visible = ((bool)(resources.GetObject("lblSyncFailedStatus.Visible")));
            // 
            // SynchronizationDialog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.lblSyncFailedStatus);
            this.Controls.Add(this.lblSyncStatus);
            this.Controls.Add(this.lstSyncStatus);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SynchronizationDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.SynchronizationDialog_Load);
            this.Controls.SetChildIndex(this.lstSyncStatus, 0);
            this.Controls.SetChildIndex(this.lblSyncStatus, 0);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.lblSyncFailedStatus, 0);
            this.pnlTopContainer.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Load starts this on a thread-pool thread through BeginInvoke. That thread fails the
        /// InvokeRequired check and hands the call back with a blocking Invoke, so the whole
        /// synchronization runs on the UI thread. The callback handlers below write to controls
        /// directly, so they must also be raised on the UI thread.
        /// </summary>
        public void DoSynchronization()
        {
            if (this.InvokeRequired)
            {
                SyncDialogDelegate deletageToAsyncMethod = new SyncDialogDelegate(DoSynchronization);
                this.Invoke(deletageToAsyncMethod);
                // Without this return, the pool thread would run the whole body a second time, off
                // the UI thread, after the Invoke finished.
                return;
            }
            try
            {
                // The finally block puts back the default cursor.
                Cursor.Current = Cursors.WaitCursor;
                lblSyncFailedStatus.Visible = false;
                lstSyncStatus.Items.Add("Data " + GeneralFunctions.GetConversionValue("Synchronization"));
                SyncXmlCallbackDelegate syncXmlCallback = new SyncXmlCallbackDelegate(SyncXMLCallbackHandler);
                // Reference data is synchronized first, so its lines appear in the list before any
                // document lines.
                UserSessionManager.CurrentInstance.DocService.SyncXmlData(syncXmlCallback);
                SyncDocumentCallbackDelegate syncDocumentCallback = new SyncDocumentCallbackDelegate(SyncDocCallbackHandler);
                // The returned list replaces any list the caller set through DocumentErrorList
                // before Load.
                DocumentErrorList = UserSessionManager.CurrentInstance.DocService.SyncDocument(this._documentList, syncDocumentCallback);
                this.lstSyncStatus.Items.Add("Finished " + GeneralFunctions.GetConversionValue("Synchronizing") + " Documents.");
                this.lblSyncFailedStatus.Visible = true;
                // The dialog closes by itself only when no document errors came back. Otherwise it
                // stays open until the user presses OK or the errors button.
                if (DocumentErrorList == null ||
                   DocumentErrorList.Count == 0)
                {
                    // Setting OK first lets a caller of ShowDialog tell that the dialog closed
                    // because every document succeeded.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                // When SyncDocument throws, DocumentErrorList keeps its earlier value and the
                // dialog stays open, while the finally block still runs.
                LogFunctions.WriteLog(ex);
            }
            finally
            {
                // This also runs after an exception, so the failed-count label and the OK button
                // are always available once synchronization stops.
                this.lblSyncFailedStatus.Visible = true;
                Cursor.Current = Cursors.Default;
                // Its design-time Enabled value comes from resources, so this makes OK available
                // once synchronization stops, whatever that value is.
                cmdOk.Enabled = true;
                // The errors button is enabled whenever the success count falls short of the
                // announced total, even if the error list itself is empty.
                if (this._syncTotalDocuments != this._syncProcessedDocuments)
                    this.btnErrors.Enabled = true;

            }
        }
        #endregion

        #region Public Method(s)
        /// <summary>
        /// SyncDocument runs on the UI thread, so these reports arrive there and may update
        /// controls directly. A module value outside the four cases adds no list line, but the
        /// labels below are still refreshed.
        /// </summary>
        public void SyncDocCallbackHandler(SyncDocumentModule module, string documentName, string message, bool success)
        {
            switch (module)
            {
                case SyncDocumentModule.DocumentData:
                    this.lstSyncStatus.Items.Add("Document " + GeneralFunctions.GetConversionValue("Synchronization"));
                    // The DocumentData report carries the document total in its message. int.Parse
                    // throws on a message that is not a number.
                    this._syncTotalDocuments = int.Parse(message);
                    break;
                case SyncDocumentModule.DatabaseData:
                    // The service message is shown as it arrives, indented under the Document
                    // heading.
                    this.lstSyncStatus.Items.Add(string.Format("      Document {0} {1}", documentName, message));
                    if (success)
                        this._syncProcessedDocuments++;
                    break;
                case SyncDocumentModule.HDrive:
                    this.lstSyncStatus.Items.Add(string.Format("      Document {0} {1}", documentName, message));
                    if (success)
                        this._syncProcessedDocuments++;
                    break;
                case SyncDocumentModule.ImageRoot:
                    this.lstSyncStatus.Items.Add(string.Format("      Document {0} {1}", documentName, message));
                    if (success)
                        this._syncProcessedDocuments++;
                    break;
            }
            // Each success report from any of the three storage modules adds one. For example, a
            // total of 5 with 3 successes shows "3 of 5" synchronized and "2 of 5" failed.
            this.lblSyncStatus.Text = string.Format("Document(s) {0} of {1} successfully {2}.", this._syncProcessedDocuments, this._syncTotalDocuments, GeneralFunctions.GetConversionValue("synchronized"));
            // Counts are equal before any total arrives (0 of 0), so the failure label starts
            // blank.
            if (this._syncProcessedDocuments == this._syncTotalDocuments)
                this.lblSyncFailedStatus.Text = string.Empty;
            else
                this.lblSyncFailedStatus.Text = string.Format("Document(s) {0} of {1} failed {2}.", this._syncTotalDocuments - this._syncProcessedDocuments, this._syncTotalDocuments, GeneralFunctions.GetConversionValue("Synchronization"));

        }

        /// <summary>
        /// Reports arrive during SyncXmlData on the UI thread. The status flag does not affect the
        /// text, so each listed module reads as synchronized.
        /// </summary>
        public void SyncXMLCallbackHandler(String moduleName, bool status)
        {
            // Module names other than these four add no line to the list.
            switch (moduleName)
            {
                case "Organization":
                    this.lstSyncStatus.Items.Add("      Account Office data " + GeneralFunctions.GetConversionValue("synchronized"));
                    break;
                case "Class":
                    this.lstSyncStatus.Items.Add("      Class Subclass data " + GeneralFunctions.GetConversionValue("synchronized"));
                    break;
                case "Cabinets":
                    this.lstSyncStatus.Items.Add("      Cabinets data " + GeneralFunctions.GetConversionValue("synchronized"));
                    break;
                case "Years":
                    this.lstSyncStatus.Items.Add("      Year data " + GeneralFunctions.GetConversionValue("synchronized"));
                    break;
            }
        }
        #endregion

        #region Control Event

        /// <summary>
        /// This button can be pressed only after DoSynchronization's finally block enables it.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // OK closes the dialog without asking for details.
                ShowDetails = false;
                this.Close();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
        }

        /// <summary>
        /// The finally block enables this button when the success count differs from the total, for
        /// example 4 of 5.
        /// </summary>
        private void btnErrors_Click(object sender, EventArgs e)
        {
            try
            {
                // The caller reads this after the dialog closes to decide whether to list the
                // failed documents. The button's DialogResult is OK.
                ShowDetails = true;
                this.Close();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
        }
        #endregion
    }
}
