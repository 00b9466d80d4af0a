/*
 * A read-only dialog shows a two-column property list built from the metadata given to the
 * constructor and, when the document service reports online, a five-column history list fetched
 * from the server. The constructor only stores the metadata; both lists are filled in the Load
 * handler, so nothing is read from the entity until the form is shown. AddProperty turns a null
 * value into an empty cell, and FormatDate turns DateTime.MinValue into an empty cell, so fields
 * that were never set show as blank rows rather than being left out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic
{
    /// <summary>
    /// Shows the metadata of a document and, when online, its history. Nothing can be changed
    /// here.
    /// </summary>
    internal sealed class DocumentProperties : UIDialogBase
    {
        #region Variable Declaration
        /// <summary>
        /// Set once by the constructor and read only in the Load handler; if it is null, the Load
        /// handler throws at its first line, which sits outside the try block.
        /// </summary>
        private MetadataEntity _metaDataEntity;
        private System.Windows.Forms.TabControl tabProperties;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpHistory;
        private System.Windows.Forms.ListView lvProperties;
        private System.Windows.Forms.ListView lvHistory;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor & Dispose
        /// <summary>
        /// Constructor of DocumentProperties.
        /// </summary>
        /// <param name="metadata">Metadata of the document to show.</param>
        public DocumentProperties(MetadataEntity metadata)
        {
            InitializeComponent();
            _metaDataEntity = metadata;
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
            this.tabProperties = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tpHistory = new System.Windows.Forms.TabPage();
            this.lvProperties = new System.Windows.Forms.ListView();
            this.lvHistory = new System.Windows.Forms.ListView();
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.tabProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Text = "Document Properties";
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(365, 7);
            this.cmdOk.Text = "&Close";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Visible = false;
            // 
            // tabProperties
            // 
            this.tabProperties.Controls.Add(this.tpGeneral);
            this.tabProperties.Controls.Add(this.tpHistory);
            this.tabProperties.Location = new System.Drawing.Point(5, 78);
            this.tabProperties.Name = "tabProperties";
            this.tabProperties.SelectedIndex = 0;
            this.tabProperties.Size = new System.Drawing.Size(454, 282);
            this.tabProperties.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lvProperties);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Text = "General";
            // 
            // tpHistory
            // 
            this.tpHistory.Controls.Add(this.lvHistory);
            this.tpHistory.Name = "tpHistory";
            this.tpHistory.Text = "History";
            // 
            // lvProperties
            // 
            this.lvProperties.Columns.Add("Property", 140);
            this.lvProperties.Columns.Add("Value", 280);
            this.lvProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProperties.FullRowSelect = true;
            this.lvProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvProperties.Name = "lvProperties";
            this.lvProperties.TabIndex = 0;
            this.lvProperties.View = System.Windows.Forms.View.Details;
            // 
            // lvHistory
            // 
            this.lvHistory.Columns.Add("Date", 110);
            this.lvHistory.Columns.Add("Action", 80);
            this.lvHistory.Columns.Add("Version", 50);
            this.lvHistory.Columns.Add("User", 70);
            this.lvHistory.Columns.Add("Comments", 120);
            this.lvHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHistory.FullRowSelect = true;
            this.lvHistory.Name = "lvHistory";
            this.lvHistory.TabIndex = 0;
            this.lvHistory.View = System.Windows.Forms.View.Details;
            // 
            // DocumentProperties
            // 
            this.ClientSize = new System.Drawing.Size(464, 403);
            this.Controls.Add(this.tabProperties);
            this.Name = "DocumentProperties";
            this.Text = "Document Properties";
            this.Load += new System.EventHandler(this.DocumentProperties_Load);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.tabProperties.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Methods & Functions
        private void DocumentProperties_Load(object sender, EventArgs e)
        {
            MetadataEntity md = _metaDataEntity;
            lblSubTitle.Text = md.DisplayName;
            AddProperty("Document Name", md.DisplayName);
            // String concatenation treats null as empty, so a missing id and name still give the
            // row " - " instead of throwing.
            AddProperty("Client", md.ClientId + " - " + md.ClientName);
            AddProperty("Office", md.OfficeName);
            AddProperty("Company", md.OrganizationName);
            AddProperty("Directory", md.DocumentPath);
            AddProperty("Class", md.ClassName);
            AddProperty("Subclass", md.SubclassName);
            AddProperty("Year", md.Year);
            // A project appears as "id - name" only when it has an id; a null or empty id gives an
            // empty cell rather than a bare " - name".
            AddProperty("Project", md.ProjectId == null || md.ProjectId == string.Empty ? string.Empty : md.ProjectId + " - " + md.ProjectName);
            AddProperty("Keywords", md.Keywords);
            AddProperty("Description", md.Description);
            AddProperty("Status", md.Status.ToString());
            AddProperty("Version", md.Version.ToString());
            // Sizes are kept in bytes; shown in kilobytes rounded up like the document grid.
            AddProperty("Size", Math.Ceiling(md.Size / 1024.0) + " KB");
            AddProperty("Created By", md.CreatedUser);
            AddProperty("Created On", FormatDate(md.CreatedDate));
            AddProperty("Modified By", md.ModifiedUser);
            AddProperty("Modified On", FormatDate(md.LastModified));
            AddProperty("Checked Out By", md.CheckedoutUser);
            AddProperty("Checked Out On", FormatDate(md.CheckedoutDate));
            // DateTime.MinValue means no expiry and reads "Permanent"; any other date uses the
            // short date pattern "d", which shows no time.
            AddProperty(GeneralFunctions.GetConversionValue("Expiration Date"), md.ExpirationDate == DateTime.MinValue ? "Permanent" : md.ExpirationDate.ToString("d"));
            AddProperty("Published", md.IsPublished ? "Yes" : "No");

            // History comes from the server, so it is shown only online; a failure is logged and
            // leaves the list empty.
            try
            {
                // When offline the service is not called at all, so the History tab stays empty
                // and nothing is logged.
                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                {
                    DocumentHistoryEntityList history = UserSessionManager.CurrentInstance.DocService.GetHistory(md.OfficeId, md.DocumentGuid);
                    foreach (DocumentHistoryEntity entry in history)
                    {
                        // Each audit entry becomes one row whose subitems follow the column order
                        // Date, Action, Version, User, Comments from InitializeComponent; changing
                        // either order means changing the other.
                        ListViewItem item = new ListViewItem(FormatDate(entry.AuditDate));
                        item.SubItems.Add(entry.AuditType.ToString());
                        item.SubItems.Add(entry.DocumentVersion.ToString());
                        item.SubItems.Add(entry.DocumentUserId);
                        item.SubItems.Add(entry.AuditComments);
                        lvHistory.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
        }

        private void AddProperty(string name, string value)
        {
            ListViewItem item = new ListViewItem(name);
            // A Value subitem is added for every row, with null stored as empty text.
            item.SubItems.Add(value == null ? string.Empty : value);
            lvProperties.Items.Add(item);
        }

        private static string FormatDate(DateTime date)
        {
            // DateTime.MinValue stands for an unset date and gives an empty cell; other dates use
            // "g", the culture's short date followed by its short time.
            return date == DateTime.MinValue ? string.Empty : date.ToString("g");
        }
        #endregion
    }
}
