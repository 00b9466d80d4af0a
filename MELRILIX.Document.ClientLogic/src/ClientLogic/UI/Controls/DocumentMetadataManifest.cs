/*
 * A WinForms user control that collects filing metadata for a document: office, company, client,
 * directory, class and subclass, year, project, retention, keywords and client-portal publishing
 * options. Lists come from two places: the session's cached client list
 * (UserSessionManager.ClientList), filtered through chained binding sources, and the document
 * service (UserSessionManager.CurrentInstance.DocService), which supplies classes, years,
 * cabinets, clients and projects. Callers run one of the InitializeData overloads first to bind
 * the lists and pick defaults. After that, nearly every control event ends in
 * UpdateMetadataTemplate, which rebuilds metadataTemplate from the current selections. The Save
 * button validates, raises BeforeSaveToDocument with a cancellable argument and then
 * SavedToDocument, while the SaveToDocument overloads pass finished metadata to the service online
 * or to the local check-in folder offline.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using MELRILIX.Document.ClientLogic.UI.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.PfxDocument.Classes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MELRILIX.Document.ClientLogic.Properties;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    public partial class DocumentMetadataManifest : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing delegates for the four public events below. The custom accessors add and remove
        /// handlers, and the matching On... methods near the end of the class invoke them.
        /// </summary>
        private PublishToClientPortalHandler publishToPortalHandler;
        private SavedToDocumentEventHandler savedToDocumentHandler;
        private BeforeSaveToDocumentEventHandler beforeSaveToDocumentHandler;
        private DataSourcesUpdatedEventHandler dataSourcesUpdatedHandler;
        /// <summary>
        /// Read by SetFormSize to choose between the horizontal base size of 770 x 220 and the
        /// vertical base size of 265 x 636.
        /// </summary>
        private ManifestLayout formLayout = ManifestLayout.Vertical;
        /// <summary>
        /// Written only by SetExpirationDate. DateTime.MinValue marks a permanent document, either
        /// because the retention basis is 0 or because the user ticked Permanent.
        /// UpdateMetadataTemplate copies it into ExpirationDate.
        /// </summary>
        private DateTime expirationDate;
        /// <summary>
        /// The entity that UpdateMetadataTemplate replaces on each call and that event handlers
        /// receive as sender. ResetValues sets it to null, and it stays null until the next rebuild
        /// assigns a new entity.
        /// </summary>
        private MetadataEntity metadataTemplate = new MetadataEntity();
        /// <summary>
        /// Backing fields for the SavedToDocumentLabel properties, whose setters also push each
        /// value straight into the SaveStatusMessage text box.
        /// </summary>
        private string savedToDocumentLabel;
        private Color savedToDocumentLabelForeColor;
        private Color savedToDocumentLabelBackColor;
        /// <summary>
        /// Both flags start true. Each one adds height in SetFormSize: 90 for the name panel and 42
        /// for the save panel.
        /// </summary>
        private bool showDocumentName = true;
        private bool showSaveDocumentButton = true;
        /// <summary>
        /// Mirrors PublishOption.Checked. It is set in PublishOption_CheckedChanged and exposed
        /// through EnablePortalTab.
        /// </summary>
        private bool enablePortalTab;
        /// <summary>
        /// Static, so every instance shares it. Each constructor overwrites it, which leaves the
        /// handle of the most recently constructed manifest.
        /// </summary>
        private static IntPtr activeFormHandle;

        /// <summary>
        /// Raised from PublishOption_CheckedChanged, with the PublishOption check box as sender,
        /// each time the publish check box flips.
        /// </summary>
        public event PublishToClientPortalHandler PublishToPortal
        {
            // Synchronized on an instance accessor takes a lock on this instance, so concurrent
            // subscribe and unsubscribe calls are serialised.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.publishToPortalHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.publishToPortalHandler -= value;
            }
        }

        /// <summary>
        /// Raised only after the Save button passes validation and no BeforeSaveToDocument handler
        /// cancelled. This path does not call SaveToDocument itself, so the actual saving happens
        /// only in attached handlers.
        /// </summary>
        public event SavedToDocumentEventHandler SavedToDocument
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.savedToDocumentHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.savedToDocumentHandler -= value;
            }
        }

        /// <summary>
        /// Handlers receive metadataTemplate as sender and a CancelEventArgs. Setting Cancel to
        /// true stops SavedToDocument from being raised.
        /// </summary>
        public event BeforeSaveToDocumentEventHandler BeforeSaveToDocument
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.beforeSaveToDocumentHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.beforeSaveToDocumentHandler -= value;
            }
        }

        /// <summary>
        /// Raised after a class change that loaded subclasses and after an office change, with the
        /// rebuilt metadataTemplate as sender.
        /// </summary>
        public event DataSourcesUpdatedEventHandler DataSourcesUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.dataSourcesUpdatedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.dataSourcesUpdatedHandler -= value;
            }
        }

        #region Properties

        /// <summary>
        /// A plain field accessor. UpdateMetadataTemplate does not read it and takes PublishArea
        /// from PortalModeDropdown instead; ResetValues clears it.
        /// </summary>
        public string SelectedPortalArea { get { return selectedPortalArea; } set { selectedPortalArea = value; } }
        /// <summary>
        /// Assigned by InitializeData(ClientRoutingInfo), by clientLookupEdit_EditValueChanged and
        /// by a single match in the client search path of SetSearchValueForId.
        /// UpdateMetadataTemplate reads only its HasPortal flag.
        /// </summary>
        public ClientEntity SelectedClient { get; private set; }
        /// <summary>
        /// The field is filled only when the project picker in ShowProjectList returns a project. A
        /// single-match lookup in SetSearchValueForId fills the text boxes but leaves this null.
        /// </summary>
        public ProjectEntity SelectedProject { get { return selectedProject; } }
        /// <summary>
        /// Casting SelectedItem gives null when nothing is selected. The loaders bind these combo
        /// boxes to entity lists, so a selected item is the entity itself.
        /// </summary>
        public ClassEntity SelectedClassEntity { get { return (ClassEntity)ClassDropdown.SelectedItem; } }
        public SubclassEntity SelectedSubclassEntity { get { return (SubclassEntity)SubclassDropdown.SelectedItem; } }
        public YearEntity SelectedYearEntity { get { return (YearEntity)YearDropdown.SelectedItem; } }

        /// <summary>
        /// Resolves the selected company through the cached Company table rather than the bound row
        /// view.
        /// </summary>
        public OrganizationEntity SelectedOrgEntity
        {
            get
            {
                // The DataTable filter matches CompanyRowID against the selected value as text.
                // The first matching row's CompanyRowID and OfficeID are then turned into an
                // OrganizationEntity by DocumentClientFunctions.
                DataSets.clientListCache.CompanyRow[] foundRow = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.Select("CompanyRowID = '" + CompanyDropdown.SelectedValue + "'");
                return DocumentClientFunctions.GetOrgEntFromCompanyID(foundRow[0].CompanyRowID, foundRow[0].OfficeID);
            }
        }

        /// <summary>
        /// With no office selected, this returns a fresh, empty OfficeEntity rather than null.
        /// </summary>
        public OfficeEntity SelectedOfficeEntity
        {
            get
            {
                OfficeEntity tempEntity = new OfficeEntity();
                if (OfficeDropdown.SelectedValue != null)
                {
                    // Looks up the cached Office row whose OfficeID equals the selected value and
                    // copies its account, document URL, ID and name into the entity.
                    DataSets.clientListCache.OfficeRow[] foundRows = (DataSets.clientListCache.OfficeRow[])UserSessionManager.ClientList.Office.Select("OfficeID = '" + (int)OfficeDropdown.SelectedValue + "'");
                    tempEntity.AccountId = foundRows[0].AccountID;
                    tempEntity.DocumentUrl = foundRows[0].DocumentURL;
                    tempEntity.OfficeId = foundRows[0].OfficeID;
                    tempEntity.OfficeName = foundRows[0].OfficeName;
                }
                return tempEntity;
            }
        }

        /// <summary>
        /// Null when the portal panel is disabled, because UpdatePortalPanel then clears these data
        /// sources.
        /// </summary>
        public CabinetsEntity SelectedPortalCabinetEntity { get { return (CabinetsEntity)PortalCabinetDropdown.SelectedItem; } }
        public CabinetFoldersEntity SelectedPortalCabinetFolderEntity { get { return (CabinetFoldersEntity)PortalFolderDropdown.SelectedItem; } }
        /// <summary>
        /// The item is returned uncast. When LoadPortalTable has bound the mode list, it is a row
        /// view from the two-row portalAreas table.
        /// </summary>
        public Object SelectedPortalAreaSource { get { return PortalModeDropdown.SelectedItem; } }
        public string CollectedKeywords { get { return Keywords.Text; } }
        /// <summary>
        /// DateTime.MinValue means permanent; see SetExpirationDate.
        /// </summary>
        public DateTime ExpirationDate { get { return expirationDate; } }
        /// <summary>
        /// Reflects the check box, which SetExpirationDate also ticks when the retention basis is
        /// 0.
        /// </summary>
        public Boolean PermanentOptionSelected { get { return PermanentOption.Checked; } }

        /// <summary>
        /// These expose lists cached as the loaders run: years by LoadYearsForComboBox, cabinets
        /// and folders by the portal loaders, and projects by ShowProjectList. ResetValues sets all
        /// of them to null.
        /// </summary>
        public ProjectEntityList CurrentProjectEntities { get { return currentProjectEntities; } }
        public ClassEntityList CurrentClassEntities { get { return currentClassEntities; } }
        public SubclassEntityList CurrentSubclassEntities { get { return currentSubclassEntities; } }
        public OfficeEntityList CurrentOfficeEntities { get { return currentOfficeEntities; } }
        public OrganizationEntityList CurrentOrganizationEntities { get { return currentOrganizationEntities; } }
        public YearEntityList CurrentYearEntities { get { return currentYearEntities; } }
        public CabinetsEntityList CurrentOrganizationCabinetEntities { get { return currentOrganizationCabinetEntities; } }
        public CabinetFoldersEntityList CurrentCabinetFoldersEntities { get { return currentCabinetFoldersEntities; } }

        /// <summary>
        /// The two-row Read / Read-Write table that LoadPortalTable builds on each call.
        /// </summary>
        public System.Data.DataTable CurrentPortalArea { get { return portalAreas; } }

        public Boolean EnablePortalTab { get { return enablePortalTab; } }

        /// <summary>
        /// Setting this shows or hides SavePanel and recalculates the control size.
        /// </summary>
        public Boolean ShowSaveDocumentButton
        {
            get
            {
                return this.showSaveDocumentButton;
            }
            set
            {
                this.showSaveDocumentButton = value;
                this.SetSaveDocumentPanelVisibility();
            }
        }

        /// <summary>
        /// The setter writes the text into SaveStatusMessage at once, replacing the designer's
        /// default message.
        /// </summary>
        public String SavedToDocumentLabel
        {
            get
            {
                return savedToDocumentLabel;
            }
            set
            {
                savedToDocumentLabel = value;
                SaveStatusMessage.Text = value;
            }
        }

        /// <summary>
        /// Both colour setters apply the colour immediately to the status text box.
        /// </summary>
        public Color SavedToDocumentLabelBackColor
        {
            get
            {
                return savedToDocumentLabelBackColor;
            }
            set
            {
                savedToDocumentLabelBackColor = value;
                SaveStatusMessage.BackColor = value;
            }
        }

        public Color SavedToDocumentLabelForeColor
        {
            get
            {
                return savedToDocumentLabelForeColor;
            }
            set
            {
                savedToDocumentLabelForeColor = value;
                SaveStatusMessage.ForeColor = value;
            }
        }

        /// <summary>
        /// Setting this shows or hides the document name panel and resizes the control.
        /// </summary>
        public Boolean ShowDocumentNamePanel
        {
            get
            {
                return showDocumentName;
            }
            set
            {
                showDocumentName = value;
                SetDocumentNameVisibility();
            }
        }

        /// <summary>
        /// The raw text box contents. After UpdateDocumentName runs, the text box and
        /// UploadFileName hold the same cleaned name.
        /// </summary>
        public String CurrentDocumentName
        {
            get
            {
                return DocumentName.Text;
            }
        }

        /// <summary>
        /// Changing the layout resizes the control immediately through SetFormSize.
        /// </summary>
        public ManifestLayout FormLayout
        {
            get
            {
                return formLayout;
            }
            set
            {
                formLayout = value;
                SetFormSize();
            }
        }

        /// <summary>
        /// The setter only swaps the entity. The next UpdateMetadataTemplate call, which most
        /// control events trigger, replaces it with one built from the controls.
        /// </summary>
        public MetadataEntity MetadataTemplate
        {
            get
            {
                return metadataTemplate;
            }
            set
            {
                metadataTemplate = value;
            }
        }

        /// <summary>
        /// Filled in the constructor from the handle of the latest instance.
        /// </summary>
        public static IntPtr ActiveFormHandle
        {
            get { return activeFormHandle; }
        }

        /// <summary>
        /// Written by both UpdateDocumentName overloads with the cleaned name and copied into
        /// MetadataEntity.FileName by UpdateMetadataTemplate. ResetValues clears it to an empty
        /// string.
        /// </summary>
        public string UploadFileName
        {
            get { return uploadFileName; }
            set { uploadFileName = value; }
        }

        private string uploadFileName;

        #endregion

        #region Enums
        /// <summary>
        /// Indicates the layout of the metadata manifest.
        /// </summary>
        public enum ManifestLayout
        {
            /// <summary>
            /// Presents the information horizontally.
            /// </summary>
            Horizontal,
            /// <summary>
            /// Presents the information vertically.
            /// </summary>
            Vertical
        }

        /// <summary>
        /// Determines if the data is grouped single file, multiple files or Cabinet based multiple files
        /// </summary>
        public enum MetadataGrouping
        {
            /// <summary>
            /// One file with regular client folder
            /// </summary>
            Single,
            /// <summary>
            /// Multiple files with regular client folder
            /// </summary>
            Multiple,
            /// <summary>
            /// Multiple files with Cabinet/Year folder
            /// </summary>
            Cabinet
        }
        #endregion
        /// <summary>
        /// Rebuilt by LoadPortalTable. UpdateMetadataTemplate indexes it by
        /// PortalModeDropdown.SelectedIndex, so the row order must match the order shown in the
        /// combo box.
        /// </summary>
        private System.Data.DataTable portalAreas;
        private ClassEntityList currentClassEntities;
        private SubclassEntityList currentSubclassEntities;
        private OfficeEntityList currentOfficeEntities;
        private OrganizationEntityList currentOrganizationEntities;
        private YearEntityList currentYearEntities;
        private CabinetsEntityList currentOrganizationCabinetEntities;
        private CabinetFoldersEntityList currentCabinetFoldersEntities;
        private ProjectEntityList currentProjectEntities;

        /// <summary>
        /// Represents the selected Project Entity class object
        /// </summary>
        private ProjectEntity selectedProject;

        /// <summary>
        /// Represents the selected portal area
        /// </summary>
        private String selectedPortalArea;

        /// <summary>
        /// Builds the designer layout and records the window handle in the static ActiveFormHandle.
        /// </summary>
        public DocumentMetadataManifest()
        {
            this.InitializeComponent();

            // Reading Handle forces the control's window handle to be created during construction,
            // so the stored value is a real handle.
            activeFormHandle = this.Handle;
        }

        #region Event Actions
        /// <summary>
        /// Hides the validation message and disables publishing until a client with a portal
        /// enables the option, through UpdatePublishOption or the client lookup change handler.
        /// </summary>
        private void DocumentMetadataManifest_Load(object sender, EventArgs e)
        {
            DocNameValidationLabel.Hide();
            PublishOption.Enabled = false;
        }

        /// <summary>
        /// Opens the directory picker only when a client is chosen. Any exception from the picker
        /// or the template rebuild is logged and the click ends quietly.
        /// </summary>
        private void ShowDirectoryListButton_Click(object sender, EventArgs e)
        {
            if (clientLookupEdit.EditValue != null)
            {
                try
                {
                    SetClientDirectory();
                    UpdateMetadataTemplate();
                }
                catch (Exception ex)
                {
                    LogFunctions.WriteLog(ex);
                    return;
                }
            }
            else
            {
                MessageBox.Show("You cannot select a directory without first selecting a client", "Select a client"
                    , MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// An empty search ID makes ShowProjectList fetch and offer all projects for the selected
        /// client.
        /// </summary>
        private void ShowProjectsButton_Click(object sender, EventArgs e)
        {
            ShowProjectList(string.Empty);
            UpdateMetadataTemplate();
        }
        /// <summary>
        /// Leaving the Project ID box runs the project branch of SetSearchValueForId with the typed
        /// ID, then refreshes the template.
        /// </summary>
        private void ProjectId_Leave(object sender, EventArgs e)
        {
            SetSearchValueForId("ProjectSearch", ProjectID, ProjectName);
            UpdateMetadataTemplate();
        }

        /// <summary>
        /// Toggles the name panel from the showDocumentName flag. It then resizes, because
        /// SetFormSize counts the panel's height only when the flag is true.
        /// </summary>
        private void SetDocumentNameVisibility()
        {
            if (showDocumentName)
            {
                DocumentNamePanel.Show();
            }
            else
            {
                DocumentNamePanel.Hide();
            }
            SetFormSize();
        }

        /// <summary>
        /// Toggles SavePanel from showSaveDocumentButton and resizes in the same way.
        /// </summary>
        private void SetSaveDocumentPanelVisibility()
        {
            if (this.showSaveDocumentButton)
            {
                this.SavePanel.Show();
            }
            else
            {
                this.SavePanel.Hide();
            }
            SetFormSize();
        }

        /// <summary>
        /// The size is the base size for the layout plus 90 when the name panel shows and 42 when
        /// the save panel shows. For example, vertical with both panels gives 265 x (636 + 90 + 42)
        /// = 265 x 768, and horizontal with both hidden gives 770 x 220. widthOffset is never
        /// raised, so the width is fixed per layout.
        /// </summary>
        private void SetFormSize()
        {
            int widthOffset = 0;
            int heightOffset = 0;
            if (showDocumentName)
            {
                heightOffset += 90;
            }
            if (showSaveDocumentButton)
            {
                heightOffset += 42;
            }

            if (formLayout == ManifestLayout.Horizontal)
            {
                Size = new Size(770 + widthOffset, 220 + heightOffset);
            }
            else
            {
                Size = new Size(265 + widthOffset, 636 + heightOffset);
            }
        }

        /// <summary>
        /// Enables the Permanent check box only when the selected company's organization has
        /// EditExpiration set. With no company selected or no data source, the check box keeps its
        /// state. Any exception is swallowed.
        /// </summary>
        private void EnableControlsBasedOnExpirationPermission()
        {
            try
            {
                if (CompanyDropdown.SelectedIndex != -1 && CompanyDropdown.DataSource != null)
                {
                    // Finds the cached Company row for the selected CompanyRowID and resolves its
                    // organization from the row's company and office IDs.
                    DataSets.clientListCache.CompanyRow[] foundCompanyList = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.Select("CompanyRowID ='" + CompanyDropdown.SelectedValue + "'");
                    OrganizationEntity organization = DocumentClientFunctions.GetOrgEntFromCompanyID(foundCompanyList[0].CompanyRowID, foundCompanyList[0].OfficeID);
                    if (organization.EditExpiration)
                    {
                        PermanentOption.Enabled = true;
                    }
                    else
                    {
                        PermanentOption.Enabled = false;
                    }
                }
                // Runs whether or not a company was selected, inside the same try, so a failed
                // rebuild is swallowed too.
                UpdateMetadataTemplate();
            }
            catch
            { }
        }

        /// <summary>
        /// Initializes data on the object
        /// </summary>
        public void InitializeData()
        {
            // Rebinds the root binding source to the session's cached client list. The office,
            // company and client binding sources take their tables from it through the DataMember
            // values set in the designer, so resetting it refreshes all three.
            clientListCacheBindingSource.DataSource = UserSessionManager.ClientList;
            clientListCacheBindingSource.ResetBindings(false);

            officeBindingSource.ResetBindings(false);

            OfficeDropdown.DataSource = officeBindingSource;
            OfficeDropdown.DisplayMember = "OfficeName";
            OfficeDropdown.ValueMember = "OfficeID";
            // Selects the user's default office when one is set, and otherwise the office with ID
            // 1.
            OfficeDropdown.SelectedValue = (UserSessionManager.CurrentInstance.DocService.CurrentUser
                .DefaultOffice != null) ? UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId : 1;

            companyBindingSource.ResetBindings(false);
            // Filters companies to the selected office before the combo box is rebound, so only
            // that office's companies are listed. The value is written into the filter as a quoted
            // string.
            companyBindingSource.Filter = "OfficeID = '" + this.OfficeDropdown.SelectedValue + "'";
            this.CompanyDropdown.Update();
            this.CompanyDropdown.DataSource = this.companyBindingSource;
            this.CompanyDropdown.DisplayMember = "CompanyName";
            this.CompanyDropdown.ValueMember = "CompanyRowID";

            // When the user has a default organization, the company row matching both its
            // organization code and the default office is selected.
            if (UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization != null)
            {

                // Uses DefaultOffice in the filter; the first matching row is taken.
                DataSets.clientListCache.CompanyRow[] foundRows = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.Select("CompanyID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode
                                    + "' AND OfficeID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId + "'");
                CompanyDropdown.SelectedValue = foundRows[0].CompanyRowID;
            }
            this.clientBindingSource.ResetBindings(false);
            // The selected item is a DataRowView from companyBindingSource. Its CompanyRowID and
            // OfficeID resolve the organization whose account and current year drive the year
            // list.
            OrganizationEntity orgEntity = DocumentClientFunctions.GetOrgEntFromCompanyID((int)((DataRowView)CompanyDropdown.SelectedItem)["CompanyRowID"], (int)((DataRowView)CompanyDropdown.SelectedItem)["OfficeID"]);
            // Loads the directory visibility, the classes, the years and the client filter for the
            // selected company.
            LoadTemplateForCompany();

            // Reloads the years with the organization's current year preselected. It repeats the
            // year load LoadTemplateForCompany just did, using the same account and year.
            LoadYearsForComboBox(orgEntity.AccountId, orgEntity.CurrentYear.ToString());
            // Builds the portal modes, computes the expiration from the current class and year,
            // and syncs the portal panel with the publish check box, which is unchecked after
            // Load. The template rebuild comes last so it sees all of these.
            LoadPortalTable();
            SetExpirationDate(false);
            UpdatePortalPanel(this.PublishOption.Checked);

            UpdateMetadataTemplate();
        }

        /// <summary>
        /// Initializes data on the object.
        /// </summary>
        /// <param name="clientInfo">Contains the client / metadata information for this object.</param>
        public void InitializeData(ClientRoutingInfo clientInfo)
        {
            // This overload starts from a node in the client list. ClientListNodeName picks the
            // path: "Client" or "d" preselects that client, "Account" uses the user's default
            // organization, and any other value uses clientInfo's company.
            this.clientListCacheBindingSource.DataSource = UserSessionManager.ClientList;
            this.clientListCacheBindingSource.ResetBindings(false);

            this.officeBindingSource.ResetBindings(false);

            this.OfficeDropdown.DataSource = this.officeBindingSource;
            this.OfficeDropdown.DisplayMember = "OfficeName";
            this.OfficeDropdown.ValueMember = "OfficeID";
            // Preselects the office the routing info carries before companies are filtered to it.
            this.OfficeDropdown.SelectedValue = clientInfo.OfficeId;

            this.companyBindingSource.ResetBindings(false);
            this.companyBindingSource.Filter = "OfficeID = '" + this.OfficeDropdown.SelectedValue + "'";
            this.CompanyDropdown.Update();
            this.CompanyDropdown.DataSource = this.companyBindingSource;
            this.CompanyDropdown.DisplayMember = "CompanyName";
            this.CompanyDropdown.ValueMember = "CompanyRowID";

            // Points the client binding source straight at the cached list instead of through
            // clientListCacheBindingSource.
            this.clientBindingSource.DataSource = UserSessionManager.ClientList;

            if (clientInfo.ClientListNodeName == "Client" || clientInfo.ClientListNodeName == "d") // Client Node
            {
                // Looks up the routed client in the cache by its GUID, taking the first row.
                DataSets.clientListCache.ClientRow cachedClient = (DataSets.clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientInfo.ClientGuid + "'")[0];

                // Selects the client's own company, which may differ from the first company in the
                // office filter.
                CompanyDropdown.SelectedValue = cachedClient.CompanyRowID;

                LoadTemplateForCompany();

                // Online, the client is fetched from the service. Offline, a ClientEntity is built
                // from the cached row with IsActive forced to true, so offline clients always take
                // the active branch below.
                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                {
                    this.SelectedClient = UserSessionManager.CurrentInstance.DocService.GetClient(clientInfo.OfficeId, clientInfo.ClientGuid);
                }
                else
                {
                    this.SelectedClient = new ClientEntity();
                    this.SelectedClient.ClientGuid = cachedClient.ClientGuid;
                    this.SelectedClient.ClientId = cachedClient.ClientID;
                    this.SelectedClient.ClientName = cachedClient.ClientName;
                    this.SelectedClient.HasPortal = cachedClient.HasPortal;
                    this.SelectedClient.IsActive = true;
                    this.SelectedClient.OrganizationCode = cachedClient.CompanyRow.CompanyID;
                }

                // Only active clients get a year preselected and a value written into the lookup.
                // An inactive client shows the "Inactive Client" null text instead.
                if (this.SelectedClient.IsActive)
                {
                    // Add client template
                    XmlDocument clientTemplate = new XmlDocument();
                    // Parses the XML template stored on the client's company templates row; the
                    // directory branch below searches it.
                    clientTemplate.LoadXml(((DataSets.clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid ='" + this.SelectedClient.ClientGuid + "'")[0]).CompanyTemplatesRow.Template.ToString());
                    XmlNode clientDirectory = null;

                    if (clientInfo.ClientListNodeName == "Client") // Client Node
                    {
                        // For a client node, the routed FolderCode is passed as the year to
                        // preselect.
                        this.LoadYearsForComboBox(cachedClient.CompanyRow.OfficeRow.AccountID, clientInfo.FolderCode.ToString());
                    }

                    if (clientInfo.ClientListNodeName == "d") // directory Node
                    {
                        // For a directory node, the XPath finds the element named d whose c
                        // attribute equals the folder code. Its n attribute then becomes the year
                        // to preselect, while the folder name and code go into DirectoryPath and
                        // its Tag. UpdateMetadataTemplate later parses that Tag into
                        // DirectoryCode.
                        clientDirectory = clientTemplate.SelectSingleNode(("/ClientTemplate/d[@c='" + clientInfo.FolderCode) + "']");
                        this.DirectoryPath.Text = clientInfo.FolderName;
                        this.DirectoryPath.Tag = clientInfo.FolderCode;
                        this.LoadYearsForComboBox(cachedClient.CompanyRow.OfficeRow.AccountID, clientDirectory.Attributes["n"].Value);
                    }
                    // When this changes the lookup's value, clientLookupEdit_EditValueChanged
                    // runs. It fetches the client again, clears the selected project and unchecks
                    // publishing.
                    this.clientLookupEdit.EditValue = cachedClient.ClientGuid;
                }
                else
                {
                    this.clientLookupEdit.Properties.NullText = "Inactive Client";
                }

                // Written for active and inactive clients alike, so the lookup always ends up
                // holding the routed client's GUID.
                this.clientLookupEdit.EditValue = this.SelectedClient.ClientGuid;

                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                {
                    // Publishing can be enabled only online and only for a client that has a
                    // portal; offline it is always disabled and unchecked.
                    UpdatePublishOption(this.SelectedClient.HasPortal);
                }
                else
                {
                    UpdatePublishOption(false);
                }

                // Clears any project left from an earlier selection. Clearing ProjectName.Tag also
                // removes the base date that SetExpirationDate would use.
                this.ProjectID.Text = string.Empty;
                this.ProjectID.Tag = null;
                this.ProjectName.Text = string.Empty;
                this.ProjectName.Tag = null;
                LoadPortalTable();
                this.SetExpirationDate(false);
                this.UpdatePortalPanel(this.PublishOption.Checked);
            }
            else if (clientInfo.ClientListNodeName == "Account") // Account Node
            {
                // Account nodes ignore clientInfo's office and use the user's default office.
                this.OfficeDropdown.SelectedValue = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;

                // Filters companies to that office and refreshes the combo box before the default
                // organization's row is selected.
                this.companyBindingSource.Filter = "OfficeId = '" + this.OfficeDropdown.SelectedValue + "'";
                this.companyBindingSource.ResetBindings(false);
                DataSets.clientListCache.CompanyRow[] foundRows = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.Select("CompanyID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode
                                    + "' AND OfficeID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId + "'");
                // If the default organization exists in the default office, it is selected, its
                // years are loaded and the client list is filtered to it. Otherwise the first
                // company of the office is used, and this path does not reload the years itself.
                if (foundRows.Length > 0)
                {
                    OrganizationEntity defaultOrganization = DocumentClientFunctions.GetOrgEntFromCompanyID(foundRows[0].CompanyRowID, foundRows[0].OfficeID);
                    CompanyDropdown.SelectedValue = foundRows[0].CompanyRowID;

                    LoadTemplateForCompany();
                    LoadYearsForComboBox(defaultOrganization.AccountId, defaultOrganization.CurrentYear.ToString());

                    // Restricts the client lookup to clients of the chosen company row.
                    this.clientBindingSource.Filter = "CompanyRowId ='" + foundRows[0].CompanyRowID + "'";
                    this.clientBindingSource.ResetBindings(false);
                }
                else
                {
                    DataSets.clientListCache.CompanyRow[] newFoundRows;
                    newFoundRows = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.
                        Select("OfficeID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId + "'");
                    CompanyDropdown.SelectedValue = newFoundRows[0].CompanyRowID;
                    LoadTemplateForCompany();
                    this.clientBindingSource.Filter = "CompanyRowId ='" + newFoundRows[0].CompanyRowID + "'";
                    this.clientBindingSource.ResetBindings(false);
                }

                LoadPortalTable();
                this.UpdatePortalPanel(this.PublishOption.Checked);

                this.SetExpirationDate(false);
                UpdateMetadataTemplate();
            }
            else // Nodes above the account level
            {
                // Levels above the account take both office and company from clientInfo. If
                // clientInfo's company is not in that office, the office's first company is used
                // instead.
                this.OfficeDropdown.SelectedValue = clientInfo.OfficeId;

                this.companyBindingSource.Filter = "OfficeId = '" + this.OfficeDropdown.SelectedValue + "'";
                this.companyBindingSource.ResetBindings(false);
                // Matches on both CompanyID and OfficeID, because the same company code can appear
                // under more than one office.
                DataSets.clientListCache.CompanyRow[] foundRows = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.Select("CompanyID = '" + clientInfo.CompanyId
                                    + "' AND OfficeID = '" + clientInfo.OfficeId + "'");

                if (foundRows.Length > 0)
                {
                    OrganizationEntity organization = DocumentClientFunctions.GetOrgEntFromCompanyID(foundRows[0].CompanyRowID, foundRows[0].OfficeID);
                    CompanyDropdown.SelectedValue = foundRows[0].CompanyRowID;
                    LoadTemplateForCompany();
                    this.LoadYearsForComboBox(organization.AccountId, organization.CurrentYear.ToString());

                    this.clientBindingSource.Filter = "CompanyRowId ='" + foundRows[0].CompanyRowID + "'";
                    this.clientBindingSource.ResetBindings(false);
                }
                else
                {
                    DataSets.clientListCache.CompanyRow[] newFoundRows;
                    newFoundRows = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.
                        Select("OfficeID = '" + clientInfo.OfficeId + "'");
                    CompanyDropdown.SelectedValue = newFoundRows[0].CompanyRowID;
                    LoadTemplateForCompany();
                    this.clientBindingSource.Filter = "CompanyRowId ='" + newFoundRows[0].CompanyRowID + "'";
                    this.clientBindingSource.ResetBindings(false);
                }
                this.LoadPortalTable();
                UpdatePortalPanel(this.PublishOption.Checked);
                this.SetExpirationDate(false);
                this.UpdateMetadataTemplate();
            }
        }

        /// <summary>
        /// Loads a cabinet combobox
        /// </summary>
        /// <param name="organizationCode">OrganizationCode relates cabinnet to the organization</param>
        private void LoadCabinetsForPortalComboBox(string organizationCode)
        {
            // Fetches the organization's cabinets from the service and binds them to the cabinet
            // combo box. The display and value members are set before the data source, and the
            // list is kept for CurrentOrganizationCabinetEntities.
            PfxDocumentServices docservice = UserSessionManager.CurrentInstance.DocService;
            CabinetsEntityList cabEntities = UserSessionManager.CurrentInstance.DocService.GetCabinets(organizationCode);
            this.PortalCabinetDropdown.DisplayMember = "CabinetName";
            this.PortalCabinetDropdown.ValueMember = "CabinetCode";
            this.PortalCabinetDropdown.DataSource = cabEntities;
            this.currentOrganizationCabinetEntities = cabEntities;
        }

        /// <summary>
        /// Loads a cabinet folders combobox
        /// </summary>
        /// <param name="cabinet">Cabinet to access folders in</param>
        private void LoadCabinetFoldersForPortalComboBox(CabinetsEntity cabinet)
        {
            // A null cabinet gives a null folder source, which empties the folder combo box.
            CabinetFoldersEntityList cabFolderEntities = (cabinet != null) ? cabinet.Folders : null;
            this.currentCabinetFoldersEntities = cabFolderEntities;

            this.PortalFolderDropdown.DisplayMember = "FolderName";
            this.PortalFolderDropdown.ValueMember = "FolderCode";
            this.PortalFolderDropdown.DataSource = cabFolderEntities;
        }

        /// <summary>
        /// Loads a class combobox
        /// </summary>
        /// <param name="selectedOrg">OrganizationEntity relates all class to the organization</param>
        private void LoadClassForComboBox(OrganizationEntity selectedOrg)
        {
            // Fetches the organization's classes and inserts a blank placeholder (code -3) at
            // index 0. ClassDropdown_SelectedIndexChanged ignores index 0, so choosing the
            // placeholder leaves subclasses empty and validation then fails on the blank class
            // text. Any exception is swallowed.
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;
            try
            {
                ClassEntityList classEntities = UserSessionManager.CurrentInstance.DocService.GetClass(selectedOrg.OrganizationCode);
                if (classEntities.Count > 0)
                {
                    ClassEntity emptyClass = new ClassEntity();
                    emptyClass.ClassName = " ";
                    emptyClass.ClassCode = -3;
                    classEntities.Insert(0, emptyClass);
                    ClassDropdown.DisplayMember = "ClassName";
                    ClassDropdown.ValueMember = "ClassCode";
                    ClassDropdown.DataSource = classEntities;
                    if (selectedOrg != null)
                    {
                        // Preselects the organization's class. A ClassCode of -2 is mapped to 0
                        // before selection, so an organization with ClassCode -2 asks for the
                        // class whose code is 0.
                        ClassDropdown.SelectedValue = (selectedOrg.ClassCode != -2) ? selectedOrg.ClassCode : 0;
                    }

                    this.SubclassDropdown.ValueMember = "SubclassCode";
                    this.SubclassDropdown.DisplayMember = "SubclassName";
                }
                else
                {
                    // When the service returns no classes, both combo boxes get a list holding
                    // only a blank placeholder, which fails validation.
                    ClassEntityList newClassEntities = new ClassEntityList();
                    SubclassEntityList newSubclassEntities = new SubclassEntityList();

                    ClassEntity emptyClass = new ClassEntity();

                    emptyClass.ClassName = " ";
                    emptyClass.ClassCode = -3;
                    newClassEntities.Insert(0, emptyClass);

                    SubclassEntity newSubclassEntity = new SubclassEntity();
                    newSubclassEntity.SubclassName = " ";
                    newSubclassEntity.SubclassCode = -3;
                    newSubclassEntities.Insert(0, newSubclassEntity);

                    ClassDropdown.DisplayMember = "ClassName";
                    ClassDropdown.ValueMember = "ClassCode";
                    ClassDropdown.DataSource = newClassEntities;

                    this.SubclassDropdown.ValueMember = "SubclassCode";
                    this.SubclassDropdown.DisplayMember = "SubclassName";
                    this.SubclassDropdown.DataSource = newSubclassEntities;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Loads an office combobox
        /// </summary>
        /// <param name="accountId">AccountId relates office's to an account</param>
        private void LoadOfficesForComboBox(Int32 accountId, Int32 officeID)
        {
            // Rebinds offices to the cached Office table, filtered by the AccountID of the first
            // Account row.
            this.officeBindingSource.DataSource = UserSessionManager.ClientList;
            this.officeBindingSource.DataMember = "Office";
            this.officeBindingSource.Filter = "AccountID = '" + UserSessionManager.ClientList.Account.Rows[0]["AccountID"] + "'";
            this.officeBindingSource.ResetBindings(false);

            OfficeDropdown.DisplayMember = "OfficeName";
            OfficeDropdown.ValueMember = "OfficeId";
            OfficeDropdown.DataSource = officeBindingSource;
            // An officeID of -1 falls back to the user's default office.
            OfficeDropdown.SelectedValue = (officeID != -1) ? officeID : UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
        }

        private void LoadOrganizationsForComboBox(Int32 officeID, String selectedCompanyCode)
        {
            // In the user's default office, the default organization's company is selected; in any
            // other office, the first listed company is.
            if (UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId == officeID)
            {
                DataSets.clientListCache.CompanyRow[] foundRows = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company
                                                                            .Select("CompanyID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization
                                                                                    + "' AND OfficeID ='" + officeID + "'");
                this.CompanyDropdown.SelectedValue = foundRows[0].CompanyRowID;
            }
            else
            {
                this.CompanyDropdown.SelectedIndex = 0;
            }
            // The resolved organization decides directory visibility, classes and the Permanent
            // permission, and the client lookup is then filtered to the selected company.
            OrganizationEntity organization = DocumentClientFunctions.GetOrgEntFromCompanyID((int)this.CompanyDropdown.SelectedValue, (int)this.OfficeDropdown.SelectedValue);
            // If the company maps client folders to years, the directory selection is hidden
            if (organization.MapClientFolderWithYear)
            {
                this.DirectoryPath.Visible = false;
                this.ShowDirectoryListButton.Visible = false;
                this.DirectoryDropdownLabel.Visible = false;
            }
            else
            {
                this.DirectoryPath.Visible = true;
                this.ShowDirectoryListButton.Visible = true;
                this.DirectoryDropdownLabel.Visible = true;
            }

            LoadClassForComboBox(organization);
            EnableControlsBasedOnExpirationPermission();
            this.clientBindingSource.Filter = "CompanyRowID = '" + this.CompanyDropdown.SelectedValue.ToString() + "'";
            clientLookupEdit.Refresh();
        }

        /// <summary>
        /// Builds a fresh two-row table each call, Read with code 1 and Read-Write with code 2, and
        /// binds it to the mode combo box. This replaces the designer's item list, so
        /// UpdateMetadataTemplate can read PublishArea by row index.
        /// </summary>
        private void LoadPortalTable()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("PortalArea", typeof(String));
            table.Columns.Add("PortalCode", typeof(String));
            DataRow row = table.NewRow();
            row["PortalArea"] = "Read";
            row["PortalCode"] = "1";
            table.Rows.Add(row);
            row = table.NewRow();
            row["PortalArea"] = "Read-Write";
            row["PortalCode"] = "2";
            table.Rows.Add(row);
            this.portalAreas = table;
            this.PortalModeDropdown.DataSource = table;
            this.PortalModeDropdown.DisplayMember = "PortalArea";
            this.PortalModeDropdown.ValueMember = "PortalCode";
            UpdateMetadataTemplate();
        }
        /// <summary>
        /// Loads a year combobox
        /// </summary>
        /// <param name="accountId">AccountId relates organization to an account.</param>
        private void LoadYearsForComboBox(Int32 accountId, String selectedYear)
        {
            // The year handler is detached while the list is rebuilt, so filling and preselecting
            // do not run SetExpirationDate halfway through. The finally block reattaches it even
            // when the service call throws.
            this.YearDropdown.SelectedIndexChanged -= this.YearDropdown_SelectedIndexChanged;
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;
            try
            {
                // The list kept for CurrentYearEntities is the same object that is edited below.
                YearEntityList yearEntities = UserSessionManager.CurrentInstance.DocService.GetYears(accountId, true);

                this.currentYearEntities = yearEntities;
                if (yearEntities.Count > 0)
                {
                    // Drops the first entry the service returned and puts a blank placeholder with
                    // YearId -3 in its place. For example, [X, 2022, 2023] becomes [" ", 2022,
                    // 2023].
                    yearEntities.RemoveAt(0);
                    YearEntity emptyYear = new YearEntity();
                    emptyYear.Year = " ";
                    emptyYear.YearId = -3;
                    yearEntities.Insert(0, emptyYear);
                    YearDropdown.DisplayMember = "Year";
                    YearDropdown.ValueMember = "YearId";
                    YearDropdown.DataSource = yearEntities;

                    // With no year requested, the current calendar year is used.
                    if (selectedYear == null || selectedYear == String.Empty)
                    {
                        selectedYear = DateTime.Now.Year.ToString();
                    }
                    Boolean found = false;
                    // Every entry is compared as text, so "2023" matches only a Year of exactly
                    // "2023"; if several match, the last one stays selected.
                    foreach (YearEntity year in yearEntities)
                    {
                        if (year.Year == selectedYear)
                        {
                            this.YearDropdown.SelectedItem = year;
                            found = true;
                        }
                    }
                    // When nothing matches, index 1 is selected, the first real year after the
                    // placeholder. In the example above, asking for "2024" selects 2022.
                    if (!found)
                    {
                        this.YearDropdown.SelectedIndex = 1;
                    }
                }

                else
                {
                    // An empty list shows only a message; the combo box keeps its previous data
                    // source.
                    MessageBox.Show("Years list not found.", "Years", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            finally
            {
                this.YearDropdown.SelectedIndexChanged += this.YearDropdown_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Clears the selections, lists and texts so the control can be set up again with
        /// InitializeData. The template stays null until the next UpdateMetadataTemplate.
        /// Unchecking a ticked check box here also runs its CheckedChanged handler.
        /// </summary>
        public void ResetValues()
        {
            this.metadataTemplate = null;
            PermanentOption.Checked = false;
            PortalCabinetDropdown.DataSource = null;
            PortalFolderDropdown.DataSource = null;
            PortalModeDropdown.DataSource = null;
            PublishOption.Checked = false;
            SelectedClient = null;
            selectedPortalArea = null;
            selectedProject = null;
            uploadFileName = String.Empty;
            YearDropdown.DataSource = null;
            clientLookupEdit.Reset();
            this.SubclassDropdown.DataSource = null;
            this.ClassDropdown.DataSource = null;
            this.CompanyDropdown.DataSource = null;
            this.OfficeDropdown.DataSource = null;
            currentClassEntities = null;
            currentOfficeEntities = null;
            currentOrganizationCabinetEntities = null;
            currentOrganizationEntities = null;
            currentProjectEntities = null;
            currentSubclassEntities = null;
            currentYearEntities = null;
            this.DirectoryPath.Text = String.Empty;
            DocumentName.Text = String.Empty;
            Keywords.Text = String.Empty;
            RetentionInfo.Text = String.Empty;
            SaveStatusMessage.Text = String.Empty;
            this.DirectoryPath.Text = String.Empty;
            DocumentName.Text = String.Empty;
            Keywords.Text = String.Empty;
        }

        /// <summary>
        /// Sets the path for the client/directory
        /// </summary>
        private void SetClientDirectory()
        {
            // Opens the directory picker for the client chosen in the lookup, using the client
            // template fetched from the service, and writes the chosen path and code back into
            // DirectoryPath. Any exception is swallowed.
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;

            if (this.clientLookupEdit.EditValue != null)
            {
                DataSets.clientListCache.ClientRow foundClient = (DataSets.clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + this.clientLookupEdit.EditValue.ToString() + "'")[0];

                try
                {
                    ClientDirectoryList clientDirectoryForm = new ClientDirectoryList(docService.GetClientTemplate(foundClient.CompanyRow.OfficeID, foundClient.ClientGuid, foundClient.ClientName));

                    clientDirectoryForm.TopMost = true;

                    // A DirectoryCount of exactly 1 is reported as no directories found; any other
                    // count opens the dialog.
                    if (clientDirectoryForm.DirectoryCount == 1)
                    {
                        MessageBox.Show("No directories found.", "Select Directory", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        clientDirectoryForm.SelectedPath = this.DirectoryPath.Text;
                        // The Tag holds the current directory code as text, "0" from the designer
                        // or a code set earlier. It preselects that directory in the dialog.
                        clientDirectoryForm.SelectedDirectoryCode = int.Parse(this.DirectoryPath.Tag.ToString());

                        // Only OK writes the choice back; cancelling leaves the current path and
                        // code unchanged.
                        if (clientDirectoryForm.ShowDialog() == DialogResult.OK)
                        {
                            this.DirectoryPath.Text = clientDirectoryForm.SelectedPath;
                            this.DirectoryPath.Tag = clientDirectoryForm.SelectedDirectoryCode;
                        }
                    }

                    clientDirectoryForm.Dispose();
                    UpdateMetadataTemplate();
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Calculates the expiration date and sets it to the value at the specified location.
        /// </summary>
        /// <param name="manual">If true, the document is treated as permanent.
        /// If false, calulates the date.</param>
        private void SetExpirationDate(bool manual)
        {
            // With manual true, the document becomes permanent: MinValue and a user-input label.
            // Otherwise the expiration is computed from the project base date, the retention basis
            // and the year, then shown in RetentionInfo with its source, for example "12/31/2030
            // based on Class.". The date text follows the current culture.
            try
            {
                if (!manual)
                {
                    DateTime baseDate = DateTime.MinValue;
                    int year = 0;
                    int basis = 0;
                    string label = string.Empty;
                    string from = string.Empty;

                    // ProjectName.Tag holds the project's budget end date, set when a project is
                    // picked. Without a project, the base date stays DateTime.MinValue.
                    if (ProjectName.Tag != null)
                    {
                        baseDate = DateTime.Parse(ProjectName.Tag.ToString());
                    }
                    if (ClassDropdown.SelectedIndex != -1)
                    {
                        // The class retention period is the default basis, indexed through the
                        // bound ClassEntityList.
                        basis = ((ClassEntityList)ClassDropdown.DataSource)[ClassDropdown.SelectedIndex].RetentionPeriod;
                    }
                    bool subClassUsed = false;
                    if (SubclassDropdown.SelectedIndex != -1)
                    {
                        ClassEntity classVal = ((ClassEntityList)ClassDropdown.DataSource)[ClassDropdown.SelectedIndex];
                        SubclassEntity subclassVal = ((SubclassEntityList)SubclassDropdown.DataSource)[SubclassDropdown.SelectedIndex];
                        // The subclass period replaces the class period only when the two differ,
                        // and only then does the label say "Subclass".
                        if (classVal.RetentionPeriod != subclassVal.RetentionPeriod)
                        {
                            basis = subclassVal.RetentionPeriod;
                            subClassUsed = true;
                        }
                    }
                    if (subClassUsed)
                    {
                        from = "Subclass";
                    }
                    else
                    {
                        from = "Class";
                    }
                    if (YearDropdown.SelectedValue != null)
                    {
                        // Prefixing "0" lets a blank placeholder year parse: "0 " gives 0, while
                        // "2023" gives "02023", which is 2023.
                        year = Convert.ToInt32("0" + YearDropdown.Text);
                    }
                    GeneralFunctions generalFunctons = new GeneralFunctions();

                    DateTime exDate = DocumentFunctions.CalculateExpirationDate(baseDate, year, basis);

                    // A computed date in the past is raised to the current moment, so a
                    // non-permanent expiration is never earlier than now.
                    expirationDate = exDate > DateTime.Now ? exDate : DateTime.Now;
                    // A basis of 0 means permanent. Ticking the box when it was clear runs
                    // PermanentOption_CheckedChanged, which makes a nested SetExpirationDate(true)
                    // call; this outer call then overwrites the label with "Permanent based on
                    // Class." or "...Subclass.".
                    if (basis == 0)
                    {

                        PermanentOption.Checked = true;
                        label = "Permanent";
                        expirationDate = DateTime.MinValue;
                    }
                    else
                    {
                        // Clearing a ticked box likewise runs a nested SetExpirationDate(false)
                        // before this call finishes with the same values.
                        PermanentOption.Checked = false;
                        label = expirationDate.ToShortDateString();

                    }
                    RetentionInfo.Text = label + " based on " + from + ".";
                }
                else
                {
                    expirationDate = DateTime.MinValue;
                    RetentionInfo.Text = "Permanent based on user input.";
                }
                UpdateMetadataTemplate();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Resolves a typed ID against the service for the selected client. An empty ID clears the
        /// name. searchType "ClientSearch" looks up clients, and any other value, such as
        /// "ProjectSearch" from ProjectId_Leave, looks up projects. Without a client in the lookup,
        /// it only shows a message.
        /// </summary>
        private void SetSearchValueForId(string searchType, TextBox textId, TextBox textName)
        {
            if (clientLookupEdit.EditValue != null)
            {
                // The cached row of the chosen client supplies the GUID the project search needs.
                DataSets.clientListCache.ClientRow[] foundRow = (DataSets.clientListCache.ClientRow[])UserSessionManager.ClientList.Client.Select("ClientGuid = '" + this.clientLookupEdit.EditValue.ToString() + "'");
                // A blank ID sets the ID Tag to Guid.Empty, clears the name and its Tag, and moves
                // focus to the name box.
                if (textId.Text.Trim() == String.Empty)
                {
                    textId.Tag = System.Guid.Empty;
                    textName.Text = String.Empty;
                    textName.Tag = null;
                    textName.Focus();
                }
                else if (searchType == "ClientSearch")
                {
                    Int32 selectedofficeID = -1;
                    String selectedCompanyID = String.Empty;

                    selectedofficeID = (int)OfficeDropdown.SelectedValue;
                    selectedCompanyID = (string)CompanyDropdown.SelectedValue;


                    // Searches the selected office and company for clients with the typed ID.
                    ClientEntityList clients = UserSessionManager.CurrentInstance.DocService.GetClients(selectedofficeID, selectedCompanyID, String.Empty, textId.Text.Trim());
                    if (clients == null || clients.Count == 0)
                    {

                        // Offline with no match, the typed ID becomes the name, the ID gets a
                        // newly generated GUID as its Tag, and the portal panel is disabled.
                        // Online with no match, both boxes are cleared.
                        if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Offline)
                        {
                            textName.Text = textId.Text;
                            textId.Tag = System.Guid.NewGuid();
                            UpdatePortalPanel(false);
                            textName.Focus();
                        }
                        else
                        {
                            textId.Text = String.Empty;
                            textName.Text = String.Empty;
                        }
                    }
                    else if (clients.Count == 1)
                    {
                        textId.Text = (clients)[0].ClientId;
                        textId.Tag = (clients)[0].ClientGuid;
                        textName.Text = (clients)[0].ClientName;
                        UpdatePublishOption((clients)[0].HasPortal);
                        textName.Focus();
                        SelectedClient = clients[0];
                    }
                    else
                    {
                        textId.Text = String.Empty;
                        textName.Text = String.Empty;
                    }
                }
                else
                {
                    Int32 selectedofficeID = -1;
                    System.Guid selectedClientGuid = System.Guid.Empty;
                    selectedofficeID = (int)OfficeDropdown.SelectedValue;
                    selectedClientGuid = (Guid)foundRow[0]["ClientGuid"];

                    // Searches the client's projects for the typed ID.
                    ProjectEntityList projects = UserSessionManager.CurrentInstance.DocService.GetProjects(selectedofficeID, selectedClientGuid, textId.Text.Trim());
                    if (projects == null || projects.Count == 0)
                    {
                        if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Offline)
                        {
                            textName.Text = textId.Text;
                            textId.Tag = System.Guid.NewGuid();
                            UpdatePortalPanel(false);
                            textName.Focus();
                        }
                        else
                        {
                            // Online with no match, the boxes are cleared and the picker opens
                            // with every project of the client.
                            textId.Text = String.Empty;
                            textName.Text = String.Empty;
                            ShowProjectList(String.Empty);
                        }
                    }
                    else if (projects.Count == 1)
                    {
                        // A single match fills ID, GUID, name and budget end date into the boxes
                        // and their Tags. selectedProject is not set and the expiration is not
                        // recalculated here.
                        textId.Text = (projects)[0].ProjectId;
                        textId.Tag = (projects)[0].ProjectGuid;
                        textName.Text = (projects)[0].ProjectName;
                        textName.Tag = (projects)[0].BudgetEndDate;

                        textName.Focus();
                    }
                    else
                    {
                        // Several matches open the picker, prefiltered by the typed ID, which is
                        // kept before the boxes are cleared.
                        String ch = textId.Text.Trim();
                        textId.Text = String.Empty;
                        textName.Text = String.Empty;
                        ShowProjectList(ch);
                    }
                }
                // Runs after every branch of a client-selected search, blank ID included.
                UpdateMetadataTemplate();
            }
            else
            {
                MessageBox.Show("You must select a client before you can select a project", "ProSystem fx Document");
                return;
            }
        }

        /// <summary>
        /// Fetches the client's projects into CurrentProjectEntities, then opens the ClientList
        /// form as a project picker for the same office, client and search text. A chosen project
        /// fills the boxes and selectedProject, and the expiration is recomputed with its budget
        /// end date as base.
        /// </summary>
        private void ShowProjectList(string defaultSearchId)
        {
            if (clientLookupEdit.EditValue != null)
            {
                // The client row is found in the cache by the lookup's GUID, and its company row
                // supplies the office.
                DataSets.clientListCache.ClientRow selectedRow = (DataSets.clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + this.clientLookupEdit.EditValue + "'")[0];

                this.currentProjectEntities = UserSessionManager.CurrentInstance.DocService.GetProjects(selectedRow.CompanyRow.OfficeID, (Guid)selectedRow["ClientGuid"], defaultSearchId);

                //show the search dialog if a client is selected, however if the client is empty then ignore
                if ((Guid)selectedRow["ClientGuid"] == System.Guid.Empty)
                {
                    MessageBox.Show("Please select a Client.", "Add Documents", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MELRILIX.Document.ClientLogic.UI.Forms.ClientList projectPickerForm = new MELRILIX.Document.ClientLogic.UI.Forms.ClientList(selectedRow.CompanyRow.OfficeID, (Guid)selectedRow["ClientGuid"], defaultSearchId);

                    projectPickerForm.TopMost = true;
                    if (projectPickerForm.ShowDialog() == DialogResult.OK)
                    {
                        // Only OK with a chosen project changes anything. Cancelling keeps the
                        // earlier project, and the template is rebuilt in both cases.
                        if (projectPickerForm.SelectedProject != null)
                        {
                            selectedProject = projectPickerForm.SelectedProject;
                            ProjectID.Text = projectPickerForm.SelectedProject.ProjectId;
                            ProjectID.Tag = projectPickerForm.SelectedProject.ProjectGuid;
                            ProjectName.Text = projectPickerForm.SelectedProject.ProjectName;
                            ProjectName.Tag = projectPickerForm.SelectedProject.BudgetEndDate;

                            SetExpirationDate(false);
                        }
                    }
                    UpdateMetadataTemplate();
                }
            }
            else
            {
                MessageBox.Show("You must select a client before you can select a project", "ProSystem fx Document");
                return;
            }
        }

        /// <summary>
        /// Updates the metadata entity with information from the form.
        /// </summary>
        public void UpdateMetadataTemplate()
        {
            // Builds a new MetadataEntity from the controls and assigns it only at the end. If
            // anything throws, the previous template stays in place and the exception is
            // swallowed. Fields not set here, SourceFileName among them, keep MetadataEntity's
            // defaults on each rebuild.
            try
            {
                MetadataEntity metaEntity = new MetadataEntity();

                // The account always comes from the first row of the cached Account table.
                metaEntity.AccountId = (int)UserSessionManager.ClientList.Account.Rows[0]["AccountID"];
                metaEntity.CreatedUser = UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId;
                metaEntity.FileName = this.UploadFileName;
                metaEntity.ModifiedUser = UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId;
                // Every rebuilt template is marked checked in, in both State and Status.
                metaEntity.State = DocumentState.CheckedIn;
                metaEntity.Status = DocumentStatus.CheckedIn;

                // Subclass fields are filled only when a class is selected. A missing subclass
                // gives code 0 and an empty name.
                if (this.ClassDropdown.SelectedItem != null)
                {
                    metaEntity.ClassCode = ((ClassEntity)ClassDropdown.SelectedItem).ClassCode;
                    metaEntity.ClassName = ((ClassEntity)ClassDropdown.SelectedItem).ClassName;

                    metaEntity.SubclassCode = ((SubclassEntity)SubclassDropdown.SelectedItem != null ? ((SubclassEntity)SubclassDropdown.SelectedItem).SubclassCode : 0);
                    metaEntity.SubclassName = ((SubclassEntity)SubclassDropdown.SelectedItem != null ? ((SubclassEntity)SubclassDropdown.SelectedItem).SubclassName : String.Empty);
                }

                // Without a selected year, the year is "0001".
                metaEntity.Year = (YearDropdown.SelectedItem != null) ? ((YearEntity)YearDropdown.SelectedItem).Year : "0001";
                // Client identity comes from the cached row matching the lookup's GUID; with no
                // client, it is Guid.Empty and empty strings.
                if (this.clientLookupEdit.EditValue != null)
                {
                    DataSets.clientListCache.ClientRow[] foundRows = (DataSets.clientListCache.ClientRow[])
                        UserSessionManager.ClientList.Client.Select("ClientGuid ='" + this.clientLookupEdit.EditValue.ToString() + "'");

                    metaEntity.ClientGuid = foundRows[0].ClientGuid;
                    metaEntity.ClientId = foundRows[0].ClientID;
                    metaEntity.ClientName = foundRows[0].ClientName;
                }
                else
                {
                    metaEntity.ClientGuid = Guid.Empty;
                    metaEntity.ClientId = String.Empty;
                    metaEntity.ClientName = String.Empty;
                }

                // HasPortal is copied only when SelectedClient is set; otherwise it keeps the
                // entity default.
                if (this.SelectedClient != null)
                {
                    metaEntity.HasPortal = this.SelectedClient.HasPortal;
                }

                if (CompanyDropdown.SelectedItem != null)
                {
                    // Office and organization come from the cached row of the selected company,
                    // not from the office combo box.
                    DataSets.clientListCache.CompanyRow foundRow = (DataSets.clientListCache.CompanyRow)UserSessionManager.ClientList.Company
                                                                    .Select("CompanyRowID = '" + this.CompanyDropdown.SelectedValue + "'")[0];

                    metaEntity.OfficeId = foundRow.OfficeID;
                    metaEntity.OfficeName = foundRow.OfficeRow.OfficeName;
                    metaEntity.OrganizationCode = foundRow.CompanyID;
                    metaEntity.OrganizationName = foundRow.CompanyName;

                    // For organizations that do not map client folders to years, the path and code
                    // come from DirectoryPath and its Tag. Those that do get the root path "\" and
                    // code 0.
                    if (!DocumentClientFunctions.GetOrgEntFromCompanyID(foundRow.CompanyRowID, foundRow.OfficeID).MapClientFolderWithYear)
                    {
                        metaEntity.DocumentPath = this.DirectoryPath.Text.Trim();
                        metaEntity.DirectoryCode = int.Parse(this.DirectoryPath.Tag.ToString());
                    }
                    else
                    {
                        metaEntity.DocumentPath = "\\";
                        metaEntity.DirectoryCode = 0;
                    }
                }

                metaEntity.DisplayName = (this.DocumentName.Text != null) ? DocumentName.Text : String.Empty;
                metaEntity.ExpirationDate = this.expirationDate;
                metaEntity.IsCaseware = false;
                metaEntity.Keywords = (this.Keywords.Text != null) ? this.Keywords.Text : String.Empty;

                // Project fields come only from selectedProject, which the picker sets. Without
                // one, they are MinValue, Guid.Empty and empty strings.
                if (this.selectedProject != null)
                {
                    metaEntity.ProjectBudgetEndDate = this.selectedProject.BudgetEndDate;
                    metaEntity.ProjectGuid = this.selectedProject.ProjectGuid;
                    metaEntity.ProjectId = this.selectedProject.ProjectId;
                    metaEntity.ProjectName = this.selectedProject.ProjectName;
                }
                else
                {
                    metaEntity.ProjectBudgetEndDate = DateTime.MinValue;
                    metaEntity.ProjectGuid = System.Guid.Empty;
                    metaEntity.ProjectId = String.Empty;
                    metaEntity.ProjectName = String.Empty;
                }

                // With publishing on, a missing cabinet or folder is stored as -1, and PublishArea
                // is the portalAreas row at the selected mode index, so index 1 gives
                // "Read-Write". With publishing off, the same fields are -1, -1, false and empty.
                if (this.PublishOption.Checked)
                {
                    metaEntity.CabinetCode = (this.PortalCabinetDropdown.SelectedItem != null) ? ((CabinetsEntity)this.PortalCabinetDropdown.SelectedItem).CabinetCode : -1;
                    metaEntity.FolderCode = (this.PortalFolderDropdown.SelectedItem != null) ? ((CabinetFoldersEntity)this.PortalFolderDropdown.SelectedItem).FolderCode : -1;
                    metaEntity.IsPublished = this.PublishOption.Checked;
                    metaEntity.PublishArea = portalAreas.Rows[this.PortalModeDropdown.SelectedIndex]["PortalArea"].ToString();
                }
                else
                {
                    metaEntity.CabinetCode = -1;
                    metaEntity.FolderCode = -1;
                    metaEntity.IsPublished = false;
                    metaEntity.PublishArea = String.Empty;
                }

                this.MetadataTemplate = metaEntity;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the ui to match the status of the portal option.
        /// </summary>
        /// <param name="isAvailable">Contains the getting set for portal</param>
        private void UpdatePortalPanel(Boolean isAvailable)
        {
            // Enables or disables the whole publish panel, and offline forces it off. When
            // enabled, it rebuilds the modes and loads the selected company's cabinets and the
            // first cabinet's folders; when disabled, it clears all three lists.
            Boolean pStat = isAvailable;

            if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Offline)
            {
                pStat = false;
            }

            this.PublishPanel.Enabled = pStat;

            if (pStat)
            {
                LoadPortalTable();


                // The cabinet lookup uses the cached row's CompanyID, the organization code,
                // rather than the row ID shown as the combo box value.
                DataSets.clientListCache.CompanyRow clientDefaultCompanyRow = (DataSets.clientListCache.CompanyRow)UserSessionManager.ClientList.Company.
                    Select("CompanyRowID = '" + this.CompanyDropdown.SelectedValue.ToString() + "'")[0];

                this.LoadCabinetsForPortalComboBox(clientDefaultCompanyRow.CompanyID);
                // Folders are loaded from whichever cabinet is selected after binding, and an
                // empty cabinet list yields an empty folder list.
                this.LoadCabinetFoldersForPortalComboBox((CabinetsEntity)PortalCabinetDropdown.SelectedItem);
            }
            else
            {
                CabinetsEntityList cabList = new CabinetsEntityList();

                // The handler is detached while the lists are cleared. Clearing the cabinet source
                // would otherwise call LoadCabinetFoldersForPortalComboBox with no selected
                // cabinet.
                PortalCabinetDropdown.SelectedIndexChanged -= PortalCabinetDropdown_SelectedIndexChanged;
                PortalModeDropdown.DataSource = null;
                PortalCabinetDropdown.DataSource = null;
                PortalFolderDropdown.DataSource = null;
                PortalCabinetDropdown.SelectedIndexChanged += PortalCabinetDropdown_SelectedIndexChanged;
            }
        }


        /// <summary>
        /// Enables the publish check box only when the client has a portal and the service is
        /// online. In every other case it is also unchecked, which raises
        /// PublishOption_CheckedChanged if it was ticked.
        /// </summary>
        private void UpdatePublishOption(Boolean clientHasPortal)
        {
            Boolean pStat = clientHasPortal;

            if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Offline)
            {
                pStat = false;
            }
            if (!pStat)
            {
                this.PublishOption.Checked = false;
            }

            this.PublishOption.Enabled = pStat;
        }

        /// <summary>
        /// Revalidates and cleans the name when the box loses focus, then rebuilds the template.
        /// </summary>
        private void DocumentName_Leave(object sender, EventArgs e)
        {
            UpdateDocumentName(DocumentName.Text);

            UpdateMetadataTemplate();
        }

        /// <summary>
        /// Clears subclasses first, so a class change never leaves subclasses from the old class
        /// behind. The blank placeholder at index 0, or no data source, returns at once, skipping
        /// both the template rebuild and the DataSourcesUpdated event.
        /// </summary>
        private void ClassDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            SubclassDropdown.DataSource = null;

            if (ClassDropdown.DataSource == null || ClassDropdown.SelectedIndex < 1)
            {
                return;
            }

            try
            {
                // Subclasses come from the selected ClassEntity in the bound list, not from a
                // service call.
                SubclassEntityList subEntities = ((ClassEntityList)ClassDropdown.DataSource)[ClassDropdown.SelectedIndex].Subclasses;
                if (subEntities.Count > 0)
                {
                    SubclassDropdown.DisplayMember = "SubclassName";
                    SubclassDropdown.ValueMember = "SubclassCode";
                    SubclassDropdown.DataSource = subEntities;

                    // When the chosen class is the user's default organization class, the default
                    // subclass is preselected, with -2 mapped to 0 as in LoadClassForComboBox.
                    if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
                    {
                        OrganizationEntity orgEntity = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization;
                        if ((int)ClassDropdown.SelectedValue == orgEntity.ClassCode)
                        {
                            SubclassDropdown.SelectedValue = orgEntity.SubClassCode != -2 ? orgEntity.SubClassCode : 0;
                        }
                    }

                    // The expiration is recomputed only after subclasses load; a class without
                    // subclasses shows a message instead.
                    SetExpirationDate(false);
                }
                else
                {
                    MessageBox.Show("Subclass not found.", "Subclass", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception)
            { }
            // Reached after a successful load and after a swallowed exception alike; listeners
            // then receive the new template.
            UpdateMetadataTemplate();
            this.OnDataSourcesUpdated(this.metadataTemplate, System.EventArgs.Empty);
        }

        /// <summary>
        /// A new client means a fresh service lookup, a cleared project and an unchecked publish
        /// box. Online, publishing is enabled from the client's HasPortal flag and the portal panel
        /// follows it. The template is rebuilt before the project text boxes are cleared, but it
        /// already reads the empty project from selectedProject.
        /// </summary>
        private void clientLookupEdit_EditValueChanged(object sender, EventArgs e)
        {
            DataSets.clientListCache.ClientRow[] foundRows = (DataSets.clientListCache.ClientRow[])UserSessionManager.ClientList.Client.Select("ClientGuid = '" + this.clientLookupEdit.EditValue.ToString() + "'");
            // The client is fetched from the service with the office of the cached row's company,
            // whatever the connection state.
            this.SelectedClient = UserSessionManager.CurrentInstance.DocService.GetClient(foundRows[0].CompanyRow.OfficeID, foundRows[0].ClientGuid);
            this.selectedProject = null;
            if (this.SelectedClient != null)
            {
                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                {
                    this.PublishOption.Enabled = this.SelectedClient.HasPortal;
                    this.UpdatePortalPanel(this.SelectedClient.HasPortal);
                    this.LoadPortalTable();
                }
            }
            this.PublishOption.Checked = false;
            UpdateMetadataTemplate();

            this.ProjectID.Text = string.Empty;
            this.ProjectID.Tag = null;
            this.ProjectName.Text = string.Empty;
            this.ProjectName.Tag = null;
        }

        private void CompanyDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the keywords straight into the current template without a rebuild.
        /// UpdateMetadataTemplate reads the same text box, so later rebuilds keep the value.
        /// </summary>
        private void Keywords_Leave(object sender, EventArgs e)
        {
            metadataTemplate.Keywords = Keywords.Text;
        }

        private void OfficeDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticked marks the document permanent; cleared recomputes the retention date from class,
        /// subclass, year and project.
        /// </summary>
        private void PermanentOption_CheckedChanged(object sender, EventArgs e)
        {
            if (PermanentOption.Checked)
            {
                SetExpirationDate(true);
            }
            else
            {
                SetExpirationDate(false);
            }
            UpdateMetadataTemplate();
        }

        /// <summary>
        /// A different cabinet reloads its folders, so the folder list always belongs to the shown
        /// cabinet.
        /// </summary>
        private void PortalCabinetDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadCabinetFoldersForPortalComboBox((CabinetsEntity)PortalCabinetDropdown.SelectedItem);
            UpdateMetadataTemplate();
        }

        private void PortalFolderDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMetadataTemplate();
        }

        private void PortalModeDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMetadataTemplate();
        }

        /// <summary>
        /// Records the choice for EnablePortalTab, fills or clears the portal lists, notifies
        /// PublishToPortal listeners, then rebuilds the template with the new publish fields.
        /// </summary>
        private void PublishOption_CheckedChanged(object sender, EventArgs e)
        {
            enablePortalTab = this.PublishOption.Checked;
            this.UpdatePortalPanel(this.enablePortalTab);
            this.OnPublishToPortal(PublishOption, EventArgs.Empty);
            UpdateMetadataTemplate();
        }

        /// <summary>
        /// Rebuilds the template first so that BeforeSaveToDocument handlers see the current
        /// values. SavedToDocument is raised only when validation passes and no handler set Cancel.
        /// </summary>
        private void SaveToDocumentButton_Click(object sender, EventArgs e)
        {
            this.UpdateMetadataTemplate();

            if (this.ValidateRequiredMetadata())
            {
                CancelEventArgs cancelArgs = new CancelEventArgs();
                this.OnBeforeSaveToDocument(SaveToDocumentButton, cancelArgs);
                if (!cancelArgs.Cancel)
                {
                    this.OnSavedToDocument(SaveToDocumentButton, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A subclass change can change the retention basis, so the expiration is recomputed before
        /// the rebuild.
        /// </summary>
        private void SubclassDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SetExpirationDate also rebuilds on its own; the second rebuild gives the same
            // result.
            SetExpirationDate(false);
            UpdateMetadataTemplate();
        }

        /// <summary>
        /// Runs every check instead of stopping at the first, so each failure shows its own
        /// message. The name check also cleans the text. Class and subclass are tested by trimmed
        /// display text, so the blank placeholders count as missing.
        /// </summary>
        private Boolean ValidateRequiredMetadata()
        {
            bool success = true;
            if (!this.UpdateDocumentName(this.DocumentName.Text))
            {
                success = false;
            }

            if (clientLookupEdit.EditValue == null)
            {
                MessageBox.Show("You must select a client to upload.", "Document Creation Error");
                success = false;
            }
            if (ClassDropdown.Text.Trim() == String.Empty)
            {
                MessageBox.Show("You must select a Class.", "Document Creation Error");
                success = false;
            }
            if (SubclassDropdown.Text.Trim() == String.Empty)
            {
                MessageBox.Show("You must select a Subclass.", "Document Creation Error");
                success = false;
            }

            return success;
        }

        private void YearDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetExpirationDate(false);
            UpdateMetadataTemplate();
        }

        #region IPersistable
        /// <summary>
        /// Replaces the template with metadata the service reads from a local file. It returns
        /// false only when the file does not exist, and the controls are not updated.
        /// </summary>
        public bool LoadLocalMetadata(string filePath)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;
            if (File.Exists(filePath))
            {
                metadataTemplate = UserSessionManager.CurrentInstance.DocService.GetMetadataLocal(filePath);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Online, the file named by SourceFileName goes to the service with the metadata. Offline,
        /// the file is copied into the user's check-in folder, overwriting any copy there, the
        /// source is deleted, and the metadata is stored locally under the bare file name. Only
        /// XmlException is caught: it is logged, shown and returned as false.
        /// </summary>
        public bool SaveToDocument(MetadataEntity metadata)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;

            try
            {
                if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                {
                    UserSessionManager.CurrentInstance.DocService.AddDocument(ref metadata, metadata.SourceFileName);
                }
                else
                {
                    FileInfo checkoutFileInfo = new FileInfo(metadata.SourceFileName);
                    // The check-in path is joined by plain concatenation, so UserCheckInPath has
                    // to end with a directory separator.
                    string checkinPath = PfxDocumentServices.UserCheckInPath + checkoutFileInfo.Name;
                    checkoutFileInfo.CopyTo(checkinPath, true);
                    checkoutFileInfo.Delete();
                    metadata.SourceFileName = Path.GetFileName(checkinPath);
                    UserSessionManager.CurrentInstance.DocService.AddDocumentLocal(ref metadata);
                }
                return true;
            }
            catch (XmlException ex)
            {
                LogFunctions.WriteLog(ex);
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds each item to the service in list order with no offline branch. The first
        /// XmlException is logged and shown and returns false, and the items before it remain
        /// added.
        /// </summary>
        public bool SaveToDocument(List<MetadataEntity> metadata)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;

            foreach (MetadataEntity item in metadata)
            {
                MetadataEntity currentItem = item;
                try
                {
                    UserSessionManager.CurrentInstance.DocService.AddDocument(ref currentItem, currentItem.SourceFileName);
                }
                catch (XmlException ex)
                {
                    LogFunctions.WriteLog(ex);
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Cleans a proposed name, shows problems in the validation label, and writes the result
        /// into DocumentName and UploadFileName. It returns false only for an empty or single-space
        /// name; invalid characters and length only change the text and the label.
        /// </summary>
        public bool UpdateDocumentName(String documentName)
        {
            String tempName = documentName;
            Boolean validFile = true;
            if (documentName == String.Empty)
            {
                DocNameValidationLabel.ForeColor = Color.Red;
                DocNameValidationLabel.Text = "This input is required. It cannot be left blank.";
                DocNameValidationLabel.Show();

                return false;
            }
            else if (documentName == " ")
            {
                DocNameValidationLabel.ForeColor = Color.Red;
                DocNameValidationLabel.Text = "This input is required. It cannot be left blank.";
                DocNameValidationLabel.Show();

                return false;
            }
            else if (documentName == "")
            {
                DocNameValidationLabel.ForeColor = Color.Red;
                DocNameValidationLabel.Text = "This input is required. It cannot be left blank.";
                DocNameValidationLabel.Show();

                return false;
            }
            else
            {
                // Builds the illegal set from both the path list and the file-name list. A
                // character in both lists is visited twice.
                List<Char> illegalCharacters = new List<char>();
                illegalCharacters.AddRange(Path.GetInvalidPathChars());
                illegalCharacters.AddRange(Path.GetInvalidFileNameChars());

                Boolean hadCharacter = false;
                int index = -1;
                // Only the last occurrence of each character is removed per visit. For example,
                // "a:b:c" becomes "a:bc", while "a|b|c" loses both bars because '|' appears in
                // both lists. Writing DocumentName.Text below raises TextChanged when the text
                // differs, which calls this method again on the shortened name.
                foreach (char c in illegalCharacters)
                {
                    index = tempName.LastIndexOf(c);
                    if (index >= 0)
                    {
                        tempName = tempName.Remove(index, 1);
                        hadCharacter = true;
                    }
                }

                if (hadCharacter)
                {
                    DocNameValidationLabel.ForeColor = Color.Red;
                    DocNameValidationLabel.Text = "There are invalid characters in your\n file name.";
                    DocNameValidationLabel.Show();
                }
                else
                {
                    DocNameValidationLabel.Text = "";
                    DocNameValidationLabel.Hide();
                }

                // The limit counts the application data path plus the name. For example, with a
                // 60-character path and a 210-character name, diff is 15: the name loses 15
                // characters before its extension, and the extension of the template's
                // SourceFileName is appended.
                int length = documentName.Length + PfxDocumentServices.ApplicationDataPath.Length;

                if (length > 255)
                {
                    int diff = Math.Abs(length - 255);

                    string fileExtension = Path.GetExtension(metadataTemplate.SourceFileName);
                    // The shortening starts from the original name, not from the character-cleaned
                    // tempName.
                    string temp = Path.GetFileNameWithoutExtension(documentName);

                    tempName = temp.Remove(temp.Length - diff) + fileExtension;

                    DocNameValidationLabel.ForeColor = Color.Red;
                    DocNameValidationLabel.Text = "Document name is too long. Limiting characters...";
                    DocNameValidationLabel.Show();
                }

            }
            this.DocumentName.Text = tempName;
            this.UploadFileName = tempName;
            return validFile;
        }

        /// <summary>
        /// This parameterless overload validates DocumentName in place. A trimmed empty name sets
        /// the red message and returns false. Otherwise every occurrence of each illegal character
        /// is removed, one message box reports it, the label is hidden and the result is true.
        /// </summary>
        public bool UpdateDocumentName()
        {
            Boolean validFile = true;
            String fileName = DocumentName.Text;
            switch (fileName.Trim())
            {
                case "":
                    DocNameValidationLabel.ForeColor = Color.Red;
                    DocNameValidationLabel.Text = "This input is required. It cannot be left blank.";
                    validFile = false;
                    break;
                default:
                    if (fileName != null)
                    {
                        List<Char> illegalCharacters = new List<char>();
                        illegalCharacters.AddRange(Path.GetInvalidPathChars());
                        illegalCharacters.AddRange(Path.GetInvalidFileNameChars());

                        Boolean hadCharacter = false;
                        foreach (char c in illegalCharacters)
                        {
                            if (fileName.Contains(c.ToString()))
                            {
                                fileName = fileName.Replace(c.ToString(), String.Empty);
                                hadCharacter = true;
                            }
                        }

                        if (hadCharacter)
                        {
                            MessageBox.Show("The file name contained an illegal character which has been removed.");
                        }
                        int length = fileName.Length + PfxDocumentServices.ApplicationDataPath.Length;

                        if (length > 255)
                        {
                            length -= PfxDocumentServices.ApplicationDataPath.Length;
                            length -= 5;
                            fileName.Remove(length);
                        }
                    }
                    validFile = true;
                    break;
            }
            if (!validFile)
            {
                // On failure the text is still written back, keeping DocumentName and
                // UploadFileName equal.
                this.DocumentName.Text = fileName;
                this.UploadFileName = fileName;
                return validFile;
            }
            else
            {
                DocNameValidationLabel.Text = "";
                DocNameValidationLabel.Hide();
                this.DocumentName.Text = fileName;
                this.UploadFileName = fileName;
                return validFile;
            }
        }

        /// <summary>
        /// Copies facts about one file into its own metadata: the name, the size cast to int and
        /// the UTC creation time. DisplayName is the given name, or the file's own name when that
        /// is empty. DocumentPath becomes the full local path, replacing the directory path from
        /// UpdateMetadataTemplate. Any error is shown in a message box and returns false.
        /// </summary>
        public bool UpdateRoutingInformation(FileInfo currentFile, String fileName, ref MetadataEntity fileSpecificMetadata)
        {
            try
            {
                fileSpecificMetadata.SourceFileName = currentFile.Name;
                fileSpecificMetadata.Size = (int)currentFile.Length;
                fileSpecificMetadata.CreatedDate = currentFile.CreationTimeUtc;


                if (fileName != String.Empty)
                {
                    fileSpecificMetadata.DisplayName = fileName;
                }
                else
                {
                    fileSpecificMetadata.DisplayName = currentFile.Name;
                }

                fileSpecificMetadata.DocumentPath = currentFile.FullName.ToString();

                return true;
            }
            catch (FileNotFoundException fnfEx)
            {
                System.Windows.Forms.MessageBox.Show(fnfEx.Message);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The sender argument is ignored; listeners always receive the PublishOption check box.
        /// </summary>
        protected virtual void OnPublishToPortal(object sender, EventArgs e)
        {
            if (this.publishToPortalHandler != null)
            {

                this.publishToPortalHandler(this.PublishOption, e);
            }
        }

        /// <summary>
        /// Listeners always receive the Save button and EventArgs.Empty, whatever was passed in.
        /// </summary>
        protected virtual void OnSavedToDocument(object sender, EventArgs e)
        {
            if (this.savedToDocumentHandler != null)
            {
                this.savedToDocumentHandler(this.SaveToDocumentButton, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Listeners receive metadataTemplate as sender, so they can read the entity before
        /// deciding whether to set Cancel.
        /// </summary>
        protected virtual void OnBeforeSaveToDocument(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.beforeSaveToDocumentHandler != null)
            {
                this.beforeSaveToDocumentHandler(this.metadataTemplate, e);
            }
        }

        /// <summary>
        /// Passes the current template as sender and EventArgs.Empty, whatever was passed in.
        /// </summary>
        protected virtual void OnDataSourcesUpdated(object sender, EventArgs e)
        {
            if (this.dataSourcesUpdatedHandler != null)
            {
                this.dataSourcesUpdatedHandler(this.metadataTemplate, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs on every edit, so the name is cleaned and the template rebuilt as the user types.
        /// </summary>
        private void DocumentName_TextChanged(object sender, EventArgs e)
        {
            UpdateDocumentName(this.DocumentName.Text);
            UpdateMetadataTemplate();
        }
        #endregion

        /// <summary>
        /// Reloads classes, years and the client filter for the newly committed company. Failures
        /// are logged through WriteLog with its second argument false.
        /// </summary>
        private void CompanyDropdown_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                LoadTemplateForCompany();
                clientLookupEdit.Refresh();
            }
            catch (Exception ex) { LogFunctions.WriteLog(ex, false); return; }
        }

        /// <summary>
        /// Filters companies to the committed office. It selects the user's default organization
        /// there when this is the default office, and the office's first company otherwise. It then
        /// reloads the company-dependent lists, rebuilds the template and notifies
        /// DataSourcesUpdated listeners.
        /// </summary>
        private void OfficeDropdown_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.companyBindingSource.Filter = "OfficeID = '" + OfficeDropdown.SelectedValue.ToString() + "'";
            CompanyDropdown.Refresh();
            // These rows, the companies of the office in table order, are used only for the
            // fallback in the else branch.
            DataSets.clientListCache.CompanyRow[] foundRows = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company.Select("OfficeID = '" + (int)OfficeDropdown.SelectedValue + "'");
            if (UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId == (int)OfficeDropdown.SelectedValue)
            {
                DataSets.clientListCache.CompanyRow[] foundRowsWith = (DataSets.clientListCache.CompanyRow[])
                    UserSessionManager.ClientList.Company.Select("OfficeID = '" + (int)OfficeDropdown.SelectedValue + "'"
                                                                        + "  AND CompanyID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode + "'");

                CompanyDropdown.SelectedValue = foundRowsWith[0].CompanyRowID;
            }
            else
            {
                CompanyDropdown.SelectedValue = foundRows[0].CompanyRowID;
            }
            clientLookupEdit.Refresh();
            LoadTemplateForCompany();
            UpdateMetadataTemplate();
            this.OnDataSourcesUpdated(this.metadataTemplate, System.EventArgs.Empty);
        }

        /// <summary>
        /// Applies the selected company's organization settings. These are directory visibility,
        /// the class list, years with the organization's current year, and a client lookup filtered
        /// to the company. Any exception is swallowed, so a missing selection leaves the previous
        /// lists in place.
        /// </summary>
        private void LoadTemplateForCompany()
        {
            try
            {
                OrganizationEntity organization = DocumentClientFunctions.GetOrgEntFromCompanyID((int)this.CompanyDropdown.SelectedValue, (int)this.OfficeDropdown.SelectedValue);

                // If the organization maps client folders to years,
                // the directory selection is hidden
                if (organization.MapClientFolderWithYear)
                {
                    this.ShowDirectoryListButton.Hide();
                    this.DirectoryDropdownLabel.Hide();
                    this.DirectoryPath.Hide();
                    // "hidden" marks a path hidden by year mapping. The else branch turns that
                    // marker back into an empty path and keeps any real path unchanged.
                    this.DirectoryPath.Text = "hidden";
                }
                else
                {
                    this.ShowDirectoryListButton.Show();
                    this.DirectoryDropdownLabel.Show();
                    this.DirectoryPath.Show();
                    this.DirectoryPath.Text = this.DirectoryPath.Text == String.Empty || this.DirectoryPath.Text == "hidden" ? String.Empty : this.DirectoryPath.Text;
                }


                LoadClassForComboBox(organization);
                this.LoadYearsForComboBox(organization.AccountId, organization.CurrentYear.ToString());
                this.clientBindingSource.Filter = "CompanyRowID = '" + this.CompanyDropdown.SelectedValue.ToString() + "'";
            }
            catch (Exception) { }
        }
    }
}
