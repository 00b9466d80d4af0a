/*
 * A hidden tray form keeps a document-client session running in the background and reacts to the
 * user's folders and timers. On load, login or a settings change, UpdateDocUserPreferences
 * rebuilds the tax, scan, drop-box and engagement watchers and starts the timers. Drop-box and
 * engagement file events only add full paths to dropboxWatcherUploadCache; the drop-box timer then
 * filters idle files, offers them in one AddDocument dialog and, on OK, moves them into a Complete
 * subfolder. The client-list cache sync is a state machine kept in NextSyncAction and the
 * sync-character fields: each tick starts one asynchronous cache-agent call, and its callback
 * commits and restarts the timer. Other timers rebuild the whole client list at a chosen hour and
 * purge temp files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Remoting.Activation;

using MELRILIX.Document.Services.Entity;

using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.ClientLogic;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.UI.Forms;

namespace DocumentServiceNotify
{
    /// <summary>
    /// With Opacity 0, no taskbar entry, no border and a minimized start, the form is never seen;
    /// only the tray icon and its context menu face the user.
    /// </summary>
    public class DocServiceNotify : Form
    {
        #region Designer Fields
        /// <summary>
        /// Holds the context menu, tray icon and the four Forms timers, so Dispose releases them
        /// together; the watchers and the event log are not added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip docServiceContextMenu;
        private System.Windows.Forms.ToolStripMenuItem Login;
        private System.Windows.Forms.ToolStripMenuItem Logout;
        private System.Windows.Forms.NotifyIcon documentServiceSysTrayIcon;
        /// <summary>
        /// Null until the first UpdateDocUserPreferences; each later call disposes it and starts a
        /// new one on the current tax folder.
        /// </summary>
        private MELRILIX.Document.ClientLogic.Classes.TaxDocumentWatcher taxFolderWatcher;
        private System.Diagnostics.EventLog PfxDocumentClient;
        private MELRILIX.Document.ClientLogic.Classes.ScanDocumentWatcher scanFolderWatcher;
        /// <summary>
        /// The only timer the designer enables, at 90000 ms; its tick does nothing while no user is
        /// logged in.
        /// </summary>
        private System.Windows.Forms.Timer clientListSyncTimer;
        /// <summary>
        /// The designer instance has no Path; UpdateDocUserPreferences replaces it with a watcher
        /// on the drop-box folder.
        /// </summary>
        private System.IO.FileSystemWatcher documentUploadWatcher;
        /// <summary>
        /// Set to 3000 ms by the designer but started only by UpdateDocUserPreferences, which also
        /// resets its interval from the settings.
        /// </summary>
        private System.Windows.Forms.Timer dropboxWatcherSyncTimer;
        private System.Windows.Forms.ToolStripMenuItem userPreferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Its interval is ClientSyncTimerMinuteCount minutes, set in UpdateDocUserPreferences
        /// before it starts.
        /// </summary>
        private System.Windows.Forms.Timer clientListFullSyncTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem syncClientListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncDataFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Replaced in UpdateDocUserPreferences by a watcher on the fixed engagement folder; only
        /// its Created event does any work.
        /// </summary>
        private System.IO.FileSystemWatcher engagementWatcher;
        /// <summary>
        /// Ticks every 60000 ms once started; the purge itself is gated by the day count in the
        /// settings.
        /// </summary>
        private System.Windows.Forms.Timer purgeTempTimer;
        #endregion

        #region Instance Variables
        private List<string> taxWatcherUploadCache = new List<string>();
        private List<string> scanWatcherUploadCache = new List<string>();
        /// <summary>
        /// Full paths waiting to be offered for upload, fed by both the drop-box and the engagement
        /// watcher. Created and Renamed skip paths already present, so each path appears at most
        /// once; it leaves the list on Deleted, on a rename away, or after an upload is confirmed.
        /// </summary>
        private List<string> dropboxWatcherUploadCache = new List<string>();
        /// <summary>
        /// Passed as the state object to every BeginInvoke in ClientListSync. Its Get methods run
        /// on a pool thread, while CommitCacheChanges runs on the UI thread in
        /// ClientListUpdateCallback.
        /// </summary>
        private ClientListCacheAgent cacheAgent = new ClientListCacheAgent();
        /// <summary>
        /// The AlphaClients stage sends one entry per tick, in this order, to
        /// GetClientsForClientList, and wraps from the last entry back to the first. The entries
        /// are passed as they stand and must stay distinct, because the next one is found with
        /// Array.IndexOf.
        /// </summary>
        private string[] AlphaChars = new string[] { 
			"1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
			"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z",
			"~", "`", "!", "#", "$", "[%]", "^", "&", "(", ")", "_", "-", "+", "=", "[[]", "[]]", "{", "}", ";", "''", ",", "."};

        /// <summary>
        /// Set together with NextSyncAction in each stage; the AlphaClients stage reads Last and
        /// Next to tell when a full pass over AlphaChars has ended.
        /// </summary>
        private ClientListSyncStage LastSyncAction { get; set; }
        private ClientListSyncStage NextSyncAction { get; set; }
        /// <summary>
        /// The character sent on the previous AlphaClients tick; null until the first such tick.
        /// </summary>
        private string LastClientSyncCharacter { get; set; }
        /// <summary>
        /// Reset to the first AlphaChars entry by UpdateDocUserPreferences, so every rebuild of the
        /// watchers starts a fresh pass.
        /// </summary>
        private string NextClientSyncCharacter { get; set; }
        private string LastClientSyncCompanyRow { get; set; }
        private string NextClientSyncCompanyRow { get; set; }
        
        #endregion
        #region Form Events
        /// <summary>
        /// Only builds the designer parts; the session work waits for the Load event.
        /// </summary>
        public DocServiceNotify()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer wiring. clientListSyncTimer is enabled here; the drop-box, full-sync and purge
        /// timers stay off until UpdateDocUserPreferences starts them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocServiceNotify));
            this.docServiceContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Login = new System.Windows.Forms.ToolStripMenuItem();
            this.Logout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.userPreferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncClientListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncDataFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentServiceSysTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.PfxDocumentClient = new System.Diagnostics.EventLog();
            this.clientListSyncTimer = new System.Windows.Forms.Timer(this.components);
            this.documentUploadWatcher = new System.IO.FileSystemWatcher();
            this.dropboxWatcherSyncTimer = new System.Windows.Forms.Timer(this.components);
            this.clientListFullSyncTimer = new System.Windows.Forms.Timer(this.components);
            this.engagementWatcher = new System.IO.FileSystemWatcher();
            this.purgeTempTimer = new System.Windows.Forms.Timer(this.components);
            this.docServiceContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PfxDocumentClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentUploadWatcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.engagementWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // docServiceContextMenu
            // 
            this.docServiceContextMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.docServiceContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Login,
            this.Logout,
            this.toolStripSeparator1,
            this.userPreferencesToolStripMenuItem,
            this.syncClientListToolStripMenuItem,
            this.syncDataFilesToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.docServiceContextMenu.Name = "docServiceContextMenu";
            this.docServiceContextMenu.Size = new System.Drawing.Size(155, 148);
            this.docServiceContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.docServiceContextMenu_Opening);
            // 
            // Login
            // 
            this.Login.Name = "Login";
            this.Login.Size = new System.Drawing.Size(154, 22);
            this.Login.Text = "Login";
            this.Login.Click += new System.EventHandler(this.Login_Click);
            // 
            // Logout
            // 
            this.Logout.Name = "Logout";
            this.Logout.Size = new System.Drawing.Size(154, 22);
            this.Logout.Text = "Logout";
            this.Logout.Click += new System.EventHandler(this.Logout_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // userPreferencesToolStripMenuItem
            // 
            this.userPreferencesToolStripMenuItem.Name = "userPreferencesToolStripMenuItem";
            this.userPreferencesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.userPreferencesToolStripMenuItem.Text = "Settings";
            this.userPreferencesToolStripMenuItem.Click += new System.EventHandler(this.userPreferencesToolStripMenuItem_Click);
            // 
            // syncClientListToolStripMenuItem
            // 
            this.syncClientListToolStripMenuItem.Name = "syncClientListToolStripMenuItem";
            this.syncClientListToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.syncClientListToolStripMenuItem.Text = "Sync Client List";
            this.syncClientListToolStripMenuItem.Click += new System.EventHandler(this.syncClientListToolStripMenuItem_Click);
            // 
            // syncDataFilesToolStripMenuItem
            // 
            this.syncDataFilesToolStripMenuItem.Name = "syncDataFilesToolStripMenuItem";
            this.syncDataFilesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.syncDataFilesToolStripMenuItem.Text = "Sync Data Files";
            this.syncDataFilesToolStripMenuItem.Click += new System.EventHandler(this.syncDataFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(151, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // documentServiceSysTrayIcon
            // 
            this.documentServiceSysTrayIcon.BalloonTipText = "Allows a ProSystem fx Document user to login without\r\nopening ProSystem fx Document Explorer.";
            this.documentServiceSysTrayIcon.ContextMenuStrip = this.docServiceContextMenu;
            this.documentServiceSysTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("documentServiceSysTrayIcon.Icon")));
            this.documentServiceSysTrayIcon.Text = "ProSystem fx Document Client Service";
            this.documentServiceSysTrayIcon.Visible = true;
            this.documentServiceSysTrayIcon.DoubleClick += new System.EventHandler(this.documentServiceSysTrayIcon_DoubleClick);
            // 
            // PfxDocumentClient
            // 
            this.PfxDocumentClient.Log = "Pfx Document Client";
            this.PfxDocumentClient.Source = "PfxDocumentClient";
            this.PfxDocumentClient.SynchronizingObject = this;
            // 
            // clientListSyncTimer
            // 
            this.clientListSyncTimer.Enabled = true;
            this.clientListSyncTimer.Interval = 90000;
            this.clientListSyncTimer.Tick += new System.EventHandler(this.clientListSyncTimer_Tick);
            // 
            // documentUploadWatcher
            // 
            this.documentUploadWatcher.EnableRaisingEvents = true;
            this.documentUploadWatcher.NotifyFilter = ((System.IO.NotifyFilters)((((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.Attributes)
                        | System.IO.NotifyFilters.Size)
                        | System.IO.NotifyFilters.LastWrite)
                        | System.IO.NotifyFilters.LastAccess));
            this.documentUploadWatcher.SynchronizingObject = this;
            this.documentUploadWatcher.Renamed += new System.IO.RenamedEventHandler(this.documentUploadWatcher_Renamed);
            this.documentUploadWatcher.Deleted += new System.IO.FileSystemEventHandler(this.documentUploadWatcher_Deleted);
            this.documentUploadWatcher.Created += new System.IO.FileSystemEventHandler(this.documentUploadWatcher_Created);
            this.documentUploadWatcher.Changed += new System.IO.FileSystemEventHandler(this.documentUploadWatcher_Changed);
            // 
            // dropboxWatcherSyncTimer
            // 
            this.dropboxWatcherSyncTimer.Interval = 3000;
            this.dropboxWatcherSyncTimer.Tick += new System.EventHandler(this.dropboxWatcherSyncTimer_Tick);
            // 
            // clientListFullSyncTimer
            // 
            this.clientListFullSyncTimer.Interval = 60000;
            this.clientListFullSyncTimer.Tick += new System.EventHandler(this.clientListFullSyncTimer_Tick);
            // 
            // engagementWatcher
            // 
            this.engagementWatcher.EnableRaisingEvents = true;
            this.engagementWatcher.NotifyFilter = ((System.IO.NotifyFilters)((((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.Attributes)
                        | System.IO.NotifyFilters.Size)
                        | System.IO.NotifyFilters.LastWrite)
                        | System.IO.NotifyFilters.LastAccess));
            this.engagementWatcher.SynchronizingObject = this;
            this.engagementWatcher.Renamed += new System.IO.RenamedEventHandler(this.engagementWatcher_Renamed);
            this.engagementWatcher.Deleted += new System.IO.FileSystemEventHandler(this.engagementWatcher_Deleted);
            this.engagementWatcher.Created += new System.IO.FileSystemEventHandler(this.engagementWatcher_Created);
            this.engagementWatcher.Changed += new System.IO.FileSystemEventHandler(this.engagementWatcher_Changed);
            // 
            // purgeTempTimer
            // 
            this.purgeTempTimer.Interval = 60000;
            this.purgeTempTimer.Tick += new System.EventHandler(this.purgeTempTimer_Tick);
            // 
            // DocServiceNotify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocServiceNotify";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ProSystem fx Document Watcher";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.DocServiceNotify_Load);
            this.docServiceContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PfxDocumentClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentUploadWatcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.engagementWatcher)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region DocService Notify Methods

        /// <summary>
        /// Runs only when a session already counts as logged in when the form loads, for example
        /// through stored credentials. PerformLoginTasks repeats StartUserSession and
        /// UpdateDocUserPreferences, so the watchers are built twice and the second build disposes
        /// the first.
        /// </summary>
        private void DocServiceNotify_Load(object sender, EventArgs e)
        {

            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                UserSessionManager.CurrentInstance.StartUserSession();

                this.UpdateDocUserPreferences();

                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Ready)
                {
                    try
                    {
                        // Documents are synced only when the service reports Ready. Failures are
                        // logged and not rethrown, so the login tasks and the purge check still
                        // run.
                        DocumentClientFunctions.SyncronizeDocuments();
                    }
                    catch (Exception ex)
                    {
                        LogFunctions.WriteLog(ex, false);
                    }
                }
                PerformLoginTasks();
                // Runs after the settings are loaded, since CheckAutoPurge skips the purge while
                // DocUserSettings is null.
                CheckAutoPurge();
            }


        }

        /// <summary>
        /// A double-click first tries a silent login when no user is logged in, then opens the
        /// settings dialog.
        /// </summary>
        private void documentServiceSysTrayIcon_DoubleClick(object sender, EventArgs e)
        {
            if (!UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                string userId = string.Empty;
                string password = string.Empty;

                try
                {
                    // Any failure here is ignored and leaves both strings empty, and the GetToken
                    // call below still runs with them.
                    UserSessionManager.CurrentInstance.DocService.GetAutologinCredentials(out userId, out password);
                }
                catch { }

                // userId goes in by ref, so GetToken may replace it.
                UserSessionManager.CurrentInstance.DocService.GetToken(ref userId, password);
                // Loads the user's settings and client list and starts the watchers, as Login does.
                PerformLoginTasks();
            }
            // Checked again because the login attempt above may have failed, in which case nothing
            // more happens.
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {

                // Builds Personal\<folder>\<UserId>\DocumentUserSettings.xml, where <folder> is
                // DocumentClient only when UserSettingsFolder is null. An empty string is used as
                // it stands.
                UserSessionManager.CurrentInstance.DocUserSettings.CurrentUserSettingsPath = Environment.GetFolderPath
                      (Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar +
                      (UserSessionManager.CurrentInstance.DocUserSettings.UserSettingsFolder == null ? "DocumentClient" : UserSessionManager.CurrentInstance.DocUserSettings.UserSettingsFolder) +
                      System.IO.Path.DirectorySeparatorChar +
                      UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar +
                      "DocumentUserSettings.xml";

                DocUserPreferences userPreferences = new DocUserPreferences();

                // Watchers and timers are rebuilt only after OK, as after the Settings menu item.
                if (userPreferences.ShowDialog() == DialogResult.OK)
                {
                    UserSessionManager.CurrentInstance.DocUserSettings.Save();
                    this.UpdateDocUserPreferences();
                }
            }
        }

        /// <summary>
        /// Purges when at least TempFilePurgeDayCount days have passed since TempFilePurgeLastRun.
        /// For example, with a count of 7 and a last run 8 days ago, 7 days &lt;= 8 days, so it
        /// purges; a count of 0 purges on every call. Unlike purgeTempTimer_Tick, it does not
        /// record the run time.
        /// </summary>
        private void CheckAutoPurge()
        {
            if (UserSessionManager.CurrentInstance.DocUserSettings != null)
            {
                TimeSpan dayCount = new TimeSpan(UserSessionManager.CurrentInstance.DocUserSettings.TempFilePurgeDayCount, 0, 0, 0, 0);
                TimeSpan DeltaTime = DateTime.Now - UserSessionManager.CurrentInstance.DocUserSettings.TempFilePurgeLastRun;

                if (dayCount <= DeltaTime)
                {
                    DocumentClientFunctions.PurgeTempFiles();
                }
            }
        }

        /// <summary>
        /// Once ClientListSync has run, this timer stays stopped until the async callback restarts
        /// it, so sync calls never overlap.
        /// </summary>
        private void clientListSyncTimer_Tick(object sender, EventArgs e)
        {
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
                ClientListSync();
        }

        /// <summary>
        /// Changes to a file already queued need nothing here, since idleness is tested on the
        /// file's times at upload.
        /// </summary>
        private void documentUploadWatcher_Changed(object sender, FileSystemEventArgs e)
        {
        }

        /// <summary>
        /// A path already queued is not added twice.
        /// </summary>
        private void documentUploadWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if (!dropboxWatcherUploadCache.Contains(e.FullPath))
                dropboxWatcherUploadCache.Add(e.FullPath);            
        }

        /// <summary>
        /// Removing a path that is not queued leaves the list unchanged.
        /// </summary>
        private void documentUploadWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            dropboxWatcherUploadCache.Remove(e.FullPath);
        }

        /// <summary>
        /// The old name leaves the queue and the new name joins it, so a file renamed into the
        /// folder is queued even without a Created event.
        /// </summary>
        private void documentUploadWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            dropboxWatcherUploadCache.Remove(e.OldFullPath);
            if (!dropboxWatcherUploadCache.Contains(e.FullPath))
                dropboxWatcherUploadCache.Add(e.FullPath);
        }

        /// <summary>
        /// The timer is stopped during the upload because the dialog is modal and keeps pumping
        /// messages, so further ticks would otherwise start a second upload. The finally block
        /// restarts it even if the upload throws.
        /// </summary>
        private void dropboxWatcherSyncTimer_Tick(object sender, EventArgs e)
        {
            Timer st = (Timer)sender;
            if (dropboxWatcherUploadCache.Count > 0)
            {
                st.Stop();
                try
                {
                    this.UploadFileQueuesToDocument(dropboxWatcherUploadCache);
                }
                finally
                {
                    st.Start();
                }
            }
        }
        #endregion

        #region SysTray Context Menu Events

        /// <summary>
        /// The menu items follow the login state each time the menu opens, so only Login is usable
        /// while logged out.
        /// </summary>
        private void docServiceContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                this.Login.Enabled = false;
                this.Logout.Enabled = true;
                this.userPreferencesToolStripMenuItem.Enabled = true;
                this.syncClientListToolStripMenuItem.Enabled = true;
                this.syncDataFilesToolStripMenuItem.Enabled = true;

            }
            else
            {
                this.Login.Enabled = true;
                this.Logout.Enabled = false;
                this.userPreferencesToolStripMenuItem.Enabled = false;
                this.syncClientListToolStripMenuItem.Enabled = false;
                this.syncDataFilesToolStripMenuItem.Enabled = false;
            }
        }

        private void Login_Click(object sender, EventArgs e)
        {
            PerformLoginTasks();
        }

        /// <summary>
        /// Shared by Login, Load and the double-click. If StartUserSession does not log the user
        /// in, nothing else happens.
        /// </summary>
        private void PerformLoginTasks()
        {

            UserSessionManager.CurrentInstance.StartUserSession();

            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                this.UpdateDocUserPreferences();
            }
        }

        /// <summary>
        /// The settings are saved before they are set to null, and the session ends before the
        /// stored autologin credentials are removed. The watchers are disposed and the timers
        /// stopped; the next login builds new ones in UpdateDocUserPreferences.
        /// </summary>
        private void Logout_Click(object sender, EventArgs e)
        {
            UserSessionManager.CurrentInstance.DocUserSettings.Save();
            UserSessionManager.CurrentInstance.DocService.LogOff();
            UserSessionManager.CurrentInstance.DocService.RemoveAutologinCredentials();

            UserSessionManager.CurrentInstance.DocUserSettings = null;
            UserSessionManager.ClientList = null;
            // Stopped, not only dropped: a watcher left running would upload for nobody.
            if (this.taxFolderWatcher != null) this.taxFolderWatcher.Dispose();
            if (this.scanFolderWatcher != null) this.scanFolderWatcher.Dispose();
            this.documentUploadWatcher.Dispose();
            this.engagementWatcher.Dispose();
            this.dropboxWatcherSyncTimer.Stop();
            this.clientListSyncTimer.Stop();
            this.clientListFullSyncTimer.Stop();
            this.purgeTempTimer.Stop();
        }

        /// <summary>
        /// Builds every watcher and timer from the current settings and does nothing while logged
        /// out. Tax and scan delays come from UserSettings in seconds and are turned into
        /// milliseconds, for example 5 becomes 5000.
        /// </summary>
        void UpdateDocUserPreferences()
        {
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {

                #region Set up TaxDocument File Watcher

                // The watchers of the previous call are stopped, or they would go on uploading.
                if (taxFolderWatcher != null) taxFolderWatcher.Dispose();
                this.taxFolderWatcher = new TaxDocumentWatcher();
                this.taxFolderWatcher.WacthingDirectory = UserSessionManager.CurrentInstance.DocUserSettings.TaxWatcherFolder;
                this.taxFolderWatcher.FirstDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.TaxFileFirstDelay * 1000;
                this.taxFolderWatcher.SecondDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.TaxFileSecondDelay * 1000;
                this.taxFolderWatcher.Start();
                #endregion

                #region Set up ScanDocument File Watcher

                if (scanFolderWatcher != null) scanFolderWatcher.Dispose();
                this.scanFolderWatcher = new ScanDocumentWatcher();
                this.scanFolderWatcher.WacthingDirectory = UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder;
                this.scanFolderWatcher.FirstDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.ScanFileFirstDelay * 1000;
                this.scanFolderWatcher.SecondDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.ScanFileSecondDelay * 1000;
                this.scanFolderWatcher.Start();
                
                #endregion
                
                #region Set up DropBox Upload Watcher

                // The old watcher is disposed first, so only one watcher reports the drop-box
                // folder.
                if (documentUploadWatcher != null) documentUploadWatcher.Dispose();
                this.documentUploadWatcher = new FileSystemWatcher();
                // A watcher needs an existing folder, and a folder chosen in the settings may be new.
                this.documentUploadWatcher.Path = Directory.CreateDirectory(UserSessionManager.CurrentInstance.DocUserSettings.DropboxWatcherFolder).FullName;
                this.documentUploadWatcher.EnableRaisingEvents = true;
                this.documentUploadWatcher.NotifyFilter = (
                    NotifyFilters.FileName |
                    NotifyFilters.Attributes |
                    NotifyFilters.Size |
                    NotifyFilters.LastWrite |
                    NotifyFilters.LastAccess);
                // Its events are raised on the UI thread, which is where the queue list is read
                // and changed.
                this.documentUploadWatcher.SynchronizingObject = this;
                this.documentUploadWatcher.Renamed += new RenamedEventHandler(this.documentUploadWatcher_Renamed);
                this.documentUploadWatcher.Deleted += new FileSystemEventHandler(this.documentUploadWatcher_Deleted);
                this.documentUploadWatcher.Created += new FileSystemEventHandler(this.documentUploadWatcher_Created);
                this.documentUploadWatcher.Changed += new FileSystemEventHandler(this.documentUploadWatcher_Changed);

                #endregion

                #region Set up Eng Import Watcher

                if (engagementWatcher != null) engagementWatcher.Dispose();
                this.engagementWatcher = new FileSystemWatcher();
                // The engagement folder is fixed as Personal\DocumentClient\Watcher and does not
                // use the UserSettingsFolder setting. It is created on first use.
                this.engagementWatcher.Path = Directory.CreateDirectory(Environment.GetFolderPath
                      (Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar +
                      "DocumentClient" + System.IO.Path.DirectorySeparatorChar +
                      "Watcher").FullName;

                this.engagementWatcher.EnableRaisingEvents = true;
                this.engagementWatcher.NotifyFilter = (
                    NotifyFilters.FileName |
                    NotifyFilters.Attributes |
                    NotifyFilters.Size |
                    NotifyFilters.LastWrite |
                    NotifyFilters.LastAccess);
                this.engagementWatcher.SynchronizingObject = this;
                this.engagementWatcher.Renamed += new RenamedEventHandler(this.engagementWatcher_Renamed);
                this.engagementWatcher.Deleted += new FileSystemEventHandler(this.engagementWatcher_Deleted);
                this.engagementWatcher.Created += new FileSystemEventHandler(this.engagementWatcher_Created);
                this.engagementWatcher.Changed += new FileSystemEventHandler(this.engagementWatcher_Changed);

                #endregion


                // Publishes the scan and tax folders as static paths for use outside this form.
                PfxDocumentServices.UserScanFolderPath = UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder;
                PfxDocumentServices.UserTaxFolderPath = UserSessionManager.CurrentInstance.DocUserSettings.TaxWatcherFolder;


                // The drop-box folder was already created above; the tax and scan folders are
                // created here if missing.
                DirectoryInfo di1 = new DirectoryInfo(UserSessionManager.CurrentInstance.DocUserSettings.TaxWatcherFolder);
                DirectoryInfo di2 = new DirectoryInfo(UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder);
                DirectoryInfo di3 = new DirectoryInfo(UserSessionManager.CurrentInstance.DocUserSettings.DropboxWatcherFolder);
                if (!di1.Exists)
                    di1.Create();
                if (!di2.Exists)
                    di2.Create();
                if (!di3.Exists)
                    di3.Create();

                // The setting is in seconds: 10 gives 10000 ms, while 0 or less falls back to 500
                // ms.
                if (UserSessionManager.CurrentInstance.DocUserSettings.UploadWatcherSyncInterval < 1)
                    this.dropboxWatcherSyncTimer.Interval = 500;
                else
                    this.dropboxWatcherSyncTimer.Interval = 1000 * UserSessionManager.CurrentInstance.DocUserSettings.UploadWatcherSyncInterval;
                this.dropboxWatcherSyncTimer.Start();

                this.clientListSyncTimer.Start();
                // For example, 15 minutes gives 900000 ms. The setting must be at least 1, because
                // a Forms Timer does not accept an interval below 1.
                this.clientListFullSyncTimer.Interval = UserSessionManager.CurrentInstance.DocUserSettings.ClientSyncTimerMinuteCount * 60000;
                this.clientListFullSyncTimer.Start();
                this.purgeTempTimer.Start();


                // Every rebuild restarts the client-list cycle at Account with the first
                // character.
                this.NextSyncAction = ClientListSyncStage.Account;
                this.NextClientSyncCharacter = this.AlphaChars[0];
            }
        }

        #region Service file processing methods
        /// <summary>
        /// Builds a single-entry metadata array for one file. The account is the element of
        /// GetAccounts at the position given by the current user's AccountId. Client fields are
        /// filled only when clientInfo is given; the upload methods pass null, so their files carry
        /// no client.
        /// </summary>
        private MetadataEntity[] CreateMetadata(ClientRoutingInfo clientInfo, string uploadFile)
        {
            List<MetadataEntity> metadataList = new List<MetadataEntity>();

            MetadataEntity metaData = new MetadataEntity();

            AccountEntity account = ((List<AccountEntity>)UserSessionManager.CurrentInstance.DocService.GetAccounts())[UserSessionManager.CurrentInstance.DocService.CurrentUser.AccountId];
            metaData.AccountId = account.AccountId;


            if (clientInfo != null)
            {
                try
                {
                    // If GetClient fails, the client fields stay unset and the entry is still
                    // returned, with the failure only logged.
                    ClientEntity client = UserSessionManager.CurrentInstance.DocService.GetClient(clientInfo.OfficeId, clientInfo.ClientGuid);

                    metaData.ClientGuid = client.ClientGuid;
                    metaData.ClientId = client.ClientId;
                    metaData.ClientName = client.ClientName;
                    metaData.OrganizationCode = client.OrganizationCode;
                    metaData.OfficeId = clientInfo.OfficeId;

                }
                catch
                {
                    LogFunctions.WriteLog("Metadata was created without a specific client.");
                }
            }
            // DisplayName and FileName get the bare name, for example report.pdf, while
            // SourceFileName keeps the full path.
            metaData.CreatedDate = DateTime.Now;
            metaData.CreatedUser = UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId;
            metaData.DisplayName = Path.GetFileName(uploadFile);
            metaData.FileName = Path.GetFileName(uploadFile);
            metaData.FirmName = account.FirmName;
            metaData.SourceFileName = uploadFile;

            metadataList.Add(metaData);

            return metadataList.ToArray();
        }

        /// <summary>
        /// Offers every idle, plain file in the queue for upload in one dialog. A file qualifies
        /// only if it exists, has none of the excluded attributes, and its access, creation and
        /// write times are all more than 30 seconds old. For example, a file written at 10:00:00
        /// qualifies from 10:00:30. Paths that fail the test stay queued and are tested again on
        /// the next tick.
        /// </summary>
        private void UploadFileQueuesToDocument(List<string> watcherQueue)
        {

            List<System.IO.FileInfo> queuedFiles = new List<FileInfo>();

            foreach (string queueFile in watcherQueue)
            {
                FileInfo fileTest = new FileInfo(queueFile);

                if (fileTest.Exists &&
                    ((fileTest.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) &&
                    ((fileTest.Attributes & FileAttributes.Offline) != FileAttributes.Offline) &&
                    ((fileTest.Attributes & FileAttributes.System) != FileAttributes.System) &&
                    ((fileTest.Attributes & FileAttributes.SparseFile) != FileAttributes.SparseFile) &&
                    ((fileTest.Attributes & FileAttributes.Directory) != FileAttributes.Directory) &&
                    ((fileTest.Attributes & FileAttributes.Device) != FileAttributes.Device) &&
                    ((fileTest.Attributes & FileAttributes.ReadOnly) != FileAttributes.ReadOnly) &&
                    (fileTest.LastAccessTime < DateTime.Now.Subtract(new TimeSpan(0, 0, 30))) &&
                    (fileTest.CreationTime < DateTime.Now.Subtract(new TimeSpan(0, 0, 30))) &&
                    (fileTest.LastWriteTime < DateTime.Now.Subtract(new TimeSpan(0, 0, 30))))
                {
                    queuedFiles.Add(fileTest);
                }
            }
            if (queuedFiles.Count > 0)
            {
                // One dialog lists all qualifying files, each with its own metadata row.
                AddDocument addDocument = new AddDocument();

                for (int i = 0; i < queuedFiles.Count; i++)
                {
                    MetadataEntity[] metadatalist = this.CreateMetadata(null, queuedFiles[i].FullName);
                    addDocument.PopulateFileToGrid(metadatalist, "");
                }
                addDocument.ShowDialog();

                // On any other result the files stay queued and will be offered again on the next
                // tick.
                if (addDocument.DialogResult == DialogResult.OK)
                {
                    for (int i = 0; i < queuedFiles.Count; i++)
                    {
                        // Dequeued first so the file is not offered again.
                        watcherQueue.Remove(queuedFiles[i].FullName);

                        // The Complete folder sits beside the file, so a file at Drop\a.pdf moves
                        // to Drop\Complete\a.pdf.
                        string completeFolder = queuedFiles[i].DirectoryName +
                            System.IO.Path.DirectorySeparatorChar + "Complete";

                        DirectoryInfo completeDI = new DirectoryInfo(completeFolder);

                        if (!completeDI.Exists)
                            completeDI.Create();

                        string completeFile = completeDI.FullName + System.IO.Path.DirectorySeparatorChar + queuedFiles[i].Name;

                        try
                        {
                            queuedFiles[i].MoveTo(completeFile);
                        }
                        catch
                        {
                            // Fallback when the plain move fails, for example because Complete
                            // already holds a file of that name. The short date and time are
                            // inserted before the extension, with '/' and ':' replaced by '.',
                            // giving "name(<date>-<time>).ext". The text depends on the current
                            // culture, and the time has second resolution.
                            string repExtension = "(" + DateTime.Now.ToShortDateString().Replace('/', '.') +
                                "-" + DateTime.Now.ToLongTimeString().Replace(':', '.') + ")" +
                                queuedFiles[i].Extension;
                            // This second move has no handler of its own; if it fails, the
                            // exception leaves the method, and the remaining files are neither
                            // moved nor dequeued.
                            string completeFileRep = completeDI.FullName + Path.DirectorySeparatorChar +
                                Path.GetFileNameWithoutExtension(queuedFiles[i].Name) + repExtension;
                            queuedFiles[i].MoveTo(completeFileRep);
                        }


                    }
                    addDocument.Dispose();

                }
            }


        }

        /// <summary>
        /// Offers a single path through the same dialog and move steps without touching any queue.
        /// The thresholds differ: access and creation times must be over 3 seconds old and the
        /// write time over 32 seconds old. For example, a file written 20 seconds ago is skipped.
        /// </summary>
        private void UploadFileQueuesToDocument(string filepath)
        {

            List<System.IO.FileInfo> queuedFiles = new List<FileInfo>();


            FileInfo fileTest = new FileInfo(filepath);

            if (fileTest.Exists &&
                ((fileTest.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) &&
                ((fileTest.Attributes & FileAttributes.Offline) != FileAttributes.Offline) &&
                ((fileTest.Attributes & FileAttributes.System) != FileAttributes.System) &&
                ((fileTest.Attributes & FileAttributes.SparseFile) != FileAttributes.SparseFile) &&
                ((fileTest.Attributes & FileAttributes.Directory) != FileAttributes.Directory) &&
                ((fileTest.Attributes & FileAttributes.Device) != FileAttributes.Device) &&
                ((fileTest.Attributes & FileAttributes.ReadOnly) != FileAttributes.ReadOnly) &&
                (fileTest.LastAccessTime < DateTime.Now.Subtract(new TimeSpan(0, 0, 3))) &&
                (fileTest.CreationTime < DateTime.Now.Subtract(new TimeSpan(0, 0, 3))) &&
                (fileTest.LastWriteTime < DateTime.Now.Subtract(new TimeSpan(0, 0, 32))))
            {
                queuedFiles.Add(fileTest);
            }

            if (queuedFiles.Count > 0)
            {
                AddDocument addDocument = new AddDocument();

                for (int i = 0; i < queuedFiles.Count; i++)
                {
                    MetadataEntity[] metadatalist = this.CreateMetadata(null, queuedFiles[i].FullName);
                    addDocument.PopulateFileToGrid(metadatalist, "");
                }
                addDocument.ShowDialog();

                if (addDocument.DialogResult == DialogResult.OK)
                {
                    for (int i = 0; i < queuedFiles.Count; i++)
                    {
                        string completeFolder = queuedFiles[i].DirectoryName +
                            System.IO.Path.DirectorySeparatorChar + "Complete";

                        DirectoryInfo completeDI = new DirectoryInfo(completeFolder);

                        if (!completeDI.Exists)
                            completeDI.Create();

                        string completeFile = completeDI.FullName + System.IO.Path.DirectorySeparatorChar + queuedFiles[i].Name;

                        try
                        {
                            queuedFiles[i].MoveTo(completeFile);
                        }
                        catch
                        {
                            // Same fallback name as the list version: the short date and long time
                            // are placed before the extension.
                            string repExtension = "(" + DateTime.Now.ToShortDateString().Replace('/', '.') +
                                "-" + DateTime.Now.ToLongTimeString().Replace(':', '.') + ")" +
                                queuedFiles[i].Extension;
                            string completeFileRep = completeDI.FullName + Path.DirectorySeparatorChar +
                                Path.GetFileNameWithoutExtension(queuedFiles[i].Name) + repExtension;
                            queuedFiles[i].MoveTo(completeFileRep);
                        }
                    }
                    addDocument.Dispose();

                }
            }


        }
        #endregion


        #region Client List Syncronization

        /// <summary>
        /// Runs one stage per tick and stops the timer until the callback restarts it. The cycle
        /// runs Account, Office, Companies, then AlphaClients with one character per tick over all
        /// of AlphaChars, then ClientGroups, and back to Account.
        /// </summary>
        private void ClientListSync()
        {
            this.clientListSyncTimer.Stop();

            switch (this.NextSyncAction)
            {
                case ClientListSyncStage.AlphaClients:
                    {
                        ClientListAlphaUpdateDelegate clientsUpdater = new ClientListAlphaUpdateDelegate(this.cacheAgent.GetClientsForClientList);
                        AsyncCallback returnDelegate = new AsyncCallback(this.ClientListUpdateCallback);
                        // Runs on a pool thread; the callback receives the result when it ends.
                        clientsUpdater.BeginInvoke(NextClientSyncCharacter, returnDelegate, this.cacheAgent);
                        // True on the tick after the last character was sent, when Next has
                        // wrapped to the first entry. That tick sends the first character again
                        // and then moves on to ClientGroups.
                        if (this.NextClientSyncCharacter == this.AlphaChars[0] && this.LastClientSyncCharacter == this.AlphaChars[this.AlphaChars.Length - 1])
                        {
                            this.NextSyncAction = ClientListSyncStage.ClientGroups;
                            this.LastSyncAction = ClientListSyncStage.AlphaClients;
                        }
                        this.LastClientSyncCharacter = this.NextClientSyncCharacter;
                        // Advances to the next entry, or back to the first after the last one.
                        this.NextClientSyncCharacter = this.NextClientSyncCharacter == this.AlphaChars[this.AlphaChars.Length - 1] ? this.AlphaChars[0] : this.AlphaChars[Array.IndexOf<string>(this.AlphaChars, this.NextClientSyncCharacter) + 1];
                    } break;
                case ClientListSyncStage.Account:
                    {
                        ClientListAccountUpdateDelegate clientsUpdater = new ClientListAccountUpdateDelegate(this.cacheAgent.GetAccountsForClientList);
                        AsyncCallback returnDelegate = new AsyncCallback(this.ClientListUpdateCallback);
                        // Account and the later single-call stages share the delegate type that
                        // takes no character.
                        clientsUpdater.BeginInvoke(returnDelegate, this.cacheAgent);
                        this.LastSyncAction = ClientListSyncStage.Account;
                        this.NextSyncAction = ClientListSyncStage.Office;
                    } break;
                case ClientListSyncStage.Office:
                    {
                        ClientListAccountUpdateDelegate clientsUpdater = new ClientListAccountUpdateDelegate(this.cacheAgent.GetOfficesForClientList);
                        AsyncCallback returnDelegate = new AsyncCallback(this.ClientListUpdateCallback);
                        clientsUpdater.BeginInvoke(returnDelegate, this.cacheAgent);
                        this.NextSyncAction = ClientListSyncStage.Companies;
                        this.LastSyncAction = ClientListSyncStage.Office;
                    } break;
                case ClientListSyncStage.Companies:
                    {
                        ClientListAccountUpdateDelegate clientsUpdater = new ClientListAccountUpdateDelegate(this.cacheAgent.GetCompaniesForClientList);
                        AsyncCallback returnDelegate = new AsyncCallback(this.ClientListUpdateCallback);
                        clientsUpdater.BeginInvoke(returnDelegate, this.cacheAgent);
                        this.NextSyncAction = ClientListSyncStage.AlphaClients;
                        this.LastSyncAction = ClientListSyncStage.Companies;
                    } break;
                case ClientListSyncStage.ClientGroups:
                    {
                        ClientListAccountUpdateDelegate clientsUpdater = new ClientListAccountUpdateDelegate(this.cacheAgent.GetClientGroupsForClientList);
                        AsyncCallback returnDelegate = new AsyncCallback(this.ClientListUpdateCallback);
                        clientsUpdater.BeginInvoke(returnDelegate, this.cacheAgent);
                        this.NextSyncAction = ClientListSyncStage.Account;
                        this.LastSyncAction = ClientListSyncStage.ClientGroups;
                    } break;
                case ClientListSyncStage.AllClients:
                    {

                    } break;
                    
            }


        }


        /// <summary>
        /// Called on the pool thread when a stage's call ends. It re-enters itself on the UI thread
        /// through Invoke, which waits until the commit and restart are done. Commit failures are
        /// only logged, and the timer restarts either way, so the cycle goes on.
        /// </summary>
        private void ClientListUpdateCallback(IAsyncResult ar)
        {
            if (ar.IsCompleted)
            {
                if (this.InvokeRequired)
                {
                    ClientListUpdateCompleteDelegate completeDelegate = new ClientListUpdateCompleteDelegate(this.ClientListUpdateCallback);
                    this.Invoke(completeDelegate, new object[] { ar });
                    return;
                }
                else
                {
                    try
                    {
                        this.cacheAgent.CommitCacheChanges();
                    }
                    catch (Exception ex)
                    {
                        LogFunctions.WriteLog(ex, false);
                    }
                    this.clientListSyncTimer.Start();
                }
            }
        }

        #endregion

        #endregion


        /// <summary>
        /// The menu item is disabled while logged out, so the GetToken branch runs only if the item
        /// is clicked some other way. The settings path is built as on a tray double-click.
        /// </summary>
        private void userPreferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                string userId = string.Empty;
                string password = string.Empty;

                UserSessionManager.CurrentInstance.DocService.GetToken(ref userId, password);
            }

            UserSessionManager.CurrentInstance.DocUserSettings.CurrentUserSettingsPath = Environment.GetFolderPath
                      (Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar +
                      (UserSessionManager.CurrentInstance.DocUserSettings.UserSettingsFolder == null ? "DocumentClient": UserSessionManager.CurrentInstance.DocUserSettings.UserSettingsFolder) +
                      System.IO.Path.DirectorySeparatorChar +
                      UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar +
                      "DocumentUserSettings.xml";


            
            DocUserPreferences userPreferences = new DocUserPreferences();

            if (userPreferences.ShowDialog() == DialogResult.OK)
            {
                UserSessionManager.CurrentInstance.DocUserSettings.Save();
                // Folders and intervals changed in the dialog take effect at once.
                this.UpdateDocUserPreferences();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exit is offered after Logout too, when there are no settings to save.
            if (UserSessionManager.CurrentInstance.DocUserSettings != null)
                UserSessionManager.CurrentInstance.DocUserSettings.Save();
            UserSessionManager.CurrentInstance.DocService.LogOff();

            UserSessionManager.CurrentInstance.DocUserSettings = null;
            UserSessionManager.ClientList = null;

            // These fields are set to null rather than disposed, because the application is about
            // to exit.
            this.taxFolderWatcher = null;
            this.scanFolderWatcher = null;
            this.documentUploadWatcher = null;

            this.dropboxWatcherSyncTimer.Stop();

            // The tray icon goes while the display is still open, and the message loop ends, so
            // that Main closes the IPC channel and the process ends at once.
            this.documentServiceSysTrayIcon.Dispose();
            Application.Exit();
        }

        /// <summary>
        /// Runs every ClientSyncTimerMinuteCount minutes. The full rebuild happens only on the tick
        /// that falls in the first ClientSyncTimerMinuteCount minutes of the chosen hour.
        /// </summary>
        private void clientListFullSyncTimer_Tick(object sender, EventArgs e)
        {
                        
            // Nothing happens unless the full sync is turned on in the settings.
            if (UserSessionManager.CurrentInstance.DocUserSettings.FullClientListSyncEnabled)
            {
                // Converts the 12-hour setting to a 24-hour hour. For example, 7 with "AM" gives
                // 7, 7 with anything else gives 19, 12 AM gives 0 and 12 PM gives 12. The AMPM
                // comparison is an exact match on "AM".
                int setTime = UserSessionManager.CurrentInstance.DocUserSettings.FullClientListSyncAMPM == "AM" ?
                    UserSessionManager.CurrentInstance.DocUserSettings.FullClientListSyncTimeOfDay % 12 :
                    UserSessionManager.CurrentInstance.DocUserSettings.FullClientListSyncTimeOfDay % 12 + 12;

                DateTime rightNow = DateTime.Now;

                TimeSpan timeOfDay = rightNow.TimeOfDay;
                
                // For example, with 7, AM and a count of 15, a tick at 07:10 rebuilds the list
                // because hour 7 matches and 10 < 15, while a tick at 07:25 does not. The hour
                // uses rightNow, but the minute check reads the clock again.
                if (timeOfDay.Hours == setTime)
                {
                    // One tick of every ClientSyncTimerMinuteCount minutes falls in this span.
                    if (DateTime.Now.TimeOfDay.Minutes < UserSessionManager.CurrentInstance.DocUserSettings.ClientSyncTimerMinuteCount)
                    {
                        // The client-list XML is created before the list is cached.
                        UserSessionManager.CurrentInstance.CreateClientListXml();
                        UserSessionManager.CurrentInstance.CacheClientList();
                    }
                }
            }
        }

        /// <summary>
        /// The XML is deleted before the refresh, so the client list is built again from scratch.
        /// When logged out or offline, a message is shown instead.
        /// </summary>
        private void syncClientListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn && UserSessionManager.CurrentInstance.DocService.IsAvailable())
            {

                SyncService syncSvc = new SyncService();
                syncSvc.DeleteClientListXml();
                syncSvc.RefreshClientList();
            }
            else
            {
                MessageBox.Show("You cannot create your client list while you are offline. Please connect and try again.");
            }
        }
        /// <summary>
        /// Same guarded sync as at load: it runs only when the service is Ready, and failures are
        /// logged.
        /// </summary>
        private void syncDataFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Ready)
            {
                try
                {
                    DocumentClientFunctions.SyncronizeDocuments();
                }
                catch (Exception ex)
                {
                    LogFunctions.WriteLog(ex, false);
                }
            }
        }
        /// <summary>
        /// Logs off, then calls Login on the session manager.
        /// </summary>
        private void goOfflineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UserSessionManager.CurrentInstance.DocService.LogOff();
            UserSessionManager.CurrentInstance.Login();
        }

        /// <summary>
        /// Only Created needs handling for the engagement folder.
        /// </summary>
        private void engagementWatcher_Changed(object sender, FileSystemEventArgs e)
        {
        }

        /// <summary>
        /// A new file is never idle when it is created, so it waits in the drop-box queue, whose
        /// timer offers it once it is.
        /// </summary>
        private void engagementWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // The path joins the drop-box queue, so after an upload the file moves into a Complete
            // folder inside the engagement folder.
            documentUploadWatcher_Created(sender, e);
        } 

        private void engagementWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
        }

        private void engagementWatcher_Renamed(object sender, RenamedEventArgs e)
        {
        }

        /// <summary>
        /// Compares whole days with a strict &gt;: with a count of 7, 7 days and 23 hours gives
        /// Days = 7, which does not purge, while 8 days does. CheckAutoPurge uses &gt;= on the
        /// exact span.
        /// </summary>
        private void purgeTempTimer_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - UserSessionManager.CurrentInstance.DocUserSettings.TempFilePurgeLastRun).Days >
                UserSessionManager.CurrentInstance.DocUserSettings.TempFilePurgeDayCount)
            {
                DocumentClientFunctions.PurgeTempFiles();
                // Recorded, so the next purge waits for the day count again.
                UserSessionManager.CurrentInstance.DocUserSettings.TempFilePurgeLastRun = DateTime.Now;
                // Saved at once so the last-run time still counts after a restart.
                UserSessionManager.CurrentInstance.DocUserSettings.Save();
            }
        }

       
    }

    
}
