using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.Delegates;
using MELRILIX.Document.ClientLogic.UI.Controls;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Services.Entity;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MELRILIX.Document.EmailManagement
{
    /// <summary>
    /// The add-in Outlook loads. At start-up it signs the user in and puts the add-in into Outlook:
    /// the host form with the client list and the document grid, the "Document Management" page of
    /// the Options dialog and the upload button. It then joins Outlook to the add-in: the client
    /// chosen in the list is shown in the grid and receives the uploads; with auto-save on, every
    /// mail sent is stamped and queued, and the queue is uploaded from Sent Items every
    /// ClientSyncTimerMinuteCount minutes.
    /// </summary>
    [Guid("00FEEA65-0914-427B-93F2-9437BF3A5315")]
    [ProgId("MELRILIX.Document.EmailManagement.AddinModule")]
    [ComVisible(true)]
    public class AddinModule : ADXAddinModule
    {
        private static IntPtr currentDVPtr;
        private WebViewFormHost currentWVFH;
        private expClientListPanel currentCLP;
        private PfxOutlookManager outlookManager = new PfxOutlookManager();

        private IContainer components;
        private ADXOlFormsManager formsManager;
        private ADXOlFormsCollectionItem webViewFormItem;
        private ADXOlExplorerCommandBar documentCommandBar;
        private ADXCommandBarButton uploadButton;
        private System.Windows.Forms.Timer sentItemsTimer;

        public AddinModule()
        {
            InitializeComponent();
            // The forms manager shows the forms once the start-up handler has signed the user in.
            formsManager.Initialize(this);
        }

        #region Public Properties

        /// <summary>
        /// The handle of the document grid in the host form.
        /// </summary>
        public static IntPtr CurrentDVPtr
        {
            get { return currentDVPtr; }
            set { currentDVPtr = value; }
        }

        /// <summary>
        /// The client list shown beside the document grid; null until the user has signed in.
        /// </summary>
        public expClientListPanel CurrentCLP
        {
            get { return currentCLP; }
        }

        /// <summary>
        /// The host form. It registers itself before it shows, and the client list is then put on
        /// its left.
        /// </summary>
        public WebViewFormHost CurrentWVFH
        {
            get { return currentWVFH; }
            set
            {
                currentWVFH = value;
                if (currentWVFH != null && currentCLP != null)
                {
                    Splitter splitter = new Splitter();
                    splitter.Dock = DockStyle.Left;
                    currentCLP.Dock = DockStyle.Left;
                    currentCLP.Width = 220;
                    currentWVFH.Controls.Add(splitter);
                    currentWVFH.Controls.Add(currentCLP);
                }
            }
        }

        public Outlook._Application OutlookApp
        {
            get { return (Outlook._Application)this.HostApplication; }
        }

        #endregion

        #region Add-in Events

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            UserSessionManager.CurrentInstance.StartUserSession();
            if (!UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                // Without a user the add-in stays idle; the host form shows disabled.
                this.uploadButton.Enabled = false;
                return;
            }

            // Settings files written before the add-in ran hold none of the lists it adds to.
            if (UserSettings.Default.TempFilesToDelete == null)
                UserSettings.Default.TempFilesToDelete = new StringCollection();
            if (UserSettings.Default.SaveToDocumentQueue == null)
                UserSettings.Default.SaveToDocumentQueue = new StringCollection();
            UserSettings.Default.Save();
            if (UserSettingsMonitor.TempFilesToDelete == null)
                UserSettingsMonitor.TempFilesToDelete = new StringCollection();

            this.currentCLP = new expClientListPanel();
            this.currentCLP.Name = "clientListPanel";
            this.currentCLP.UpdateDirectoryView += new MELRILIX.Document.ClientLogic.UI.Controls.UpdateDirectoryViewEventHandler(this.CurrentCLP_UpdateDirectoryView);
            this.currentCLP.AddRecentClients += new AddRecentClientsEventHandler(this.CurrentCLP_AddRecentClients);
            // The tab, the folder lists and the alphabetical grouping come from the settings.
            this.currentCLP.PopulateClientLists();

            Outlook.Application application = (Outlook.Application)this.HostApplication;
            application.ItemSend += new Outlook.ApplicationEvents_11_ItemSendEventHandler(this.OutlookApp_ItemSend);
            application.OptionsPagesAdd += new Outlook.ApplicationEvents_11_OptionsPagesAddEventHandler(this.OutlookApp_OptionsPagesAdd);

            this.sentItemsTimer.Interval = Math.Max(1, UserSettings.Default.ClientSyncTimerMinuteCount) * 60000;
            this.sentItemsTimer.Start();
        }

        /// <summary>
        /// Stops the queue and deletes the temporary files the add-in wrote.
        /// </summary>
        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            this.sentItemsTimer.Stop();
            Outlook.Application application = (Outlook.Application)this.HostApplication;
            application.ItemSend -= new Outlook.ApplicationEvents_11_ItemSendEventHandler(this.OutlookApp_ItemSend);
            application.OptionsPagesAdd -= new Outlook.ApplicationEvents_11_OptionsPagesAddEventHandler(this.OutlookApp_OptionsPagesAdd);

            if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null && UserSettings.Default.TempFilesToDelete != null)
            {
                foreach (string s in UserSettings.Default.TempFilesToDelete)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(s);
                        if (fi.Exists)
                        {
                            fi.Attributes = FileAttributes.Normal;
                            fi.Delete();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFunctions.WriteLog(ex, false);
                    }
                }
                UserSettings.Default.TempFilesToDelete.Clear();
                UserSettings.Default.Save();
            }
        }

        private void OutlookApp_OptionsPagesAdd(Outlook.PropertyPages Pages)
        {
            Pages.Add(new DocManagementPanel(), "Document Management");
        }

        /// <summary>
        /// A client or folder chosen in the client list becomes the current one: the grid shows
        /// its documents, and uploads and sent mail go to it.
        /// </summary>
        private void CurrentCLP_UpdateDirectoryView(object sender, UpdateDirectoryViewArgs e)
        {
            UserSessionManager.CurrentInstance.CurrentClientInfo = e.UpdatedClientRoutingInfo;
            if (this.currentWVFH != null)
            {
                this.currentWVFH.RemoveSearchTool();
                this.currentWVFH.CurrentDirectoryView.UpdateDirectoryView(e.UpdatedClientRoutingInfo);
            }
        }

        private void CurrentCLP_AddRecentClients(object sender, RecentFolderEventArgs e)
        {
            DocumentFunctions.AddRecentFolder(e.ClientInfo);
        }

        /// <summary>
        /// Uploads the mails selected in Outlook, with their attachments, to the current client
        /// through the Add Documents dialog.
        /// </summary>
        private void uploadButton_Click(object sender)
        {
            ClientRoutingInfo clientInfo = UserSessionManager.CurrentInstance.CurrentClientInfo;
            if (clientInfo == null)
            {
                MessageBox.Show("Choose the client to save the e-mails to in the client list first.", "ProSystem fx Document", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.outlookManager.ConvertOutlookSelectionForUpload(clientInfo);
            this.outlookManager.UploadToDocument(clientInfo);
        }

        /// <summary>
        /// With auto-save on, a mail being sent is stamped with a new document guid in its "CCHUID"
        /// property and queued for the current client, under its company's default class; the
        /// timer finds it in Sent Items by the stamp and uploads it.
        /// </summary>
        private void OutlookApp_ItemSend(object Item, ref bool Cancel)
        {
            Outlook.MailItem mail = Item as Outlook.MailItem;
            ClientRoutingInfo clientInfo = UserSessionManager.CurrentInstance.CurrentClientInfo;
            if (mail == null || clientInfo == null || !UserSettings.Default.AutoSaveEmails)
            {
                return;
            }
            try
            {
                PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;
                Guid documentGuid = Guid.NewGuid();
                Outlook.UserProperty stamp = mail.UserProperties.Find("CCHUID", true);
                if (stamp == null)
                    stamp = mail.UserProperties.Add("CCHUID", Outlook.OlUserPropertyType.olText, false, Type.Missing);
                stamp.Value = documentGuid.ToString();

                string name = (mail.Subject == null) ? string.Empty : mail.Subject.Trim();
                foreach (char c in Path.GetInvalidFileNameChars())
                    name = name.Replace(c, '-');
                string filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + UserSettings.Default.UserSettingsFolder + Path.DirectorySeparatorChar + docService.CurrentUser.UserId + Path.DirectorySeparatorChar + UserSettings.Default.UserTempFolder + Path.DirectorySeparatorChar + ((name == string.Empty) ? documentGuid.ToString() : name) + ".msg";

                ClientEntity client = docService.GetClient(clientInfo.OfficeId, clientInfo.ClientGuid);
                OrganizationEntity organization = docService.GetOrganizations(clientInfo.OfficeId).Find(delegate(OrganizationEntity o) { return o.OrganizationCode == client.OrganizationCode; });
                MetadataEntity m = new MetadataEntity();
                m.DocumentGuid = documentGuid;
                m.AccountId = organization.AccountId;
                m.OfficeId = clientInfo.OfficeId;
                m.OrganizationCode = client.OrganizationCode;
                m.ClientGuid = client.ClientGuid;
                m.ClientId = client.ClientId;
                m.ClientName = client.ClientName;
                m.ClassCode = organization.ClassCode;
                m.SubclassCode = organization.SubClassCode;
                m.CreatedDate = mail.CreationTime;
                m.CreatedUser = docService.CurrentUser.UserId;
                m.DisplayName = Path.GetFileName(filePath);
                m.FileName = Path.GetFileName(filePath);
                this.outlookManager.QueueForUploadOldLogic(m, clientInfo, filePath, documentGuid.ToString());
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
        }

        private void sentItemsTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
                {
                    this.outlookManager.UploadMessageQueue();
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, false);
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.formsManager = new AddinExpress.OL.ADXOlFormsManager(this.components);
            this.webViewFormItem = new AddinExpress.OL.ADXOlFormsCollectionItem(this.components);
            this.documentCommandBar = new AddinExpress.MSO.ADXOlExplorerCommandBar(this.components);
            this.uploadButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.sentItemsTimer = new System.Windows.Forms.Timer(this.components);
            // 
            // formsManager
            // 
            this.formsManager.Items.Add(this.webViewFormItem);
            // 
            // webViewFormItem
            // 
            this.webViewFormItem.ExplorerLayout = AddinExpress.OL.ADXOlExplorerLayout.WebViewPane;
            this.webViewFormItem.FormClassName = "MELRILIX.Document.EmailManagement.WebViewFormHost";
            // 
            // documentCommandBar
            // 
            this.documentCommandBar.CommandBarName = "ProSystem fx Document";
            this.documentCommandBar.Controls.Add(this.uploadButton);
            // 
            // uploadButton
            // 
            this.uploadButton.Caption = "Save to Document";
            this.uploadButton.Tag = "MELRILIX.Document.EmailManagement.Upload";
            this.uploadButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.uploadButton_Click);
            // 
            // sentItemsTimer
            // 
            this.sentItemsTimer.Tick += new System.EventHandler(this.sentItemsTimer_Tick);
            // 
            // AddinModule
            // 
            this.CommandBars.Add(this.documentCommandBar);
            this.AddinStartupComplete += new System.EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinBeginShutdown += new System.EventHandler(this.AddinModule_AddinBeginShutdown);
        }

        #endregion
    }
}
