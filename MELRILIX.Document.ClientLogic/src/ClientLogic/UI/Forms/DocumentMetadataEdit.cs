/*
 * Lets the user correct one row's metadata on a detached copy and reports which fields changed.
 * InitData clones the row into a one-row table, fills the text boxes, then loads classes and years
 * from the session's document service and selects the entries that match the row. Selecting a
 * class refills the subclass list through cboClass_SelectedIndexChanged, so subclasses can be
 * matched only after the class. Save validates the name, writes each changed value into the copy,
 * ORs one DocumentState flag per changed field into its State column and publishes the copy
 * through UpdatedRow before closing with OK.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic.UI.Forms
{
    /// <summary>
    /// Edits the metadata of a document that failed to synchronize: its name, class, subclass,
    /// year, keywords and description. The row given to InitData is left untouched; the edited
    /// copy is handed back through UpdatedRow.
    /// </summary>
    internal sealed class DocumentMetadataEdit : UIDialogBase
    {
        #region Declarations
        /// <summary>
        /// Set only by a successful Save and reset by InitData, so a cancelled dialog reports null.
        /// </summary>
        private DataRow _updatedRow;
        /// <summary>
        /// The working copy the fields are written into; it belongs to the cloned table, not to the
        /// caller's table.
        /// </summary>
        private DataRow _editedRow;
        private System.Windows.Forms.Label lblDocName;
        private System.Windows.Forms.TextBox txtDocName;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.ComboBox cboClass;
        private System.Windows.Forms.Label lblSubclass;
        private System.Windows.Forms.ComboBox cboSubclass;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ComboBox cboYear;
        private System.Windows.Forms.Label lblKeywords;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.ComponentModel.Container components = null;
        #endregion

        public DocumentMetadataEdit()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The edited copy of the row; null until the dialog was confirmed.
        /// </summary>
        public DataRow UpdatedRow
        {
            get { return _updatedRow; }
        }

        #region Designer generated code
        /// <summary>
        /// OK is set to DialogResult None so Save can reject a bad name and keep the dialog open.
        /// Rows are 28 pixels apart from 82; the description row is 80 high and ends at 302, above
        /// the bottom band at 316.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDocName = new System.Windows.Forms.Label();
            this.txtDocName = new System.Windows.Forms.TextBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.cboClass = new System.Windows.Forms.ComboBox();
            this.lblSubclass = new System.Windows.Forms.Label();
            this.cboSubclass = new System.Windows.Forms.ComboBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.cboYear = new System.Windows.Forms.ComboBox();
            this.lblKeywords = new System.Windows.Forms.Label();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Text = "Edit Document Properties";
            // 
            // cmdOk
            // 
            this.cmdOk.Text = "&Save";
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(-14, 316);
            // 
            // labels and fields, one row each
            // 
            SetRow(this.lblDocName, "lblDocName", "Document &Name", this.txtDocName, "txtDocName", 82, 0);
            SetRow(this.lblClass, "lblClass", "&Class", this.cboClass, "cboClass", 110, 2);
            SetRow(this.lblSubclass, "lblSubclass", "S&ubclass", this.cboSubclass, "cboSubclass", 138, 4);
            SetRow(this.lblYear, "lblYear", "&Year", this.cboYear, "cboYear", 166, 6);
            SetRow(this.lblKeywords, "lblKeywords", "&Keywords", this.txtKeywords, "txtKeywords", 194, 8);
            SetRow(this.lblDescription, "lblDescription", "&Description", this.txtDescription, "txtDescription", 222, 10);
            this.txtDocName.MaxLength = 200;
            this.txtKeywords.MaxLength = 200;
            this.txtDescription.MaxLength = 200;
            this.txtDescription.Multiline = true;
            this.txtDescription.Height = 80;
            this.cboClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClass.SelectedIndexChanged += new System.EventHandler(this.cboClass_SelectedIndexChanged);
            // 
            // DocumentMetadataEdit
            // 
            this.ClientSize = new System.Drawing.Size(465, 352);
            this.Name = "DocumentMetadataEdit";
            this.Text = "Edit Document Properties";
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each label takes tabIndex and its field tabIndex + 1, so pressing Tab goes label, field,
        /// next label, and so on.
        /// </summary>
        private void SetRow(Label label, string labelName, string text, Control field, string fieldName, int top, int tabIndex)
        {
            label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            label.Location = new System.Drawing.Point(5, top + 2);
            label.Name = labelName;
            label.Size = new System.Drawing.Size(117, 16);
            label.TabIndex = tabIndex;
            label.Text = text;
            field.Location = new System.Drawing.Point(136, top);
            field.Name = fieldName;
            field.Size = new System.Drawing.Size(312, 21);
            field.TabIndex = tabIndex + 1;
            this.Controls.Add(label);
            this.Controls.Add(field);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fills the fields from a row of the synchronize grid (dsDocumentData.MetadataEntity).
        /// </summary>
        public void InitData(DataRow row)
        {
            // A detached copy is edited, so cancelling leaves the grid row as it was.
            DataTable copy = row.Table.Clone();
            // Clone copies only the schema, and ImportRow adds the values as the table's single
            // row, which becomes Rows[0].
            copy.ImportRow(row);
            // Clears any result of an earlier use, so UpdatedRow stays null unless this edit is
            // saved.
            _updatedRow = null;
            DataRow edited = copy.Rows[0];
            _editedRow = edited;

            // A DBNull cell turns into an empty string here, so missing values show as blank
            // fields.
            txtDocName.Text = edited["DisplayName"].ToString();
            txtKeywords.Text = edited["Keywords"].ToString();
            txtDescription.Text = edited["Description"].ToString();
            try
            {
                // Binding the DataSource selects a class, which fires
                // cboClass_SelectedIndexChanged and fills the subclass list that the next loop
                // searches.
                ClassEntityList classes = UserSessionManager.CurrentInstance.DocService.GetClass(edited["OrganizationCode"].ToString());
                cboClass.DisplayMember = "ClassName";
                cboClass.DataSource = classes;
                foreach (ClassEntity classEntity in classes)
                {
                    // Codes are compared as strings, so the check does not depend on the column's
                    // exact type; the last match wins, and with no match the selection that
                    // binding made stays.
                    if (classEntity.ClassCode.ToString() == edited["ClassCode"].ToString())
                    {
                        cboClass.SelectedItem = classEntity;
                    }
                }
                // Runs over the subclasses of whichever class is selected after the loop above, so
                // it can find the row's subclass only if the class matched.
                foreach (SubclassEntity subclass in cboSubclass.Items)
                {
                    if (subclass.SubclassCode.ToString() == edited["SubclassCode"].ToString())
                    {
                        cboSubclass.SelectedItem = subclass;
                    }
                }
                // Years are loaded for the row's AccountId; the cast needs the cell to hold an
                // int.
                YearEntityList years = UserSessionManager.CurrentInstance.DocService.GetYears((int)edited["AccountId"], true);
                cboYear.DisplayMember = "Year";
                cboYear.DataSource = years;
                foreach (YearEntity year in years)
                {
                    // YearEntity.Year is text and compared with the cell's text, so a numeric year
                    // cell still matches.
                    if (year.Year == edited["Year"].ToString())
                    {
                        cboYear.SelectedItem = year;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed lookup is logged without rethrowing; fields set before the failure keep
                // their values and the dialog still opens.
                LogFunctions.WriteLog(ex, false);
            }
        }

        private void cboClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClassEntity classEntity = cboClass.SelectedItem as ClassEntity;
            // Dropping the old list first means a class without subclasses leaves the box empty,
            // and Save then keeps the row's stored subclass.
            cboSubclass.DataSource = null;
            if (classEntity != null && classEntity.Subclasses != null)
            {
                cboSubclass.DisplayMember = "SubclassName";
                cboSubclass.DataSource = classEntity.Subclasses;
            }
        }

        /// <summary>
        /// Writes the fields into the copy and marks in State what changed.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            DataRow edited = _editedRow;
            string name = txtDocName.Text.Trim();
            // The name must be non-empty after trimming and contain no character invalid in a file
            // name; a null _editedRow means InitData was never called.
            if (edited == null || name == string.Empty || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("Enter a document name without any of these characters: \\ / : * ? \" < > |", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Existing flags are kept and new ones ORed in, so a row already Renamed that now
            // changes only its year ends up Renamed | YearChanged.
            DocumentState state = (DocumentState)(int)edited["State"];
            // Compared with the copy's current value, so an unchanged field adds no flag; a value
            // edited and then restored to the original also adds none.
            if (name != edited["DisplayName"].ToString())
            {
                edited["DisplayName"] = name;
                state |= DocumentState.Renamed;
            }
            ClassEntity classEntity = cboClass.SelectedItem as ClassEntity;
            // A null class (nothing selected) leaves the stored class as it was; name and code are
            // written together so the grid shows the new name.
            if (classEntity != null && classEntity.ClassCode != (int)edited["ClassCode"])
            {
                edited["ClassCode"] = classEntity.ClassCode;
                edited["ClassName"] = classEntity.ClassName;
                state |= DocumentState.ClassChanged;
            }
            SubclassEntity subclass = cboSubclass.SelectedItem as SubclassEntity;
            // Same rule as the class: no selection means no change, and the subclass flag is set
            // independently of the class flag.
            if (subclass != null && subclass.SubclassCode != (int)edited["SubclassCode"])
            {
                edited["SubclassCode"] = subclass.SubclassCode;
                edited["SubclassName"] = subclass.SubclassName;
                state |= DocumentState.SubclassChanged;
            }
            YearEntity year = cboYear.SelectedItem as YearEntity;
            if (year != null && year.Year != edited["Year"].ToString())
            {
                edited["Year"] = year.Year;
                state |= DocumentState.YearChanged;
            }
            // Keywords and description are saved trimmed, and only a trimmed value that differs
            // counts as a change.
            if (txtKeywords.Text.Trim() != edited["Keywords"].ToString())
            {
                edited["Keywords"] = txtKeywords.Text.Trim();
                state |= DocumentState.KeywordsChanged;
            }
            if (txtDescription.Text.Trim() != edited["Description"].ToString())
            {
                edited["Description"] = txtDescription.Text.Trim();
                state |= DocumentState.DescriptionChanged;
            }
            // Written back as an int, the type the read above unboxed from this column.
            edited["State"] = (int)state;
            // The copy is published only now, after every change and the new State are in it.
            _updatedRow = edited;
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
