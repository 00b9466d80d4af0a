namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    public partial class DocumentMetadataManifest
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OptionsPortalMasterPanel = new System.Windows.Forms.Panel();
            this.PublishPanel = new System.Windows.Forms.Panel();
            this.PortalFolderDropdown = new System.Windows.Forms.ComboBox();
            this.FolderDropdownLabel = new System.Windows.Forms.Label();
            this.PortalCabinetDropdown = new System.Windows.Forms.ComboBox();
            this.CabinetDropdownLabel = new System.Windows.Forms.Label();
            this.PortalModeDropdown = new System.Windows.Forms.ComboBox();
            this.PortalModeDropdownLabel = new System.Windows.Forms.Label();
            this.PublishToPortalRegionLabel = new System.Windows.Forms.Label();
            this.OptionsPanel = new System.Windows.Forms.Panel();
            this.PublishOption = new System.Windows.Forms.CheckBox();
            this.PermanentOption = new System.Windows.Forms.CheckBox();
            this.OptionsRegionLabel = new System.Windows.Forms.Label();
            this.DocumentNameRegionLabel = new System.Windows.Forms.Label();
            this.DocumentName = new System.Windows.Forms.TextBox();
            this.ProjectNameLabel = new System.Windows.Forms.Label();
            this.ProjectIDLabel = new System.Windows.Forms.Label();
            this.RetentionBasisLabel = new System.Windows.Forms.Label();
            this.YearDropdown = new System.Windows.Forms.ComboBox();
            this.YearDropdownLabel = new System.Windows.Forms.Label();
            this.SubclassDropdown = new System.Windows.Forms.ComboBox();
            this.ClassDropdown = new System.Windows.Forms.ComboBox();
            this.SubclassDropdownLabel = new System.Windows.Forms.Label();
            this.ClassDropdownLabel = new System.Windows.Forms.Label();
            this.DocumentNameLabel = new System.Windows.Forms.Label();
            this.DocumentNamePanel = new System.Windows.Forms.Panel();
            this.DocNameValidationLabel = new System.Windows.Forms.Label();
            this.ProjectID = new System.Windows.Forms.TextBox();
            this.SaveToDocumentButton = new System.Windows.Forms.Button();
            this.SaveStatusMessage = new System.Windows.Forms.TextBox();
            this.SavePanel = new System.Windows.Forms.Panel();
            this.ClientInformationPanel = new System.Windows.Forms.Panel();
            this.DirectoryPath = new System.Windows.Forms.TextBox();
            this.clientLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.clientBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.clientListCacheBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.clientListCache = new MELRILIX.Document.ClientLogic.DataSets.clientListCache();
            this.label1 = new System.Windows.Forms.Label();
            this.DirectoryDropdownLabel = new System.Windows.Forms.Label();
            this.CompanyDropdown = new System.Windows.Forms.ComboBox();
            this.companyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.OfficeDropdown = new System.Windows.Forms.ComboBox();
            this.officeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ShowDirectoryListButton = new System.Windows.Forms.Button();
            this.CompanyDropdownLabel = new System.Windows.Forms.Label();
            this.OfficePulldownLabel = new System.Windows.Forms.Label();
            this.ClientInformationRegionLabel = new System.Windows.Forms.Label();
            this.InformationPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.DocumentPropertiesPanel = new System.Windows.Forms.Panel();
            this.RetentionInfo = new System.Windows.Forms.Label();
            this.Keywords = new System.Windows.Forms.TextBox();
            this.KeywordsLabel = new System.Windows.Forms.Label();
            this.ShowProjectsButton = new System.Windows.Forms.Button();
            this.ProjectName = new System.Windows.Forms.TextBox();
            this.DocumentPropertyRegionLabel = new System.Windows.Forms.Label();
            this.MasterMetadataPanel = new System.Windows.Forms.Panel();
            this.OptionsPortalMasterPanel.SuspendLayout();
            this.PublishPanel.SuspendLayout();
            this.OptionsPanel.SuspendLayout();
            this.DocumentNamePanel.SuspendLayout();
            this.SavePanel.SuspendLayout();
            this.ClientInformationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientListCacheBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientListCache)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeBindingSource)).BeginInit();
            this.InformationPanel.SuspendLayout();
            this.DocumentPropertiesPanel.SuspendLayout();
            this.MasterMetadataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionsPortalMasterPanel
            // 
            this.OptionsPortalMasterPanel.Controls.Add(this.PublishPanel);
            this.OptionsPortalMasterPanel.Controls.Add(this.OptionsPanel);
            this.OptionsPortalMasterPanel.Location = new System.Drawing.Point(3, 343);
            this.OptionsPortalMasterPanel.MinimumSize = new System.Drawing.Size(250, 0);
            this.OptionsPortalMasterPanel.Name = "OptionsPortalMasterPanel";
            this.OptionsPortalMasterPanel.Size = new System.Drawing.Size(250, 206);
            this.OptionsPortalMasterPanel.TabIndex = 4;
            // 
            // PublishPanel
            // 
            this.PublishPanel.Controls.Add(this.PortalFolderDropdown);
            this.PublishPanel.Controls.Add(this.FolderDropdownLabel);
            this.PublishPanel.Controls.Add(this.PortalCabinetDropdown);
            this.PublishPanel.Controls.Add(this.CabinetDropdownLabel);
            this.PublishPanel.Controls.Add(this.PortalModeDropdown);
            this.PublishPanel.Controls.Add(this.PortalModeDropdownLabel);
            this.PublishPanel.Controls.Add(this.PublishToPortalRegionLabel);
            this.PublishPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PublishPanel.Location = new System.Drawing.Point(0, 42);
            this.PublishPanel.Name = "PublishPanel";
            this.PublishPanel.Size = new System.Drawing.Size(250, 155);
            this.PublishPanel.TabIndex = 5;
            // 
            // PortalFolderDropdown
            // 
            this.PortalFolderDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortalFolderDropdown.FormattingEnabled = true;
            this.PortalFolderDropdown.Location = new System.Drawing.Point(10, 119);
            this.PortalFolderDropdown.Name = "PortalFolderDropdown";
            this.PortalFolderDropdown.Size = new System.Drawing.Size(229, 21);
            this.PortalFolderDropdown.TabIndex = 17;
            this.PortalFolderDropdown.SelectedIndexChanged += new System.EventHandler(this.PortalFolderDropdown_SelectedIndexChanged);
            // 
            // FolderDropdownLabel
            // 
            this.FolderDropdownLabel.AutoSize = true;
            this.FolderDropdownLabel.Location = new System.Drawing.Point(7, 103);
            this.FolderDropdownLabel.Name = "FolderDropdownLabel";
            this.FolderDropdownLabel.Size = new System.Drawing.Size(40, 13);
            this.FolderDropdownLabel.TabIndex = 34;
            this.FolderDropdownLabel.Text = "Folder*";
            this.FolderDropdownLabel.UseMnemonic = false;
            // 
            // PortalCabinetDropdown
            // 
            this.PortalCabinetDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortalCabinetDropdown.FormattingEnabled = true;
            this.PortalCabinetDropdown.Location = new System.Drawing.Point(10, 79);
            this.PortalCabinetDropdown.Name = "PortalCabinetDropdown";
            this.PortalCabinetDropdown.Size = new System.Drawing.Size(230, 21);
            this.PortalCabinetDropdown.TabIndex = 16;
            this.PortalCabinetDropdown.SelectedIndexChanged += new System.EventHandler(this.PortalCabinetDropdown_SelectedIndexChanged);
            // 
            // CabinetDropdownLabel
            // 
            this.CabinetDropdownLabel.AutoSize = true;
            this.CabinetDropdownLabel.Location = new System.Drawing.Point(7, 63);
            this.CabinetDropdownLabel.Name = "CabinetDropdownLabel";
            this.CabinetDropdownLabel.Size = new System.Drawing.Size(47, 13);
            this.CabinetDropdownLabel.TabIndex = 32;
            this.CabinetDropdownLabel.Text = "Cabinet*";
            this.CabinetDropdownLabel.UseMnemonic = false;
            // 
            // PortalModeDropdown
            // 
            this.PortalModeDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortalModeDropdown.FormattingEnabled = true;
            this.PortalModeDropdown.Items.AddRange(new object[] {
            "Read",
            "Read/Write"});
            this.PortalModeDropdown.Location = new System.Drawing.Point(10, 39);
            this.PortalModeDropdown.Name = "PortalModeDropdown";
            this.PortalModeDropdown.Size = new System.Drawing.Size(229, 21);
            this.PortalModeDropdown.TabIndex = 15;
            this.PortalModeDropdown.SelectedIndexChanged += new System.EventHandler(this.PortalModeDropdown_SelectedIndexChanged);
            // 
            // PortalModeDropdownLabel
            // 
            this.PortalModeDropdownLabel.AutoSize = true;
            this.PortalModeDropdownLabel.Location = new System.Drawing.Point(8, 23);
            this.PortalModeDropdownLabel.Name = "PortalModeDropdownLabel";
            this.PortalModeDropdownLabel.Size = new System.Drawing.Size(127, 13);
            this.PortalModeDropdownLabel.TabIndex = 30;
            this.PortalModeDropdownLabel.Text = "Portal Read/Write Mode*";
            this.PortalModeDropdownLabel.UseMnemonic = false;
            // 
            // PublishToPortalRegionLabel
            // 
            this.PublishToPortalRegionLabel.AutoSize = true;
            this.PublishToPortalRegionLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PublishToPortalRegionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.PublishToPortalRegionLabel.Location = new System.Drawing.Point(0, 3);
            this.PublishToPortalRegionLabel.Name = "PublishToPortalRegionLabel";
            this.PublishToPortalRegionLabel.Size = new System.Drawing.Size(124, 20);
            this.PublishToPortalRegionLabel.TabIndex = 29;
            this.PublishToPortalRegionLabel.Text = "Publish to Portal";
            // 
            // OptionsPanel
            // 
            this.OptionsPanel.Controls.Add(this.PublishOption);
            this.OptionsPanel.Controls.Add(this.PermanentOption);
            this.OptionsPanel.Controls.Add(this.OptionsRegionLabel);
            this.OptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.OptionsPanel.Location = new System.Drawing.Point(0, 0);
            this.OptionsPanel.MinimumSize = new System.Drawing.Size(250, 0);
            this.OptionsPanel.Name = "OptionsPanel";
            this.OptionsPanel.Size = new System.Drawing.Size(250, 42);
            this.OptionsPanel.TabIndex = 3;
            // 
            // PublishOption
            // 
            this.PublishOption.AutoSize = true;
            this.PublishOption.Location = new System.Drawing.Point(93, 20);
            this.PublishOption.Name = "PublishOption";
            this.PublishOption.Size = new System.Drawing.Size(102, 17);
            this.PublishOption.TabIndex = 14;
            this.PublishOption.Text = "Publish to Portal";
            this.PublishOption.UseMnemonic = false;
            this.PublishOption.UseVisualStyleBackColor = true;
            this.PublishOption.CheckedChanged += new System.EventHandler(this.PublishOption_CheckedChanged);
            // 
            // PermanentOption
            // 
            this.PermanentOption.AutoSize = true;
            this.PermanentOption.Location = new System.Drawing.Point(10, 20);
            this.PermanentOption.Name = "PermanentOption";
            this.PermanentOption.Size = new System.Drawing.Size(77, 17);
            this.PermanentOption.TabIndex = 13;
            this.PermanentOption.Text = "Permanent";
            this.PermanentOption.UseMnemonic = false;
            this.PermanentOption.UseVisualStyleBackColor = true;
            this.PermanentOption.CheckedChanged += new System.EventHandler(this.PermanentOption_CheckedChanged);
            // 
            // OptionsRegionLabel
            // 
            this.OptionsRegionLabel.AutoSize = true;
            this.OptionsRegionLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OptionsRegionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.OptionsRegionLabel.Location = new System.Drawing.Point(0, -3);
            this.OptionsRegionLabel.Name = "OptionsRegionLabel";
            this.OptionsRegionLabel.Size = new System.Drawing.Size(62, 20);
            this.OptionsRegionLabel.TabIndex = 31;
            this.OptionsRegionLabel.Text = "Options";
            // 
            // DocumentNameRegionLabel
            // 
            this.DocumentNameRegionLabel.AutoSize = true;
            this.DocumentNameRegionLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DocumentNameRegionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.DocumentNameRegionLabel.Location = new System.Drawing.Point(3, 0);
            this.DocumentNameRegionLabel.Name = "DocumentNameRegionLabel";
            this.DocumentNameRegionLabel.Size = new System.Drawing.Size(126, 20);
            this.DocumentNameRegionLabel.TabIndex = 31;
            this.DocumentNameRegionLabel.Text = "Document Name";
            // 
            // DocumentName
            // 
            this.DocumentName.Location = new System.Drawing.Point(13, 38);
            this.DocumentName.Name = "DocumentName";
            this.DocumentName.ShortcutsEnabled = false;
            this.DocumentName.Size = new System.Drawing.Size(229, 20);
            this.DocumentName.TabIndex = 1;
            this.DocumentName.TextChanged += new System.EventHandler(this.DocumentName_TextChanged);
            this.DocumentName.Leave += new System.EventHandler(this.DocumentName_Leave);
            // 
            // ProjectNameLabel
            // 
            this.ProjectNameLabel.AutoSize = true;
            this.ProjectNameLabel.Location = new System.Drawing.Point(85, 101);
            this.ProjectNameLabel.Name = "ProjectNameLabel";
            this.ProjectNameLabel.Size = new System.Drawing.Size(71, 13);
            this.ProjectNameLabel.TabIndex = 43;
            this.ProjectNameLabel.Text = "Project Name";
            this.ProjectNameLabel.UseMnemonic = false;
            // 
            // ProjectIDLabel
            // 
            this.ProjectIDLabel.AutoSize = true;
            this.ProjectIDLabel.Location = new System.Drawing.Point(9, 101);
            this.ProjectIDLabel.Name = "ProjectIDLabel";
            this.ProjectIDLabel.Size = new System.Drawing.Size(54, 13);
            this.ProjectIDLabel.TabIndex = 42;
            this.ProjectIDLabel.Text = "Project ID";
            this.ProjectIDLabel.UseMnemonic = false;
            // 
            // RetentionBasisLabel
            // 
            this.RetentionBasisLabel.AutoSize = true;
            this.RetentionBasisLabel.Location = new System.Drawing.Point(85, 61);
            this.RetentionBasisLabel.Name = "RetentionBasisLabel";
            this.RetentionBasisLabel.Size = new System.Drawing.Size(89, 13);
            this.RetentionBasisLabel.TabIndex = 40;
            this.RetentionBasisLabel.Text = "Retention Period:";
            this.RetentionBasisLabel.UseMnemonic = false;
            // 
            // YearDropdown
            // 
            this.YearDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YearDropdown.FormattingEnabled = true;
            this.YearDropdown.Location = new System.Drawing.Point(11, 77);
            this.YearDropdown.Name = "YearDropdown";
            this.YearDropdown.Size = new System.Drawing.Size(65, 21);
            this.YearDropdown.TabIndex = 8;
            this.YearDropdown.SelectedIndexChanged += new System.EventHandler(this.YearDropdown_SelectedIndexChanged);
            // 
            // YearDropdownLabel
            // 
            this.YearDropdownLabel.AutoSize = true;
            this.YearDropdownLabel.Location = new System.Drawing.Point(7, 60);
            this.YearDropdownLabel.Name = "YearDropdownLabel";
            this.YearDropdownLabel.Size = new System.Drawing.Size(29, 13);
            this.YearDropdownLabel.TabIndex = 38;
            this.YearDropdownLabel.Text = "Year";
            this.YearDropdownLabel.UseMnemonic = false;
            // 
            // SubclassDropdown
            // 
            this.SubclassDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SubclassDropdown.DropDownWidth = 105;
            this.SubclassDropdown.FormattingEnabled = true;
            this.SubclassDropdown.Location = new System.Drawing.Point(122, 36);
            this.SubclassDropdown.Name = "SubclassDropdown";
            this.SubclassDropdown.Size = new System.Drawing.Size(115, 21);
            this.SubclassDropdown.TabIndex = 7;
            this.SubclassDropdown.SelectedIndexChanged += new System.EventHandler(this.SubclassDropdown_SelectedIndexChanged);
            // 
            // ClassDropdown
            // 
            this.ClassDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClassDropdown.DropDownWidth = 105;
            this.ClassDropdown.FormattingEnabled = true;
            this.ClassDropdown.Location = new System.Drawing.Point(11, 36);
            this.ClassDropdown.Name = "ClassDropdown";
            this.ClassDropdown.Size = new System.Drawing.Size(105, 21);
            this.ClassDropdown.TabIndex = 6;
            this.ClassDropdown.SelectedIndexChanged += new System.EventHandler(this.ClassDropdown_SelectedIndexChanged);
            // 
            // SubclassDropdownLabel
            // 
            this.SubclassDropdownLabel.AutoSize = true;
            this.SubclassDropdownLabel.Location = new System.Drawing.Point(120, 20);
            this.SubclassDropdownLabel.Name = "SubclassDropdownLabel";
            this.SubclassDropdownLabel.Size = new System.Drawing.Size(54, 13);
            this.SubclassDropdownLabel.TabIndex = 35;
            this.SubclassDropdownLabel.Text = "Subclass*";
            this.SubclassDropdownLabel.UseMnemonic = false;
            // 
            // ClassDropdownLabel
            // 
            this.ClassDropdownLabel.AutoSize = true;
            this.ClassDropdownLabel.Location = new System.Drawing.Point(9, 20);
            this.ClassDropdownLabel.Name = "ClassDropdownLabel";
            this.ClassDropdownLabel.Size = new System.Drawing.Size(36, 13);
            this.ClassDropdownLabel.TabIndex = 34;
            this.ClassDropdownLabel.Text = "Class*";
            this.ClassDropdownLabel.UseMnemonic = false;
            // 
            // DocumentNameLabel
            // 
            this.DocumentNameLabel.AutoSize = true;
            this.DocumentNameLabel.Location = new System.Drawing.Point(12, 22);
            this.DocumentNameLabel.Name = "DocumentNameLabel";
            this.DocumentNameLabel.Size = new System.Drawing.Size(91, 13);
            this.DocumentNameLabel.TabIndex = 0;
            this.DocumentNameLabel.Text = "Document Name*";
            this.DocumentNameLabel.UseMnemonic = false;
            // 
            // DocumentNamePanel
            // 
            this.DocumentNamePanel.Controls.Add(this.DocNameValidationLabel);
            this.DocumentNamePanel.Controls.Add(this.DocumentName);
            this.DocumentNamePanel.Controls.Add(this.DocumentNameLabel);
            this.DocumentNamePanel.Controls.Add(this.DocumentNameRegionLabel);
            this.DocumentNamePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DocumentNamePanel.Location = new System.Drawing.Point(0, 0);
            this.DocumentNamePanel.Name = "DocumentNamePanel";
            this.DocumentNamePanel.Size = new System.Drawing.Size(265, 84);
            this.DocumentNamePanel.TabIndex = 2;
            // 
            // DocNameValidationLabel
            // 
            this.DocNameValidationLabel.AutoSize = true;
            this.DocNameValidationLabel.Location = new System.Drawing.Point(10, 61);
            this.DocNameValidationLabel.Name = "DocNameValidationLabel";
            this.DocNameValidationLabel.Size = new System.Drawing.Size(127, 13);
            this.DocNameValidationLabel.TabIndex = 32;
            this.DocNameValidationLabel.Text = "DocNameValidationLabel";
            // 
            // ProjectID
            // 
            this.ProjectID.Location = new System.Drawing.Point(11, 115);
            this.ProjectID.Name = "ProjectID";
            this.ProjectID.Size = new System.Drawing.Size(71, 20);
            this.ProjectID.TabIndex = 9;
            this.ProjectID.Leave += new System.EventHandler(this.ProjectId_Leave);
            // 
            // SaveToDocumentButton
            // 
            this.SaveToDocumentButton.Location = new System.Drawing.Point(178, 7);
            this.SaveToDocumentButton.Name = "SaveToDocumentButton";
            this.SaveToDocumentButton.Size = new System.Drawing.Size(75, 23);
            this.SaveToDocumentButton.TabIndex = 18;
            this.SaveToDocumentButton.Text = "Save";
            this.SaveToDocumentButton.UseMnemonic = false;
            this.SaveToDocumentButton.UseVisualStyleBackColor = true;
            this.SaveToDocumentButton.Click += new System.EventHandler(this.SaveToDocumentButton_Click);
            // 
            // SaveStatusMessage
            // 
            this.SaveStatusMessage.BackColor = System.Drawing.SystemColors.Control;
            this.SaveStatusMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SaveStatusMessage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaveStatusMessage.ForeColor = System.Drawing.Color.Red;
            this.SaveStatusMessage.Location = new System.Drawing.Point(3, 3);
            this.SaveStatusMessage.Margin = new System.Windows.Forms.Padding(0);
            this.SaveStatusMessage.Multiline = true;
            this.SaveStatusMessage.Name = "SaveStatusMessage";
            this.SaveStatusMessage.ReadOnly = true;
            this.SaveStatusMessage.Size = new System.Drawing.Size(167, 49);
            this.SaveStatusMessage.TabIndex = 0;
            this.SaveStatusMessage.Text = "This document has not been saved to Document.";
            // 
            // SavePanel
            // 
            this.SavePanel.Controls.Add(this.SaveToDocumentButton);
            this.SavePanel.Controls.Add(this.SaveStatusMessage);
            this.SavePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SavePanel.Location = new System.Drawing.Point(0, 636);
            this.SavePanel.Name = "SavePanel";
            this.SavePanel.Size = new System.Drawing.Size(265, 53);
            this.SavePanel.TabIndex = 5;
            // 
            // ClientInformationPanel
            // 
            this.ClientInformationPanel.Controls.Add(this.DirectoryPath);
            this.ClientInformationPanel.Controls.Add(this.clientLookupEdit);
            this.ClientInformationPanel.Controls.Add(this.label1);
            this.ClientInformationPanel.Controls.Add(this.DirectoryDropdownLabel);
            this.ClientInformationPanel.Controls.Add(this.CompanyDropdown);
            this.ClientInformationPanel.Controls.Add(this.OfficeDropdown);
            this.ClientInformationPanel.Controls.Add(this.ShowDirectoryListButton);
            this.ClientInformationPanel.Controls.Add(this.CompanyDropdownLabel);
            this.ClientInformationPanel.Controls.Add(this.OfficePulldownLabel);
            this.ClientInformationPanel.Controls.Add(this.ClientInformationRegionLabel);
            this.ClientInformationPanel.Location = new System.Drawing.Point(3, 3);
            this.ClientInformationPanel.MinimumSize = new System.Drawing.Size(250, 0);
            this.ClientInformationPanel.Name = "ClientInformationPanel";
            this.ClientInformationPanel.Size = new System.Drawing.Size(250, 144);
            this.ClientInformationPanel.TabIndex = 1;
            // 
            // DirectoryPath
            // 
            this.DirectoryPath.BackColor = System.Drawing.SystemColors.Window;
            this.DirectoryPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DirectoryPath.Location = new System.Drawing.Point(11, 116);
            this.DirectoryPath.MaxLength = 255;
            this.DirectoryPath.Name = "DirectoryPath";
            this.DirectoryPath.ReadOnly = true;
            this.DirectoryPath.Size = new System.Drawing.Size(191, 20);
            this.DirectoryPath.TabIndex = 57;
            this.DirectoryPath.Tag = "0";
            // 
            // clientLookupEdit
            // 
            this.clientLookupEdit.Location = new System.Drawing.Point(11, 77);
            this.clientLookupEdit.Name = "clientLookupEdit";
            this.clientLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clientLookupEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientID", "ID", 140, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientName", "Name", 320, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientGuid", "ClientGuid", 54, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None)});
            this.clientLookupEdit.Properties.DataSource = this.clientBindingSource;
            this.clientLookupEdit.Properties.DisplayMember = "ClientName";
            this.clientLookupEdit.Properties.LookAndFeel.SkinName = "Money Twins";
            this.clientLookupEdit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.clientLookupEdit.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.clientLookupEdit.Properties.NullText = "";
            this.clientLookupEdit.Properties.ValueMember = "ClientGuid";
            this.clientLookupEdit.Size = new System.Drawing.Size(227, 20);
            this.clientLookupEdit.TabIndex = 4;
            this.clientLookupEdit.EditValueChanged += new System.EventHandler(this.clientLookupEdit_EditValueChanged);
            // 
            // clientBindingSource
            // 
            this.clientBindingSource.DataSource = this.clientListCacheBindingSource;
            this.clientBindingSource.DataMember = "Client";
            // 
            // clientListCacheBindingSource
            // 
            this.clientListCacheBindingSource.DataSource = this.clientListCache;
            this.clientListCacheBindingSource.Position = 0;
            // 
            // clientListCache
            // 
            this.clientListCache.DataSetName = "clientListCache";
            this.clientListCache.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 150;
            this.label1.Text = "Client*";
            this.label1.UseMnemonic = false;
            // 
            // DirectoryDropdownLabel
            // 
            this.DirectoryDropdownLabel.AutoSize = true;
            this.DirectoryDropdownLabel.Location = new System.Drawing.Point(9, 100);
            this.DirectoryDropdownLabel.Name = "DirectoryDropdownLabel";
            this.DirectoryDropdownLabel.Size = new System.Drawing.Size(49, 13);
            this.DirectoryDropdownLabel.TabIndex = 51;
            this.DirectoryDropdownLabel.Text = "Directory";
            this.DirectoryDropdownLabel.UseMnemonic = false;
            // 
            // CompanyDropdown
            // 
            this.CompanyDropdown.DataSource = this.companyBindingSource;
            this.CompanyDropdown.DisplayMember = "CompanyName";
            this.CompanyDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CompanyDropdown.FormattingEnabled = true;
            this.CompanyDropdown.Location = new System.Drawing.Point(123, 37);
            this.CompanyDropdown.Name = "CompanyDropdown";
            this.CompanyDropdown.Size = new System.Drawing.Size(115, 21);
            this.CompanyDropdown.TabIndex = 3;
            this.CompanyDropdown.ValueMember = "CompanyRowID";
            this.CompanyDropdown.SelectionChangeCommitted += new System.EventHandler(this.CompanyDropdown_SelectionChangeCommitted);
            // 
            // companyBindingSource
            // 
            this.companyBindingSource.DataSource = this.clientListCacheBindingSource;
            this.companyBindingSource.DataMember = "Company";
            // 
            // OfficeDropdown
            // 
            this.OfficeDropdown.DataSource = this.officeBindingSource;
            this.OfficeDropdown.DisplayMember = "OfficeName";
            this.OfficeDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OfficeDropdown.FormattingEnabled = true;
            this.OfficeDropdown.Location = new System.Drawing.Point(11, 37);
            this.OfficeDropdown.Name = "OfficeDropdown";
            this.OfficeDropdown.Size = new System.Drawing.Size(106, 21);
            this.OfficeDropdown.TabIndex = 2;
            this.OfficeDropdown.ValueMember = "OfficeID";
            this.OfficeDropdown.SelectionChangeCommitted += new System.EventHandler(this.OfficeDropdown_SelectionChangeCommitted);
            // 
            // officeBindingSource
            // 
            this.officeBindingSource.DataSource = this.clientListCacheBindingSource;
            this.officeBindingSource.DataMember = "Office";
            // 
            // ShowDirectoryListButton
            // 
            this.ShowDirectoryListButton.BackColor = System.Drawing.Color.Gainsboro;
            this.ShowDirectoryListButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ShowDirectoryListButton.Location = new System.Drawing.Point(215, 113);
            this.ShowDirectoryListButton.Name = "ShowDirectoryListButton";
            this.ShowDirectoryListButton.Size = new System.Drawing.Size(23, 23);
            this.ShowDirectoryListButton.TabIndex = 5;
            this.ShowDirectoryListButton.Text = "...";
            this.ShowDirectoryListButton.UseVisualStyleBackColor = false;
            this.ShowDirectoryListButton.Click += new System.EventHandler(this.ShowDirectoryListButton_Click);
            // 
            // CompanyDropdownLabel
            // 
            this.CompanyDropdownLabel.AutoSize = true;
            this.CompanyDropdownLabel.Location = new System.Drawing.Point(120, 20);
            this.CompanyDropdownLabel.Name = "CompanyDropdownLabel";
            this.CompanyDropdownLabel.Size = new System.Drawing.Size(55, 13);
            this.CompanyDropdownLabel.TabIndex = 37;
            this.CompanyDropdownLabel.Text = "Company*";
            this.CompanyDropdownLabel.UseMnemonic = false;
            // 
            // OfficePulldownLabel
            // 
            this.OfficePulldownLabel.AutoSize = true;
            this.OfficePulldownLabel.Location = new System.Drawing.Point(9, 20);
            this.OfficePulldownLabel.Name = "OfficePulldownLabel";
            this.OfficePulldownLabel.Size = new System.Drawing.Size(39, 13);
            this.OfficePulldownLabel.TabIndex = 36;
            this.OfficePulldownLabel.Text = "Office*";
            this.OfficePulldownLabel.UseMnemonic = false;
            // 
            // ClientInformationRegionLabel
            // 
            this.ClientInformationRegionLabel.AutoSize = true;
            this.ClientInformationRegionLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClientInformationRegionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.ClientInformationRegionLabel.Location = new System.Drawing.Point(0, -1);
            this.ClientInformationRegionLabel.Name = "ClientInformationRegionLabel";
            this.ClientInformationRegionLabel.Size = new System.Drawing.Size(136, 20);
            this.ClientInformationRegionLabel.TabIndex = 35;
            this.ClientInformationRegionLabel.Text = "Client Information";
            // 
            // InformationPanel
            // 
            this.InformationPanel.AutoScroll = true;
            this.InformationPanel.AutoScrollMargin = new System.Drawing.Size(5, 0);
            this.InformationPanel.AutoScrollMinSize = new System.Drawing.Size(260, 0);
            this.InformationPanel.AutoSize = true;
            this.InformationPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.InformationPanel.Controls.Add(this.ClientInformationPanel);
            this.InformationPanel.Controls.Add(this.DocumentPropertiesPanel);
            this.InformationPanel.Controls.Add(this.OptionsPortalMasterPanel);
            this.InformationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.InformationPanel.Location = new System.Drawing.Point(0, 84);
            this.InformationPanel.Name = "InformationPanel";
            this.InformationPanel.Size = new System.Drawing.Size(265, 552);
            this.InformationPanel.TabIndex = 3;
            // 
            // DocumentPropertiesPanel
            // 
            this.DocumentPropertiesPanel.Controls.Add(this.RetentionInfo);
            this.DocumentPropertiesPanel.Controls.Add(this.Keywords);
            this.DocumentPropertiesPanel.Controls.Add(this.KeywordsLabel);
            this.DocumentPropertiesPanel.Controls.Add(this.ShowProjectsButton);
            this.DocumentPropertiesPanel.Controls.Add(this.ProjectName);
            this.DocumentPropertiesPanel.Controls.Add(this.ProjectID);
            this.DocumentPropertiesPanel.Controls.Add(this.ProjectNameLabel);
            this.DocumentPropertiesPanel.Controls.Add(this.ProjectIDLabel);
            this.DocumentPropertiesPanel.Controls.Add(this.RetentionBasisLabel);
            this.DocumentPropertiesPanel.Controls.Add(this.YearDropdown);
            this.DocumentPropertiesPanel.Controls.Add(this.YearDropdownLabel);
            this.DocumentPropertiesPanel.Controls.Add(this.SubclassDropdown);
            this.DocumentPropertiesPanel.Controls.Add(this.ClassDropdown);
            this.DocumentPropertiesPanel.Controls.Add(this.SubclassDropdownLabel);
            this.DocumentPropertiesPanel.Controls.Add(this.ClassDropdownLabel);
            this.DocumentPropertiesPanel.Controls.Add(this.DocumentPropertyRegionLabel);
            this.DocumentPropertiesPanel.Location = new System.Drawing.Point(3, 153);
            this.DocumentPropertiesPanel.MinimumSize = new System.Drawing.Size(250, 0);
            this.DocumentPropertiesPanel.Name = "DocumentPropertiesPanel";
            this.DocumentPropertiesPanel.Size = new System.Drawing.Size(250, 184);
            this.DocumentPropertiesPanel.TabIndex = 2;
            // 
            // RetentionInfo
            // 
            this.RetentionInfo.AutoSize = true;
            this.RetentionInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.RetentionInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RetentionInfo.Location = new System.Drawing.Point(89, 77);
            this.RetentionInfo.Name = "RetentionInfo";
            this.RetentionInfo.Padding = new System.Windows.Forms.Padding(1);
            this.RetentionInfo.Size = new System.Drawing.Size(52, 17);
            this.RetentionInfo.TabIndex = 50;
            this.RetentionInfo.Text = "retention";
            // 
            // Keywords
            // 
            this.Keywords.Location = new System.Drawing.Point(11, 156);
            this.Keywords.Name = "Keywords";
            this.Keywords.Size = new System.Drawing.Size(228, 20);
            this.Keywords.TabIndex = 12;
            this.Keywords.Leave += new System.EventHandler(this.Keywords_Leave);
            // 
            // KeywordsLabel
            // 
            this.KeywordsLabel.AutoSize = true;
            this.KeywordsLabel.Location = new System.Drawing.Point(10, 140);
            this.KeywordsLabel.Name = "KeywordsLabel";
            this.KeywordsLabel.Size = new System.Drawing.Size(53, 13);
            this.KeywordsLabel.TabIndex = 47;
            this.KeywordsLabel.Text = "Keywords";
            this.KeywordsLabel.UseMnemonic = false;
            // 
            // ShowProjectsButton
            // 
            this.ShowProjectsButton.BackColor = System.Drawing.Color.Gainsboro;
            this.ShowProjectsButton.Location = new System.Drawing.Point(215, 115);
            this.ShowProjectsButton.Name = "ShowProjectsButton";
            this.ShowProjectsButton.Size = new System.Drawing.Size(23, 23);
            this.ShowProjectsButton.TabIndex = 11;
            this.ShowProjectsButton.Text = "...";
            this.ShowProjectsButton.UseVisualStyleBackColor = false;
            this.ShowProjectsButton.Click += new System.EventHandler(this.ShowProjectsButton_Click);
            // 
            // ProjectName
            // 
            this.ProjectName.Location = new System.Drawing.Point(88, 115);
            this.ProjectName.Name = "ProjectName";
            this.ProjectName.Size = new System.Drawing.Size(118, 20);
            this.ProjectName.TabIndex = 10;
            // 
            // DocumentPropertyRegionLabel
            // 
            this.DocumentPropertyRegionLabel.AutoSize = true;
            this.DocumentPropertyRegionLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DocumentPropertyRegionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.DocumentPropertyRegionLabel.Location = new System.Drawing.Point(0, 0);
            this.DocumentPropertyRegionLabel.Name = "DocumentPropertyRegionLabel";
            this.DocumentPropertyRegionLabel.Size = new System.Drawing.Size(186, 20);
            this.DocumentPropertyRegionLabel.TabIndex = 49;
            this.DocumentPropertyRegionLabel.Text = "Set Document Properties";
            // 
            // MasterMetadataPanel
            // 
            this.MasterMetadataPanel.AutoScroll = true;
            this.MasterMetadataPanel.AutoSize = true;
            this.MasterMetadataPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MasterMetadataPanel.Controls.Add(this.SavePanel);
            this.MasterMetadataPanel.Controls.Add(this.InformationPanel);
            this.MasterMetadataPanel.Controls.Add(this.DocumentNamePanel);
            this.MasterMetadataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MasterMetadataPanel.Location = new System.Drawing.Point(0, 0);
            this.MasterMetadataPanel.Name = "MasterMetadataPanel";
            this.MasterMetadataPanel.Size = new System.Drawing.Size(265, 733);
            this.MasterMetadataPanel.TabIndex = 8;
            // 
            // DocumentMetadataManifest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.MasterMetadataPanel);
            this.Name = "DocumentMetadataManifest";
            this.Size = new System.Drawing.Size(265, 733);
            this.Load += new System.EventHandler(this.DocumentMetadataManifest_Load);
            this.OptionsPortalMasterPanel.ResumeLayout(false);
            this.PublishPanel.ResumeLayout(false);
            this.PublishPanel.PerformLayout();
            this.OptionsPanel.ResumeLayout(false);
            this.OptionsPanel.PerformLayout();
            this.DocumentNamePanel.ResumeLayout(false);
            this.DocumentNamePanel.PerformLayout();
            this.SavePanel.ResumeLayout(false);
            this.SavePanel.PerformLayout();
            this.ClientInformationPanel.ResumeLayout(false);
            this.ClientInformationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientListCacheBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientListCache)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeBindingSource)).EndInit();
            this.InformationPanel.ResumeLayout(false);
            this.DocumentPropertiesPanel.ResumeLayout(false);
            this.DocumentPropertiesPanel.PerformLayout();
            this.MasterMetadataPanel.ResumeLayout(false);
            this.MasterMetadataPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel OptionsPortalMasterPanel;
        private System.Windows.Forms.Panel PublishPanel;
        private System.Windows.Forms.ComboBox PortalFolderDropdown;
        private System.Windows.Forms.Label FolderDropdownLabel;
        private System.Windows.Forms.ComboBox PortalCabinetDropdown;
        private System.Windows.Forms.Label CabinetDropdownLabel;
        private System.Windows.Forms.ComboBox PortalModeDropdown;
        private System.Windows.Forms.Label PortalModeDropdownLabel;
        private System.Windows.Forms.Label PublishToPortalRegionLabel;
        private System.Windows.Forms.Panel OptionsPanel;
        private System.Windows.Forms.CheckBox PublishOption;
        private System.Windows.Forms.CheckBox PermanentOption;
        private System.Windows.Forms.Label OptionsRegionLabel;
        private System.Windows.Forms.Label DocumentNameRegionLabel;
        private System.Windows.Forms.TextBox DocumentName;
        private System.Windows.Forms.Label ProjectNameLabel;
        private System.Windows.Forms.Label ProjectIDLabel;
        private System.Windows.Forms.Label RetentionBasisLabel;
        private System.Windows.Forms.ComboBox YearDropdown;
        private System.Windows.Forms.Label YearDropdownLabel;
        private System.Windows.Forms.ComboBox SubclassDropdown;
        private System.Windows.Forms.ComboBox ClassDropdown;
        private System.Windows.Forms.Label SubclassDropdownLabel;
        private System.Windows.Forms.Label ClassDropdownLabel;
        private System.Windows.Forms.Label DocumentNameLabel;
        private System.Windows.Forms.Panel DocumentNamePanel;
        private System.Windows.Forms.TextBox ProjectID;
        private System.Windows.Forms.Button SaveToDocumentButton;
        private System.Windows.Forms.TextBox SaveStatusMessage;
        private System.Windows.Forms.Panel SavePanel;
        private System.Windows.Forms.Panel ClientInformationPanel;
        private System.Windows.Forms.ComboBox CompanyDropdown;
        private System.Windows.Forms.ComboBox OfficeDropdown;
        private System.Windows.Forms.Label CompanyDropdownLabel;
        private System.Windows.Forms.Label OfficePulldownLabel;
        private System.Windows.Forms.Label ClientInformationRegionLabel;
        private System.Windows.Forms.FlowLayoutPanel InformationPanel;
        private System.Windows.Forms.Panel DocumentPropertiesPanel;
        private System.Windows.Forms.Label DocumentPropertyRegionLabel;
        private System.Windows.Forms.TextBox Keywords;
        private System.Windows.Forms.Label KeywordsLabel;
        private System.Windows.Forms.Button ShowProjectsButton;
        private System.Windows.Forms.TextBox ProjectName;
        private System.Windows.Forms.Panel MasterMetadataPanel;
        private System.Windows.Forms.Label DirectoryDropdownLabel;
        private System.Windows.Forms.TextBox DirectoryPath;
        private System.Windows.Forms.Button ShowDirectoryListButton;
        private System.Windows.Forms.Label RetentionInfo;
        private System.Windows.Forms.Label DocNameValidationLabel;
        private DevExpress.XtraEditors.LookUpEdit clientLookupEdit;
        private System.Windows.Forms.BindingSource clientBindingSource;
        private System.Windows.Forms.BindingSource clientListCacheBindingSource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource companyBindingSource;
        private System.Windows.Forms.BindingSource officeBindingSource;
        private MELRILIX.Document.ClientLogic.DataSets.clientListCache clientListCache;
    }
}
