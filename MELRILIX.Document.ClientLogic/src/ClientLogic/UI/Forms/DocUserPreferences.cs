/*
 * Builds a settings dialog in code and moves the values of the session's DocumentUserSettings into
 * and out of it. InitializeComponent stacks thirteen labelled rows with AddRow, each 28 pixels
 * below the last, and places two extra controls beside their check boxes by hand. Load fills every
 * control from the settings and clamps most numbers into their control's range. OK requires the
 * three folders, copies every control back, saves the settings and only then closes the dialog.
 */
using System;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Forms
{
    /// <summary>
    /// The user's settings (UserSessionManager.CurrentInstance.DocUserSettings): the client list
    /// panel, the client list sync, the watched folders, temp files and logging. OK writes the
    /// values back and saves the settings file.
    /// </summary>
    public class DocUserPreferences : UIDialogBase
    {
        #region Declarations
        private System.Windows.Forms.ComboBox cboDefaultTab;
        private System.Windows.Forms.NumericUpDown numRecentFolders;
        private System.Windows.Forms.CheckBox chkShowAlpha;
        private System.Windows.Forms.NumericUpDown numShowAlphaCount;
        private System.Windows.Forms.NumericUpDown numClientSync;
        private System.Windows.Forms.CheckBox chkFullSync;
        private System.Windows.Forms.NumericUpDown numFullSyncHour;
        private System.Windows.Forms.ComboBox cboFullSyncAMPM;
        private System.Windows.Forms.TextBox txtTaxFolder;
        private System.Windows.Forms.TextBox txtScanFolder;
        private System.Windows.Forms.TextBox txtDropboxFolder;
        private System.Windows.Forms.NumericUpDown numDropboxInterval;
        private System.Windows.Forms.NumericUpDown numPurgeDays;
        private System.Windows.Forms.CheckBox chkViewOnlyWarning;
        private System.Windows.Forms.CheckBox chkLogging;
        private System.Windows.Forms.ComboBox cboLoggingLevel;
        /// <summary>
        /// Top edge of the next row; AddRow adds 28 after each row, and InitializeComponent sizes
        /// the form from the final value.
        /// </summary>
        private int rowTop = 82;
        #endregion

        public DocUserPreferences()
        {
            InitializeComponent();
        }

        #region Designer generated code
        /// <summary>
        /// Thirteen rows starting at 82 leave rowTop at 446, so the bottom band lands at 452 and
        /// the client height is 488. OK gets DialogResult None so a click (or Enter, as the base's
        /// AcceptButton) does not close the dialog; cmdOk_Click closes it only after validation.
        /// The full-sync hour and AM/PM boxes reuse the check box's Top, which AddRow has already
        /// set, and the check box is narrowed so they fit to its right on the same row.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTopContainer.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            this.lblSubTitle.Text = "Settings";
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);

            this.cboDefaultTab = (ComboBox)AddRow("Open &tab", new ComboBox(), null);
            this.cboDefaultTab.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDefaultTab.Items.AddRange(new object[] { "All Clients", "Favorites", "Recent Folders" });
            this.numRecentFolders = (NumericUpDown)AddRow("&Recent folders shown", NewNumber(0, 255), null);
            this.chkShowAlpha = (CheckBox)AddRow("", NewCheck("Group clients by &first letter"), null);
            this.numShowAlphaCount = (NumericUpDown)AddRow("...past this many clients", NewNumber(0, 100000), null);
            this.numClientSync = (NumericUpDown)AddRow("Client list &sync (minutes)", NewNumber(1, 1380), null);
            this.chkFullSync = (CheckBox)AddRow("", NewCheck("Full client list sync daily at"), null);
            this.numFullSyncHour = NewNumber(1, 12);
            this.cboFullSyncAMPM = new ComboBox();
            this.cboFullSyncAMPM.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFullSyncAMPM.Items.AddRange(new object[] { "AM", "PM" });
            this.chkFullSync.Width = 190;
            this.numFullSyncHour.SetBounds(330, this.chkFullSync.Top, 50, 21);
            this.cboFullSyncAMPM.SetBounds(388, this.chkFullSync.Top, 60, 21);
            this.Controls.Add(this.numFullSyncHour);
            this.Controls.Add(this.cboFullSyncAMPM);
            this.txtTaxFolder = (TextBox)AddRow("Ta&x folder", new TextBox(), new Button());
            this.txtScanFolder = (TextBox)AddRow("Sc&an folder", new TextBox(), new Button());
            this.txtDropboxFolder = (TextBox)AddRow("&Drop-Box folder", new TextBox(), new Button());
            this.numDropboxInterval = (NumericUpDown)AddRow("Drop-Box check (seconds)", NewNumber(0, 3600), null);
            this.numPurgeDays = (NumericUpDown)AddRow("Keep temp files (&days)", NewNumber(0, 365), null);
            this.chkViewOnlyWarning = (CheckBox)AddRow("", NewCheck("&Warn when opening a read-only copy"), null);
            this.chkLogging = (CheckBox)AddRow("", NewCheck("&Logging, level"), null);
            this.cboLoggingLevel = new ComboBox();
            this.cboLoggingLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLoggingLevel.Items.AddRange(Enum.GetNames(typeof(LoggingLevel)));
            this.chkLogging.Width = 120;
            this.cboLoggingLevel.SetBounds(260, this.chkLogging.Top, 188, 21);
            this.Controls.Add(this.cboLoggingLevel);

            this.pnlBottom.Location = new System.Drawing.Point(-14, rowTop + 6);
            this.ClientSize = new System.Drawing.Size(465, rowTop + 42);
            this.Name = "DocUserPreferences";
            this.Text = "Settings";
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlTopContainer.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Load += new System.EventHandler(this.DocUserPreferences_Load);
        }

        /// <summary>
        /// Adds one labelled row; a browse button, when given, picks a folder for a text field.
        /// </summary>
        private Control AddRow(string text, Control field, Button browse)
        {
            // The label sits 2 pixels below its field's top and spans x 5 to 130, just left of the
            // field at 136.
            Label label = new Label();
            label.Location = new System.Drawing.Point(5, rowTop + 2);
            label.Size = new System.Drawing.Size(125, 16);
            label.Text = text;
            field.Location = new System.Drawing.Point(136, rowTop);
            // With a browse button the field is 280 wide and ends at 416; the button then runs
            // from 420 to 448, the same right edge as a 312-wide field.
            field.Size = new System.Drawing.Size(browse == null ? 312 : 280, 21);
            this.Controls.Add(label);
            this.Controls.Add(field);
            if (browse != null)
            {
                browse.SetBounds(420, rowTop, 28, 23);
                browse.Text = "...";
                // The handler captures this row's field: the folder dialog opens at the field's
                // current text, and the field changes only when the user confirms with OK.
                browse.Click += delegate
                {
                    using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
                    {
                        folderDialog.SelectedPath = field.Text;
                        if (folderDialog.ShowDialog(this) == DialogResult.OK)
                            field.Text = folderDialog.SelectedPath;
                    }
                };
                this.Controls.Add(browse);
            }
            // Advances to the next row, so the order of AddRow calls is the order of rows on
            // screen.
            rowTop += 28;
            return field;
        }

        /// <summary>
        /// These bounds limit what the user can enter and are also the range InRange clamps stored
        /// values into.
        /// </summary>
        private static NumericUpDown NewNumber(int minimum, int maximum)
        {
            NumericUpDown number = new NumericUpDown();
            number.Minimum = minimum;
            number.Maximum = maximum;
            return number;
        }

        private static CheckBox NewCheck(string text)
        {
            CheckBox check = new CheckBox();
            check.Text = text;
            return check;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Setting a NumericUpDown Value outside Minimum..Maximum throws, so stored values are
        /// clamped first; for the 1–1380 sync box, a stored 0 shows as 1 and 2000 as 1380.
        /// </summary>
        private static decimal InRange(NumericUpDown number, int value)
        {
            return Math.Max(number.Minimum, Math.Min(number.Maximum, value));
        }

        private void DocUserPreferences_Load(object sender, EventArgs e)
        {
            DocumentUserSettings settings = UserSessionManager.CurrentInstance.DocUserSettings;
            // An index past the list, such as a stored 5, falls back to 0, "All Clients".
            cboDefaultTab.SelectedIndex = settings.DefaultTabIndex < cboDefaultTab.Items.Count ? settings.DefaultTabIndex : 0;
            // No clamping here; the 0–255 range of this control is the full range of the byte it
            // is saved back as.
            numRecentFolders.Value = settings.RecentClientsShown;
            chkShowAlpha.Checked = settings.ShowAlphaAfterClientCountEnabled;
            numShowAlphaCount.Value = InRange(numShowAlphaCount, settings.ShowAlphaAfterClientCount);
            numClientSync.Value = InRange(numClientSync, settings.ClientSyncTimerMinuteCount);
            chkFullSync.Checked = settings.FullClientListSyncEnabled;
            numFullSyncHour.Value = InRange(numFullSyncHour, settings.FullClientListSyncTimeOfDay);
            // Only an exact "PM" selects PM; null, empty or any other text shows AM.
            cboFullSyncAMPM.SelectedIndex = settings.FullClientListSyncAMPM == "PM" ? 1 : 0;
            txtTaxFolder.Text = settings.TaxWatcherFolder;
            txtScanFolder.Text = settings.ScanWatcherFolder;
            txtDropboxFolder.Text = settings.DropboxWatcherFolder;
            numDropboxInterval.Value = InRange(numDropboxInterval, settings.UploadWatcherSyncInterval);
            numPurgeDays.Value = InRange(numPurgeDays, settings.TempFilePurgeDayCount);
            chkViewOnlyWarning.Checked = settings.ShowViewOnlyWarning;
            chkLogging.Checked = settings.IsLoggingEnabled;
            // The stored level is a name; a null or unknown name shows Normal, so the list always
            // has a selection for OK to save back.
            cboLoggingLevel.SelectedItem = Enum.IsDefined(typeof(LoggingLevel), settings.LoggingLevel ?? string.Empty) ? settings.LoggingLevel : LoggingLevel.Normal.ToString();
        }

        /// <summary>
        /// The settings object is modified only after validation passes, so cancelling or failing
        /// validation leaves every stored value as it was.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The session creates the three folders at sign-in, so none may be left empty.
            if (txtTaxFolder.Text.Trim().Length == 0 || txtScanFolder.Text.Trim().Length == 0 || txtDropboxFolder.Text.Trim().Length == 0)
            {
                // Returning here keeps the dialog open because OK's DialogResult is None.
                MessageBox.Show(this, "Please enter the tax, scan and Drop-Box folders.", this.Text);
                return;
            }
            DocumentUserSettings settings = UserSessionManager.CurrentInstance.DocUserSettings;
            // Load always selects an index from 0 to 2, so the byte cast cannot go negative.
            settings.DefaultTabIndex = (byte)cboDefaultTab.SelectedIndex;
            settings.RecentClientsShown = (byte)numRecentFolders.Value;
            settings.ShowAlphaAfterClientCountEnabled = chkShowAlpha.Checked;
            settings.ShowAlphaAfterClientCount = (int)numShowAlphaCount.Value;
            settings.ClientSyncTimerMinuteCount = (int)numClientSync.Value;
            settings.FullClientListSyncEnabled = chkFullSync.Checked;
            settings.FullClientListSyncTimeOfDay = (int)numFullSyncHour.Value;
            // Saves "AM" or "PM", the two texts Load recognises.
            settings.FullClientListSyncAMPM = (string)cboFullSyncAMPM.SelectedItem;
            // Folders are saved trimmed, the same text the emptiness check above looked at.
            settings.TaxWatcherFolder = txtTaxFolder.Text.Trim();
            settings.ScanWatcherFolder = txtScanFolder.Text.Trim();
            settings.DropboxWatcherFolder = txtDropboxFolder.Text.Trim();
            settings.UploadWatcherSyncInterval = (int)numDropboxInterval.Value;
            settings.TempFilePurgeDayCount = (int)numPurgeDays.Value;
            settings.ShowViewOnlyWarning = chkViewOnlyWarning.Checked;
            settings.IsLoggingEnabled = chkLogging.Checked;
            // Saves the enum name as text, the form Load reads with Enum.IsDefined.
            settings.LoggingLevel = (string)cboLoggingLevel.SelectedItem;
            // Save runs before DialogResult is set; setting DialogResult to OK is what closes the
            // modal dialog.
            settings.Save();
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
