/*
 * An Outlook options page that shows and edits the add-in's saved user settings: the default
 * client navigation tab, how many recent folders to show, when to show alphabetic folders, the
 * email retention choice, auto-save of sent email, detach behaviour and the "Sent Items" upload
 * interval. InitializeComponent builds the controls and seeds them from UserSettings.Default, and
 * Load then sets the radios and unbound controls from the saved values. The change handlers report
 * each edit to the host page and mostly show the restart warning. Apply copies every control back
 * into UserSettings.Default, saves, and then pushes the folder display values to the running
 * module. The tab radios also save their own setting as soon as one is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELRILIX.Document.EmailManagement
{
/// <summary>
/// Class for the add-in's Outlook options page. The ProgId and Guid attributes give it the fixed
/// COM identity that Outlook uses to create the page.
/// </summary>
[System.Runtime.InteropServices.ProgId("MELRILIX.Document.EmailManagement.DocManagementPanel")]
[System.Runtime.InteropServices.Guid("950BD865-BB45-4A63-8B13-AD8CAEF985BB")]
    public class DocManagementPanel : AddinExpress.MSO.ADXOlPropertyPage
    {
        /// <summary>
        /// This is true only through the second constructor. When it is true, change handlers skip
        /// OnStatusChange, so the panel can run outside the Outlook options dialog.
        /// </summary>
        private bool _standAlone;
        /// <summary>
        /// This is set only by the tab radio handlers. Apply writes it back as DefaultTabIndex. If
        /// DefaultTabIndex is not 0, 1 or 2, Load checks no radio, so this stays 0 and Apply saves
        /// 0.
        /// </summary>
        private int selectedTabIndex;
        
        /// <summary>
        /// These image boxes and header labels draw the section icons and headings, and only
        /// InitializeComponent touches them.
        /// </summary>
        private PictureBox generalOptionsImage;
        private PictureBox generalOptionsRegionBorder;
        private Label generalOptionsGroupLabel;
        private PictureBox emailRetentionImage;
        private PictureBox emailRetentionRegionBorder;
        private Label emailRetentionGroupLabel;

        private PictureBox defaultTabImage;
        private PictureBox defaultTabRegionBorder;
        private Label defaultTabRegionLabel;
        private GroupBox defaultTabOptionGroup;
        private Label recentFoldersShownLabel;
        /// <summary>
        /// Bound to RecentClientsShown with OnPropertyChanged, so each edit reaches
        /// UserSettings.Default at once, though it lasts past the session only after Save.
        /// </summary>
        private NumericUpDown recentFoldersShownCount;
        private RadioButton recentFoldersTabOption;
        private RadioButton favoritesTabOption;
        private RadioButton allClientsTabOption;
        private GroupBox retentionPolicyOptionsGroup;
        private RadioButton keepEmailAfterSaveOption;
        private RadioButton deleteSavedEmailFromOutlookOption;
        private Label RestartOutlookLabel;
        private TableLayoutPanel OptionsLayoutPanel;
        private CheckBox autoSaveEmailOption;
        private Label SentItemFrequencyLabel;
        private CheckBox RemoveAttachmentOnDetachOption;
        /// <summary>
        /// This control has no data binding, so its value reaches the settings only in Apply. Its
        /// Minimum and Maximum are set before its Value, so the saved minute count is checked
        /// against 5 to 1380 and not the default 0 to 100.
        /// </summary>
        private NumericUpDown SyncInterval;
        private NumericUpDown showAlphaAfterCount;
        private CheckBox alphaFolderShownAfterOption;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Leaves _standAlone false, so every change handler calls OnStatusChange.
        /// </summary>
        public DocManagementPanel()
        {
            InitializeComponent();
        }

        public DocManagementPanel(bool standAlone)
        {
            // Set before InitializeComponent, so the flag is in place before any handler is
            // attached.
            this._standAlone = standAlone;
            InitializeComponent();
        }

        /// <summary>
        /// Lays the page out in three sections from top to bottom: the tab radios, the retention
        /// radios, and a two-column table of general options. Each Value or Checked seed is written
        /// before that control's handler is attached, and Load, Apply and Dirty are wired last, so
        /// building the page runs none of the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocManagementPanel));
            this.generalOptionsImage = new System.Windows.Forms.PictureBox();
            this.generalOptionsRegionBorder = new System.Windows.Forms.PictureBox();
            this.generalOptionsGroupLabel = new System.Windows.Forms.Label();
            this.emailRetentionImage = new System.Windows.Forms.PictureBox();
            this.emailRetentionRegionBorder = new System.Windows.Forms.PictureBox();
            this.emailRetentionGroupLabel = new System.Windows.Forms.Label();
            this.defaultTabImage = new System.Windows.Forms.PictureBox();
            this.defaultTabRegionBorder = new System.Windows.Forms.PictureBox();
            this.defaultTabRegionLabel = new System.Windows.Forms.Label();
            this.defaultTabOptionGroup = new System.Windows.Forms.GroupBox();
            this.recentFoldersShownLabel = new System.Windows.Forms.Label();
            this.recentFoldersShownCount = new System.Windows.Forms.NumericUpDown();
            this.recentFoldersTabOption = new System.Windows.Forms.RadioButton();
            this.favoritesTabOption = new System.Windows.Forms.RadioButton();
            this.allClientsTabOption = new System.Windows.Forms.RadioButton();
            this.retentionPolicyOptionsGroup = new System.Windows.Forms.GroupBox();
            this.keepEmailAfterSaveOption = new System.Windows.Forms.RadioButton();
            this.deleteSavedEmailFromOutlookOption = new System.Windows.Forms.RadioButton();
            this.RestartOutlookLabel = new System.Windows.Forms.Label();
            this.OptionsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.autoSaveEmailOption = new System.Windows.Forms.CheckBox();
            this.showAlphaAfterCount = new System.Windows.Forms.NumericUpDown();
            this.alphaFolderShownAfterOption = new System.Windows.Forms.CheckBox();
            this.RemoveAttachmentOnDetachOption = new System.Windows.Forms.CheckBox();
            this.SentItemFrequencyLabel = new System.Windows.Forms.Label();
            this.SyncInterval = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.generalOptionsImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalOptionsRegionBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailRetentionImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailRetentionRegionBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTabImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTabRegionBorder)).BeginInit();
            this.defaultTabOptionGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentFoldersShownCount)).BeginInit();
            this.retentionPolicyOptionsGroup.SuspendLayout();
            this.OptionsLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showAlphaAfterCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SyncInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // generalOptionsImage
            // 
            this.generalOptionsImage.Image = ((System.Drawing.Image)(resources.GetObject("generalOptionsImage.Image")));
            this.generalOptionsImage.Location = new System.Drawing.Point(9, 231);
            this.generalOptionsImage.Name = "generalOptionsImage";
            this.generalOptionsImage.Size = new System.Drawing.Size(32, 32);
            this.generalOptionsImage.TabIndex = 45;
            this.generalOptionsImage.TabStop = false;
            // 
            // generalOptionsRegionBorder
            // 
            this.generalOptionsRegionBorder.Image = ((System.Drawing.Image)(resources.GetObject("generalOptionsRegionBorder.Image")));
            this.generalOptionsRegionBorder.Location = new System.Drawing.Point(95, 215);
            this.generalOptionsRegionBorder.MinimumSize = new System.Drawing.Size(262, 12);
            this.generalOptionsRegionBorder.Name = "generalOptionsRegionBorder";
            this.generalOptionsRegionBorder.Size = new System.Drawing.Size(316, 12);
            this.generalOptionsRegionBorder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.generalOptionsRegionBorder.TabIndex = 46;
            this.generalOptionsRegionBorder.TabStop = false;
            // 
            // generalOptionsGroupLabel
            // 
            this.generalOptionsGroupLabel.AutoSize = true;
            this.generalOptionsGroupLabel.Location = new System.Drawing.Point(6, 215);
            this.generalOptionsGroupLabel.MinimumSize = new System.Drawing.Size(81, 13);
            this.generalOptionsGroupLabel.Name = "generalOptionsGroupLabel";
            this.generalOptionsGroupLabel.Size = new System.Drawing.Size(81, 13);
            this.generalOptionsGroupLabel.TabIndex = 47;
            this.generalOptionsGroupLabel.Text = "General options";
            // 
            // emailRetentionImage
            // 
            this.emailRetentionImage.Image = ((System.Drawing.Image)(resources.GetObject("emailRetentionImage.Image")));
            this.emailRetentionImage.Location = new System.Drawing.Point(9, 155);
            this.emailRetentionImage.Name = "emailRetentionImage";
            this.emailRetentionImage.Size = new System.Drawing.Size(32, 32);
            this.emailRetentionImage.TabIndex = 50;
            this.emailRetentionImage.TabStop = false;
            // 
            // emailRetentionRegionBorder
            // 
            this.emailRetentionRegionBorder.Image = ((System.Drawing.Image)(resources.GetObject("emailRetentionRegionBorder.Image")));
            this.emailRetentionRegionBorder.Location = new System.Drawing.Point(118, 128);
            this.emailRetentionRegionBorder.MinimumSize = new System.Drawing.Size(239, 11);
            this.emailRetentionRegionBorder.Name = "emailRetentionRegionBorder";
            this.emailRetentionRegionBorder.Size = new System.Drawing.Size(293, 11);
            this.emailRetentionRegionBorder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.emailRetentionRegionBorder.TabIndex = 51;
            this.emailRetentionRegionBorder.TabStop = false;
            // 
            // emailRetentionGroupLabel
            // 
            this.emailRetentionGroupLabel.AutoSize = true;
            this.emailRetentionGroupLabel.Location = new System.Drawing.Point(6, 128);
            this.emailRetentionGroupLabel.MinimumSize = new System.Drawing.Size(106, 13);
            this.emailRetentionGroupLabel.Name = "emailRetentionGroupLabel";
            this.emailRetentionGroupLabel.Size = new System.Drawing.Size(106, 13);
            this.emailRetentionGroupLabel.TabIndex = 52;
            this.emailRetentionGroupLabel.Text = "Email retention policy";
            // 
            // defaultTabImage
            // 
            this.defaultTabImage.Image = ((System.Drawing.Image)(resources.GetObject("defaultTabImage.Image")));
            this.defaultTabImage.Location = new System.Drawing.Point(9, 25);
            this.defaultTabImage.Name = "defaultTabImage";
            this.defaultTabImage.Size = new System.Drawing.Size(32, 32);
            this.defaultTabImage.TabIndex = 53;
            this.defaultTabImage.TabStop = false;
            // 
            // defaultTabRegionBorder
            // 
            this.defaultTabRegionBorder.Image = ((System.Drawing.Image)(resources.GetObject("defaultTabRegionBorder.Image")));
            this.defaultTabRegionBorder.Location = new System.Drawing.Point(157, 6);
            this.defaultTabRegionBorder.MinimumSize = new System.Drawing.Size(204, 12);
            this.defaultTabRegionBorder.Name = "defaultTabRegionBorder";
            this.defaultTabRegionBorder.Size = new System.Drawing.Size(248, 12);
            this.defaultTabRegionBorder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.defaultTabRegionBorder.TabIndex = 54;
            this.defaultTabRegionBorder.TabStop = false;
            // 
            // defaultTabRegionLabel
            // 
            this.defaultTabRegionLabel.AutoSize = true;
            this.defaultTabRegionLabel.Location = new System.Drawing.Point(6, 5);
            this.defaultTabRegionLabel.MinimumSize = new System.Drawing.Size(145, 13);
            this.defaultTabRegionLabel.Name = "defaultTabRegionLabel";
            this.defaultTabRegionLabel.Size = new System.Drawing.Size(145, 13);
            this.defaultTabRegionLabel.TabIndex = 55;
            this.defaultTabRegionLabel.Text = "Default client navigation tab";
            // 
            // defaultTabOptionGroup
            // 
            this.defaultTabOptionGroup.Controls.Add(this.recentFoldersShownLabel);
            this.defaultTabOptionGroup.Controls.Add(this.recentFoldersShownCount);
            this.defaultTabOptionGroup.Controls.Add(this.recentFoldersTabOption);
            this.defaultTabOptionGroup.Controls.Add(this.favoritesTabOption);
            this.defaultTabOptionGroup.Controls.Add(this.allClientsTabOption);
            this.defaultTabOptionGroup.Location = new System.Drawing.Point(48, 25);
            this.defaultTabOptionGroup.Name = "defaultTabOptionGroup";
            this.defaultTabOptionGroup.Size = new System.Drawing.Size(357, 100);
            this.defaultTabOptionGroup.TabIndex = 0;
            this.defaultTabOptionGroup.TabStop = false;
            this.defaultTabOptionGroup.Text = "Change the default client navigation tab";
            // 
            // recentFoldersShownLabel
            // 
            this.recentFoldersShownLabel.AutoSize = true;
            this.recentFoldersShownLabel.Location = new System.Drawing.Point(49, 77);
            this.recentFoldersShownLabel.Name = "recentFoldersShownLabel";
            this.recentFoldersShownLabel.Size = new System.Drawing.Size(173, 13);
            this.recentFoldersShownLabel.TabIndex = 4;
            this.recentFoldersShownLabel.Text = "Number of Recent Folders to Show";
            // 
            // recentFoldersShownCount
            // 
            this.recentFoldersShownCount.DataBindings.Add(new System.Windows.Forms.Binding("Value", UserSettings.Default, "RecentClientsShown", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.recentFoldersShownCount.Location = new System.Drawing.Point(300, 75);
            this.recentFoldersShownCount.Name = "recentFoldersShownCount";
            this.recentFoldersShownCount.Size = new System.Drawing.Size(51, 20);
            this.recentFoldersShownCount.TabIndex = 3;
            this.recentFoldersShownCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.recentFoldersShownCount.Value = UserSettings.Default.RecentClientsShown;
            this.recentFoldersShownCount.ValueChanged += new System.EventHandler(this.recentFoldersShownCount_ValueChanged);
            // 
            // recentFoldersTabOption
            // 
            this.recentFoldersTabOption.AutoSize = true;
            this.recentFoldersTabOption.Location = new System.Drawing.Point(6, 56);
            this.recentFoldersTabOption.Name = "recentFoldersTabOption";
            this.recentFoldersTabOption.Size = new System.Drawing.Size(97, 17);
            this.recentFoldersTabOption.TabIndex = 2;
            this.recentFoldersTabOption.TabStop = true;
            this.recentFoldersTabOption.Text = "Recent Folders";
            this.recentFoldersTabOption.UseVisualStyleBackColor = true;
            this.recentFoldersTabOption.CheckedChanged += new System.EventHandler(this.recentFoldersTabOption_CheckedChanged);
            // 
            // favoritesTabOption
            // 
            this.favoritesTabOption.AutoSize = true;
            this.favoritesTabOption.Location = new System.Drawing.Point(6, 36);
            this.favoritesTabOption.Name = "favoritesTabOption";
            this.favoritesTabOption.Size = new System.Drawing.Size(68, 17);
            this.favoritesTabOption.TabIndex = 1;
            this.favoritesTabOption.TabStop = true;
            this.favoritesTabOption.Text = "Favorites";
            this.favoritesTabOption.UseVisualStyleBackColor = true;
            this.favoritesTabOption.CheckedChanged += new System.EventHandler(this.favoritesTabOption_CheckedChanged);
            // 
            // allClientsTabOption
            // 
            this.allClientsTabOption.AutoSize = true;
            this.allClientsTabOption.Location = new System.Drawing.Point(6, 17);
            this.allClientsTabOption.Name = "allClientsTabOption";
            this.allClientsTabOption.Size = new System.Drawing.Size(70, 17);
            this.allClientsTabOption.TabIndex = 0;
            this.allClientsTabOption.TabStop = true;
            this.allClientsTabOption.Text = "All Clients";
            this.allClientsTabOption.UseVisualStyleBackColor = true;
            this.allClientsTabOption.CheckedChanged += new System.EventHandler(this.allClientsTabOption_CheckedChanged);
            // 
            // retentionPolicyOptionsGroup
            // 
            this.retentionPolicyOptionsGroup.Controls.Add(this.keepEmailAfterSaveOption);
            this.retentionPolicyOptionsGroup.Controls.Add(this.deleteSavedEmailFromOutlookOption);
            this.retentionPolicyOptionsGroup.Location = new System.Drawing.Point(48, 148);
            this.retentionPolicyOptionsGroup.Name = "retentionPolicyOptionsGroup";
            this.retentionPolicyOptionsGroup.Size = new System.Drawing.Size(357, 64);
            this.retentionPolicyOptionsGroup.TabIndex = 6;
            this.retentionPolicyOptionsGroup.TabStop = false;
            this.retentionPolicyOptionsGroup.Text = "Change the retention policy for emails sent to Document";
            // 
            // keepEmailAfterSaveOption
            // 
            this.keepEmailAfterSaveOption.AutoSize = true;
            this.keepEmailAfterSaveOption.Location = new System.Drawing.Point(6, 36);
            this.keepEmailAfterSaveOption.MinimumSize = new System.Drawing.Size(340, 0);
            this.keepEmailAfterSaveOption.Name = "keepEmailAfterSaveOption";
            this.keepEmailAfterSaveOption.Size = new System.Drawing.Size(340, 17);
            this.keepEmailAfterSaveOption.TabIndex = 5;
            this.keepEmailAfterSaveOption.TabStop = true;
            this.keepEmailAfterSaveOption.Text = "After email is saved, do not delete from Outlook";
            this.keepEmailAfterSaveOption.UseVisualStyleBackColor = true;
            this.keepEmailAfterSaveOption.CheckedChanged += new System.EventHandler(this.keepEmailAfterSaveOption_CheckedChanged);
            // 
            // deleteSavedEmailFromOutlookOption
            // 
            this.deleteSavedEmailFromOutlookOption.AutoSize = true;
            this.deleteSavedEmailFromOutlookOption.Checked = UserSettings.Default.EmailDeletedFromInbox;
            this.deleteSavedEmailFromOutlookOption.Location = new System.Drawing.Point(6, 16);
            this.deleteSavedEmailFromOutlookOption.MinimumSize = new System.Drawing.Size(340, 0);
            this.deleteSavedEmailFromOutlookOption.Name = "deleteSavedEmailFromOutlookOption";
            this.deleteSavedEmailFromOutlookOption.Size = new System.Drawing.Size(340, 17);
            this.deleteSavedEmailFromOutlookOption.TabIndex = 4;
            this.deleteSavedEmailFromOutlookOption.TabStop = true;
            this.deleteSavedEmailFromOutlookOption.Text = "After email is saved, delete from Outlook (recommended)";
            this.deleteSavedEmailFromOutlookOption.UseVisualStyleBackColor = true;
            this.deleteSavedEmailFromOutlookOption.CheckedChanged += new System.EventHandler(this.deleteSavedEmailFromOutlookOption_CheckedChanged);
            // 
            // RestartOutlookLabel
            // 
            this.RestartOutlookLabel.AutoSize = true;
            this.RestartOutlookLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RestartOutlookLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RestartOutlookLabel.ForeColor = System.Drawing.Color.Maroon;
            this.RestartOutlookLabel.Location = new System.Drawing.Point(3, 146);
            this.RestartOutlookLabel.Margin = new System.Windows.Forms.Padding(3);
            this.RestartOutlookLabel.MaximumSize = new System.Drawing.Size(300, 0);
            this.RestartOutlookLabel.Name = "RestartOutlookLabel";
            this.RestartOutlookLabel.Size = new System.Drawing.Size(219, 33);
            this.RestartOutlookLabel.TabIndex = 15;
            this.RestartOutlookLabel.Text = "You must restart Outlook for this change to take effect.";
            this.RestartOutlookLabel.Visible = false;
            // 
            // OptionsLayoutPanel
            // 
            this.OptionsLayoutPanel.ColumnCount = 2;
            this.OptionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.30532F));
            this.OptionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.69468F));
            this.OptionsLayoutPanel.Controls.Add(this.RestartOutlookLabel, 0, 4);
            this.OptionsLayoutPanel.Controls.Add(this.autoSaveEmailOption, 0, 0);
            this.OptionsLayoutPanel.Controls.Add(this.showAlphaAfterCount, 1, 1);
            this.OptionsLayoutPanel.Controls.Add(this.alphaFolderShownAfterOption, 0, 1);
            this.OptionsLayoutPanel.Controls.Add(this.RemoveAttachmentOnDetachOption, 0, 2);
            this.OptionsLayoutPanel.Controls.Add(this.SentItemFrequencyLabel, 0, 3);
            this.OptionsLayoutPanel.Controls.Add(this.SyncInterval, 1, 3);
            this.OptionsLayoutPanel.Location = new System.Drawing.Point(48, 232);
            this.OptionsLayoutPanel.Name = "OptionsLayoutPanel";
            this.OptionsLayoutPanel.RowCount = 5;
            this.OptionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.OptionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.OptionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.OptionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.OptionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.OptionsLayoutPanel.Size = new System.Drawing.Size(357, 182);
            this.OptionsLayoutPanel.TabIndex = 56;
            // 
            // autoSaveEmailOption
            // 
            this.autoSaveEmailOption.AutoSize = true;
            this.autoSaveEmailOption.Checked = UserSettings.Default.AutoSaveEmails;
            this.autoSaveEmailOption.DataBindings.Add(new System.Windows.Forms.Binding("Checked", UserSettings.Default, "AutoSaveEmails", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.autoSaveEmailOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoSaveEmailOption.Location = new System.Drawing.Point(3, 3);
            this.autoSaveEmailOption.Name = "autoSaveEmailOption";
            this.autoSaveEmailOption.Size = new System.Drawing.Size(219, 20);
            this.autoSaveEmailOption.TabIndex = 7;
            this.autoSaveEmailOption.Text = "Auto-save sent emails to Document";
            this.autoSaveEmailOption.UseVisualStyleBackColor = true;
            // 
            // showAlphaAfterCount
            // 
            this.showAlphaAfterCount.DataBindings.Add(new System.Windows.Forms.Binding("Value", UserSettings.Default, "ShowAlphaAfterClientCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showAlphaAfterCount.Location = new System.Drawing.Point(228, 29);
            this.showAlphaAfterCount.Name = "showAlphaAfterCount";
            this.showAlphaAfterCount.Size = new System.Drawing.Size(54, 20);
            this.showAlphaAfterCount.TabIndex = 8;
            this.showAlphaAfterCount.Value = UserSettings.Default.ShowAlphaAfterClientCount;
            this.showAlphaAfterCount.ValueChanged += new System.EventHandler(this.showAlphaAfterCount_ValueChanged);
            // 
            // alphaFolderShownAfterOption
            // 
            this.alphaFolderShownAfterOption.AutoSize = true;
            this.alphaFolderShownAfterOption.Checked = UserSettings.Default.ShowAlphaAfterClientCountEnabled;
            this.alphaFolderShownAfterOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.alphaFolderShownAfterOption.DataBindings.Add(new System.Windows.Forms.Binding("Checked", UserSettings.Default, "ShowAlphaAfterClientCountEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.alphaFolderShownAfterOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alphaFolderShownAfterOption.Location = new System.Drawing.Point(3, 29);
            this.alphaFolderShownAfterOption.Name = "alphaFolderShownAfterOption";
            this.alphaFolderShownAfterOption.Size = new System.Drawing.Size(219, 32);
            this.alphaFolderShownAfterOption.TabIndex = 7;
            this.alphaFolderShownAfterOption.Text = "Display alphabetic folders when there are more than this number of clients";
            this.alphaFolderShownAfterOption.UseVisualStyleBackColor = true;
            this.alphaFolderShownAfterOption.CheckedChanged += new System.EventHandler(this.alphaFolderShownAfterOption_CheckedChanged);
            // 
            // RemoveAttachmentOnDetachOption
            // 
            this.RemoveAttachmentOnDetachOption.AutoSize = true;
            this.RemoveAttachmentOnDetachOption.Checked = UserSettings.Default.AttachmentRemovedOnSave;
            this.RemoveAttachmentOnDetachOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RemoveAttachmentOnDetachOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RemoveAttachmentOnDetachOption.Location = new System.Drawing.Point(3, 67);
            this.RemoveAttachmentOnDetachOption.Name = "RemoveAttachmentOnDetachOption";
            this.RemoveAttachmentOnDetachOption.Size = new System.Drawing.Size(219, 38);
            this.RemoveAttachmentOnDetachOption.TabIndex = 9;
            this.RemoveAttachmentOnDetachOption.Text = "\"Detach\" permanently removes attachment from email";
            this.RemoveAttachmentOnDetachOption.UseVisualStyleBackColor = true;
            this.RemoveAttachmentOnDetachOption.CheckedChanged += new System.EventHandler(this.RemoveAttachmentOnDetachOption_CheckedChanged);
            // 
            // SentItemFrequencyLabel
            // 
            this.SentItemFrequencyLabel.AutoSize = true;
            this.SentItemFrequencyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SentItemFrequencyLabel.Location = new System.Drawing.Point(3, 111);
            this.SentItemFrequencyLabel.Margin = new System.Windows.Forms.Padding(3);
            this.SentItemFrequencyLabel.MaximumSize = new System.Drawing.Size(285, 0);
            this.SentItemFrequencyLabel.Name = "SentItemFrequencyLabel";
            this.SentItemFrequencyLabel.Size = new System.Drawing.Size(219, 29);
            this.SentItemFrequencyLabel.TabIndex = 14;
            this.SentItemFrequencyLabel.Text = "\"Sent Items\" upload interval (in minutes)";
            // 
            // SyncInterval
            // 
            this.SyncInterval.Location = new System.Drawing.Point(228, 111);
            this.SyncInterval.Maximum = new decimal(new int[] {
            1380,
            0,
            0,
            0});
            this.SyncInterval.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.SyncInterval.Name = "SyncInterval";
            this.SyncInterval.Size = new System.Drawing.Size(40, 20);
            this.SyncInterval.TabIndex = 10;
            this.SyncInterval.Value = UserSettings.Default.ClientSyncTimerMinuteCount;
            this.SyncInterval.ValueChanged += new System.EventHandler(this.SyncInterval_ValueChanged);
            this.SyncInterval.Click += new System.EventHandler(this.SyncInterval_Click);
            // 
            // DocManagementPanel
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.OptionsLayoutPanel);
            this.Controls.Add(this.retentionPolicyOptionsGroup);
            this.Controls.Add(this.defaultTabOptionGroup);
            this.Controls.Add(this.generalOptionsImage);
            this.Controls.Add(this.generalOptionsRegionBorder);
            this.Controls.Add(this.generalOptionsGroupLabel);
            this.Controls.Add(this.emailRetentionImage);
            this.Controls.Add(this.emailRetentionRegionBorder);
            this.Controls.Add(this.emailRetentionGroupLabel);
            this.Controls.Add(this.defaultTabImage);
            this.Controls.Add(this.defaultTabRegionBorder);
            this.Controls.Add(this.defaultTabRegionLabel);
            this.MinimumSize = new System.Drawing.Size(420, 440);
            this.Name = "DocManagementPanel";
            this.Size = new System.Drawing.Size(420, 440);
            this.Load += new System.EventHandler(this.DocManagementPanel_Load);
            this.Apply += new System.EventHandler(this.DocManagementPanel_Apply);
            this.Dirty += new AddinExpress.MSO.ADXDirty_EventHandler(this.DocManagementPanel_Dirty);
            ((System.ComponentModel.ISupportInitialize)(this.generalOptionsImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalOptionsRegionBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailRetentionImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailRetentionRegionBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTabImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTabRegionBorder)).EndInit();
            this.defaultTabOptionGroup.ResumeLayout(false);
            this.defaultTabOptionGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentFoldersShownCount)).EndInit();
            this.retentionPolicyOptionsGroup.ResumeLayout(false);
            this.retentionPolicyOptionsGroup.PerformLayout();
            this.OptionsLayoutPanel.ResumeLayout(false);
            this.OptionsLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showAlphaAfterCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SyncInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        protected override void Dispose(bool disposing)
        {
            // Only managed parts are released here, and only when called from Dispose and not from
            // a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }


        #region Form events

        private void DocManagementPanel_Load(object sender, EventArgs e)
        {
            // Checking a radio fires its CheckedChanged handler. That handler sets
            // selectedTabIndex and saves at once, so loading the page also writes the setting
            // back.
            switch (UserSettings.Default.DefaultTabIndex)
            {
                case 0:
                    allClientsTabOption.Checked = true;
                    break;
                case 1:
                    favoritesTabOption.Checked = true;
                    break;
                case 2:
                    recentFoldersTabOption.Checked = true;
                    break;
            }

            // The two radios share a group box. Checking one unchecks the other, and both handlers
            // then call OnStatusChange.
            if (UserSettings.Default.EmailDeletedFromInbox == true)
            {
                // Setting SyncInterval below can also raise its ValueChanged handler, which shows
                // the restart label. This is one more reason the label is hidden only after all
                // these assignments.
                deleteSavedEmailFromOutlookOption.Checked = true;
            }
            else
            {
                keepEmailAfterSaveOption.Checked = true;
            }
            
            // SyncInterval and the attachment box have no data binding, so Load copies their saved
            // values in again. SyncInterval accepts only 5 to 1380 minutes, so a saved value
            // outside that range cannot be assigned.
            SyncInterval.Value = Math.Max(SyncInterval.Minimum, Math.Min(SyncInterval.Maximum, UserSettings.Default.ClientSyncTimerMinuteCount));
            // The handlers fired by the radio checks above show this label. Hiding it afterwards
            // keeps it hidden until the user actually changes something.
            RestartOutlookLabel.Visible = false;
            // This box's handler only reports a change and never shows the restart label, so
            // running it after the label is hidden leaves the label hidden.
            RemoveAttachmentOnDetachOption.Checked = UserSettings.Default.AttachmentRemovedOnSave;
        }

        private void DocManagementPanel_Apply(object sender, EventArgs e)
        {
            // The bound controls have already written their values into UserSettings.Default, and
            // these lines assign them again. The unbound controls reach the settings only here.
            UserSettings.Default.AutoSaveEmails = autoSaveEmailOption.Checked;
    
            // The byte cast fits because this NumericUpDown keeps the default range of 0 to 100.
            UserSettings.Default.RecentClientsShown = (byte)recentFoldersShownCount.Value;
            UserSettings.Default.ShowAlphaAfterClientCountEnabled = alphaFolderShownAfterOption.Checked;
            // As with the recent folder count, this control keeps the default 0 to 100 range, so
            // the byte cast fits.
            UserSettings.Default.ShowAlphaAfterClientCount = (byte) showAlphaAfterCount.Value;
            
            UserSettings.Default.EmailDeletedFromInbox = deleteSavedEmailFromOutlookOption.Checked;
            // The tab handlers have usually saved this already. Writing it again keeps it in step
            // with the other values saved below.
            UserSettings.Default.DefaultTabIndex = (byte)selectedTabIndex;
            // The control limits this to 5 to 1380 minutes, which is 23 hours.
            UserSettings.Default.ClientSyncTimerMinuteCount = (int)SyncInterval.Value;
            UserSettings.Default.AttachmentRemovedOnSave = RemoveAttachmentOnDetachOption.Checked;
            
            // Without Save, the values would last only for the current session.
            UserSettings.Default.Save();

            try
            {
                // Pushes the folder display settings to the live instance, so they take effect
                // without a restart. Any failure is logged and not rethrown, because the settings
                // are already saved.
                AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                // With no module of this type or no CurrentCLP, the push is skipped, and the saved
                // values are the only result.
                if (module != null && module.CurrentCLP != null)
                {
                    // Only these three folder display values are pushed. The other saved settings
                    // are not passed to the live instance here.
                    module.CurrentCLP.RecentFoldersShown = UserSettings.Default.RecentClientsShown;
                    module.CurrentCLP.ShowAlphaClientMin = UserSettings.Default.ShowAlphaAfterClientCount;
                    module.CurrentCLP.ShowAlphaFolders = UserSettings.Default.ShowAlphaAfterClientCountEnabled;
                 
                }
            }
            catch (System.Exception ex)
            {
                MELRILIX.Document.ClientLogic.Classes.LogFunctions.WriteLog(ex);
            }
        }

        private void DocManagementPanel_Dirty(object sender, AddinExpress.MSO.ADXDirtyEventArgs e)
        {
            // Every Dirty query answers true, so Outlook always treats the page as changed.
            e.Dirty = true;
        }

        private void allClientsTabOption_CheckedChanged(object sender, EventArgs e)
        {            
            // CheckedChanged fires for both the radio being unchecked and the one being checked.
            // Only the checked one records and saves its index, but the restart label is shown in
            // both cases.
            if (allClientsTabOption.Checked == true)
            {
                this.selectedTabIndex = 0;
                UserSettings.Default.DefaultTabIndex = (byte)selectedTabIndex;
                UserSettings.Default.Save();
            }

            // Tells the host page that something changed, so Outlook enables Apply. This is
            // skipped when the panel runs standalone.
            if (_standAlone == false)
            {
                OnStatusChange();
            }

            RestartOutlookLabel.Visible = true;
        }

        /// <summary>
        /// Same steps as the All Clients handler, but this one records index 1.
        /// </summary>
        private void favoritesTabOption_CheckedChanged(object sender, EventArgs e)
        {
            if (favoritesTabOption.Checked == true)
            {
                this.selectedTabIndex = 1;
                UserSettings.Default.DefaultTabIndex = (byte)selectedTabIndex;
                UserSettings.Default.Save();
            }

            if (_standAlone == false)
            {
                OnStatusChange();
            }

            RestartOutlookLabel.Visible = true;
        }

        /// <summary>
        /// Same steps as the All Clients handler, but this one records index 2.
        /// </summary>
        private void recentFoldersTabOption_CheckedChanged(object sender, EventArgs e)
        {
            if (recentFoldersTabOption.Checked == true)
            {
                this.selectedTabIndex = 2;
                UserSettings.Default.DefaultTabIndex = (byte)selectedTabIndex; 
                UserSettings.Default.Save();
            }

            if (_standAlone == false)
            {
                OnStatusChange();
            }

            RestartOutlookLabel.Visible = true;
        }

        private void autoSaveEmailOption_CheckedChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }

        }

        /// <summary>
        /// Reports the change and shows the restart label. The new value is saved only in Apply.
        /// </summary>
        private void alphaFolderShownAfterOption_CheckedChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }

            RestartOutlookLabel.Visible = true;
        }

        /// <summary>
        /// The retention radios only report the change. They show no restart label, and the choice
        /// is saved only in Apply.
        /// </summary>
        private void keepEmailAfterSaveOption_CheckedChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }
        }

        private void deleteSavedEmailFromOutlookOption_CheckedChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }
        }

        /// <summary>
        /// Unlike the recent folder count, a change to this threshold also shows the restart label.
        /// </summary>
        private void showAlphaAfterCount_ValueChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }

            RestartOutlookLabel.Visible = true;
        }

        /// <summary>
        /// Reports the change without showing the restart label. The value is pushed to the live
        /// instance in Apply.
        /// </summary>
        private void recentFoldersShownCount_ValueChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }
        }

        /// <summary>
        /// The control enforces the 5 to 1380 minute range, so this handler never sees a value
        /// outside it.
        /// </summary>
        private void SyncInterval_ValueChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }

                RestartOutlookLabel.Visible = true;
        }

        /// <summary>
        /// This repeats the ValueChanged work when the control is clicked, including clicks that do
        /// not change the value.
        /// </summary>
        private void SyncInterval_Click(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }

                RestartOutlookLabel.Visible = true;
        }
        /// <summary>
        /// Reports the change only. Load also assigns this box, so opening the page can run this
        /// handler.
        /// </summary>
        private void RemoveAttachmentOnDetachOption_CheckedChanged(object sender, EventArgs e)
        {
            if (_standAlone == false)
            {
                OnStatusChange();
            }
        }



        #endregion


    }
}
