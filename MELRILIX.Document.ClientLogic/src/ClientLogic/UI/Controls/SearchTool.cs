/*
 * Builds a search form that turns office, company, client, directory, class, subclass, year,
 * project, keyword, document-name and date choices into a ClientSearchEntity1 and a
 * DocumentSearchEntity, then hands them to subscribers through the DoSearch event. On load it
 * binds the office, company and client lists to the session's cached client data set and selects
 * the user's default company. That selection drives LoadTemplateForCompany, which loads classes,
 * filters clients and shows or hides the directory picker. Search, Enter and Reset all end in
 * UpdateSearchEntities, which rebuilds both entities from the controls' current state.
 */
namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using MELRILIX.Document.ClientLogic.Classes;
    using MELRILIX.Document.ClientLogic.DataSets;
    using MELRILIX.Document.ClientLogic.UI.Forms;
    using MELRILIX.Document.PfxDocument.Classes;
    using MELRILIX.Document.Services.Entity;
    using DevExpress.XtraEditors;
    using MELRILIX.Document.ClientLogic.UI;

    /// <summary>
    /// Search Methods
    /// </summary>
    public class SearchTool : UserControl
    {
        /// <summary>
        /// Controls and binding sources built by InitializeComponent. The methods below read these
        /// controls' current values when they fill the search entities.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label KeywordsLabel;
        private System.Windows.Forms.Button ShowProjectsButton;
        private System.Windows.Forms.TextBox ProjectName;
        private System.Windows.Forms.TextBox ProjectID;
        private System.Windows.Forms.Label ProjectNameLabel;
        private System.Windows.Forms.Label ProjectIDLabel;
        private System.Windows.Forms.ComboBox YearDropdown;
        private System.Windows.Forms.Label YearDropdownLabel;
        private System.Windows.Forms.ComboBox SubclassDropdown;
        private System.Windows.Forms.Label DocumentNameLabel;
        private System.Windows.Forms.ComboBox ClassDropdown;
        private System.Windows.Forms.Label DocumentPropertyRegionLabel;
        private System.Windows.Forms.Label SubclassDropdownLabel;
        private System.Windows.Forms.TextBox DocumentName;
        private System.Windows.Forms.Label CompanyDropdownLabel;
        private System.Windows.Forms.Label OfficePulldownLabel;
        private System.Windows.Forms.Label ClientInformationRegionLabel;
        private System.Windows.Forms.Label ClassDropdownLabel;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button ResetButton;
        private System.Windows.Forms.DateTimePicker beginSearchDatePicker;
        private System.Windows.Forms.DateTimePicker endSearchDatePicker;
        private System.Windows.Forms.TextBox KeywordsTextEntry;
        private System.Windows.Forms.ComboBox CompanyDropdown;
        private System.Windows.Forms.Label ClientIDOptionLabel;
        private System.Windows.Forms.CheckBox enableDateRange;
        private DevExpress.XtraEditors.LookUpEdit clientLookupEdit;
        private DevExpress.XtraEditors.Controls.LookUpColumnInfo colClientName;
        private DevExpress.XtraEditors.Controls.LookUpColumnInfo colClientID;
        private DevExpress.XtraEditors.Controls.LookUpColumnInfo colClientCompany;
        private clientListCache searchOptionsDataSet;
        private System.Windows.Forms.BindingSource clientBindingSource;
        private System.Windows.Forms.BindingSource companyTableBindingSource;
        /// <summary>
        /// Root binding source. SearchTool_Load points it at the session's client data set, and the
        /// client, office and company binding sources each take one table from it by DataMember.
        /// </summary>
        private System.Windows.Forms.BindingSource searchOptionsDataSetBindingSource;
        private System.Windows.Forms.BindingSource officeTableBindingSource;
        private System.Windows.Forms.Panel bodyLayoutPanel;
        private System.Windows.Forms.ComboBox OfficeDropdown;
        /// <summary>
        /// DirectoryPath also holds state. Its Text is set to the marker "hidden" while the picker
        /// is hidden. Its Tag carries the directory code, which starts as the string "0" from the
        /// designer and becomes an int after a pick. Readers use int.Parse(Tag.ToString()), so both
        /// forms parse.
        /// </summary>
        private System.Windows.Forms.TextBox DirectoryPath;
        private System.Windows.Forms.Label DirectoryDropdownLabel;
        private System.Windows.Forms.Button ShowDirectoryListButton;

        /// <summary>
        /// Static, so it holds the handle of the most recently constructed SearchTool and is shared
        /// by every instance through ActiveFormHandle.
        /// </summary>
        private static IntPtr activeFormHandle;
        /// <summary>
        /// Search entities passed to subscribers. They are created on load, rebuilt by
        /// UpdateSearchEntities and replaced on reset. They stay null if no user was logged in at
        /// load.
        /// </summary>
        private WordSearchEntity wordSearchEnt;
        private ClientSearchEntity1 clientSearchEnt;
        private DocumentSearchEntity docSearchEnt;
        /// <summary>
        /// These selected-value fields are written by the control handlers and the public setters.
        /// UpdateSearchEntities reads the controls directly, not these fields.
        /// </summary>
        private string selectedCompanyID;
        private string selectedClientGuid;
        private int selectedOfficeID;
        private string selectedDirectory;
        private ClassEntity selectedClass;
        private SubclassEntity selectedSubClass;
        private string selectedDocumentName;
        private string selectedYear;
        private string selectedKeywords;
        private string selectedProjectID;
        /// <summary>
        /// The start of the range comes from endSearchDatePicker and the end from
        /// beginSearchDatePicker, as both date handlers assign them.
        /// </summary>
        private DateTime selectedStartDateRange;
        private DateTime selectedEndDateRange;
        /// <summary>
        /// Starts empty and is exposed read-only through MetadataSearchResults. The list instance
        /// is never reassigned in this class.
        /// </summary>
        private List<MetadataEntity> metadataSearchResults = new List<MetadataEntity>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchTool"/> class.
        /// </summary>
        public SearchTool()
        {
            // Creates every control and binding source and attaches the event handlers. Nothing
            // else in the class works before this runs.
            this.InitializeComponent();
            // Reading Handle creates the window handle now, if it does not exist yet, and stores
            // it in the shared static field.
            SearchTool.activeFormHandle = this.Handle;
        }

        #region EventHandler

        /// <summary>
        /// Search Options
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">AdvancedSearchArgs</param>
        public delegate void SearchEntitiesUpdatedEventHandler(object sender, AdvancedSearchArgs e);

        /// <summary>
        /// SearchResetEventHandler
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">AdvancedSearchArgs</param>
        public delegate void SearchResetEventHandler(object sender, AdvancedSearchArgs e);

        /// <summary>
        /// DoSearch
        /// </summary>
        [CLSCompliant(false)]
        public event SearchEntitiesUpdatedEventHandler DoSearch;

        /// <summary>
        /// ResetSearch
        /// </summary>
        [CLSCompliant(false)]
        public event SearchResetEventHandler ResetSearch;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected company id
        /// </summary>
        public string SelectedCompanyID
        {
            get { return this.selectedCompanyID; }
            set { this.selectedCompanyID = value; }
        }

        /// <summary>
        /// Gets or sets the selected client guid
        /// </summary>
        public string SelectedClientGuid
        {
            get { return this.selectedClientGuid; }
            set { this.selectedClientGuid = value; }
        }

        /// <summary>
        /// Gets or sets the selected office id.
        /// </summary>
        public int SelectedOfficeID
        {
            get { return this.selectedOfficeID; }
            set { this.selectedOfficeID = value; }
        }

        /// <summary>
        /// Gets or sets the selected directory
        /// </summary>
        public string SelectedDirectory
        {
            get { return this.selectedDirectory; }
            set { this.selectedDirectory = value; }
        }

        /// <summary>
        /// Gets or sets the selected class.
        /// </summary>
        public ClassEntity SelectedClass
        {
            get { return this.selectedClass; }
            set { this.selectedClass = value; }
        }

        /// <summary>
        /// Gets or sets the selected sub class
        /// </summary>
        public SubclassEntity SelectedSubClass
        {
            get { return this.selectedSubClass; }
            set { this.selectedSubClass = value; }
        }

        /// <summary>
        /// Gets or sets the selected document name.
        /// </summary>
        public string SelectedDocumentName
        {
            get { return this.selectedDocumentName; }
            set { this.selectedDocumentName = value; }
        }

        /// <summary>
        /// Gets or sets the selected year
        /// </summary>
        public string SelectedYear
        {
            get { return this.selectedYear; }
            set { this.selectedYear = value; }
        }

        /// <summary>
        /// Gets or sets the selected keywords.
        /// </summary>
        public string SelectedKeywords
        {
            get { return this.selectedKeywords; } 
            set { this.selectedKeywords = value; } 
        }

        /// <summary>
        /// Gets or sets the project ID
        /// </summary>
        public string SelectedProjectID
        {
            get { return this.selectedProjectID; }
            set { this.selectedProjectID = value; }
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        public DateTime SelectedStartDateRange
        {
            get { return this.selectedStartDateRange; }
            set { this.selectedStartDateRange = value; }
        }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        public DateTime SelectedEndDateRange
        {
            get { return this.selectedEndDateRange; }
            set { this.selectedEndDateRange = value; }
        }

        /// <summary>
        /// Gets or sets the client search ent.
        /// </summary>
        public ClientSearchEntity1 ClientSearchEnt
        {
            // UpdateSearchEntities and ResetButton_Click replace this entity with a new object. A
            // reference obtained here earlier may therefore differ from the one sent with the next
            // search.
            get { return this.clientSearchEnt; }
            set { this.clientSearchEnt = value; }
        }

        /// <summary>
        /// Gets or sets the doc search ent.
        /// </summary>
        public DocumentSearchEntity DocSearchEnt
        {
            get { return this.docSearchEnt; }
            set { this.docSearchEnt = value; }
        }

        /// <summary>
        /// Gets or sets the word search ent.
        /// </summary>
        public WordSearchEntity WordSearchEnt
        {
            get { return this.wordSearchEnt; }
            set { this.wordSearchEnt = value; }
        }

        /// <summary>
        /// Gets MetadataSearchResults
        /// </summary>
        [CLSCompliant(false)]
        public List<MetadataEntity> MetadataSearchResults
        {
            get { return this.metadataSearchResults; }
        }

        /// <summary>
        /// Gets Search Tool Handle
        /// </summary>
        public static IntPtr ActiveFormHandle
        {
            get { return SearchTool.activeFormHandle; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs when the control loads. With no logged-in user, the whole control is disabled and
        /// none of the entities are created. Otherwise it wires the binding chain, hides the
        /// directory picker, selects the default company and loads its data, loads years if an
        /// office is selected, and locks the date pickers.
        /// </summary>
        private void SearchTool_Load(object sender, EventArgs e)
        {
            if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
            {
                // The root source gets the session's cached data set. Each child binding source
                // below then picks its table by DataMember before its DataSource is set.
                this.searchOptionsDataSetBindingSource.DataSource = UserSessionManager.ClientList;

                // Client ClientEntityList
                this.clientBindingSource.DataMember = "Client";
                this.clientBindingSource.DataSource = this.searchOptionsDataSetBindingSource;

                // Office 
                this.OfficeDropdown.BeginUpdate();
                this.officeTableBindingSource.DataMember = "Office";
                this.officeTableBindingSource.DataSource = this.searchOptionsDataSetBindingSource;
                this.OfficeDropdown.EndUpdate();

                // Company
                this.CompanyDropdown.BeginUpdate();
                this.companyTableBindingSource.DataMember = "Company";
                this.companyTableBindingSource.DataSource = this.searchOptionsDataSetBindingSource;
                this.CompanyDropdown.TextChanged += new EventHandler(this.CompanyDropdown_TextChanged);
                this.CompanyDropdown.EndUpdate();

                // The directory picker starts hidden, with the "hidden" marker that
                // UpdateSearchEntities treats like an empty path. LoadTemplateForCompany may show
                // it again.
                this.ShowDirectoryListButton.Hide();
                this.DirectoryDropdownLabel.Hide();
                this.DirectoryPath.Hide();
                this.DirectoryPath.Text = "hidden";

                if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
                {
                    // Find returns the index of the row whose CompanyID equals the user's default
                    // organization code, or -1 if none matches. An index of -1 clears the
                    // selection.
                    int companyIndex = this.companyTableBindingSource.Find("CompanyID", UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode);
                    this.CompanyDropdown.SelectedIndex = companyIndex;

                    // Setting SelectedIndex from code does not raise SelectionChangeCommitted.
                    // That is why the default company's classes, client filter and directory
                    // picker are loaded explicitly here.
                    this.LoadTemplateForCompany();
                }

                // Shown while no client is chosen. A null EditValue means UpdateSearchEntities
                // adds no client identity.
                this.clientLookupEdit.Properties.NullText = "All Clients";

                // Years are loaded only when the office list has a selection.
                if (this.OfficeDropdown.SelectedIndex >= 0)
                {
                    this.LoadYearsForComboBox();
                }

                // Links the two pickers at load: the start picker may not go past the end picker's
                // value, and the end picker may not fall before the start. Both stay disabled
                // until enableDateRange is ticked.
                this.endSearchDatePicker.MaxDate = this.beginSearchDatePicker.Value;
                this.beginSearchDatePicker.MinDate = this.endSearchDatePicker.Value;
                this.endSearchDatePicker.Enabled = false;
                this.beginSearchDatePicker.Enabled = false;

                // initialize the Entities
                this.clientSearchEnt = new ClientSearchEntity1();
                this.docSearchEnt = new DocumentSearchEntity();
                this.wordSearchEnt = new WordSearchEntity();
            }
            else
            {
                this.Enabled = false;
            }
        }

        private void CompanyDropdown_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Populate Client Table
        /// </summary>
        /// <param name="organizationCode">organization code</param>
        internal void PopulateClientTable(string organizationCode)
        {
            // An empty code removes the filter, so every client shows. Otherwise a DataView filter
            // keeps only that company's clients, with each single quote doubled so the literal
            // stays intact. For example, the code A'B becomes CompanyID = 'A''B'.
            if (organizationCode != string.Empty)
            {
                this.clientBindingSource.Filter = "CompanyID = '" + organizationCode.Replace("'", "''") + "'";
            }
            else
            {
                this.clientBindingSource.Filter = string.Empty;
            }

            // ResetBindings(false) makes bound controls reread the filtered list. The lookup is
            // then refreshed so its popup shows the new rows.
            this.clientBindingSource.ResetBindings(false);
            this.clientLookupEdit.Refresh();
        }

        /// <summary>
        /// Disables the search and reset buttons.
        /// </summary>
        public void DisableFormButtons()
        {
            this.searchButton.Enabled = false;
            this.ResetButton.Enabled = false;
        }

        /// <summary>
        /// Enables the search and reset buttons.
        /// </summary>
        public void EnableFormButtons()
        {
            this.searchButton.Enabled = true;
            this.ResetButton.Enabled = true;
        }
      
        /// <summary>
        /// Load Years For ComboBox
        /// </summary>
        public void LoadYearsForComboBox()
        {
            // Years are fetched for the first row of the cached Account table, so that table must
            // hold at least one row before this is called. At runtime the combo displays Year and
            // stores YearID, replacing the designer's display member.
            PfxDocumentServices service = UserSessionManager.CurrentInstance.DocService;
            YearEntityList years = new YearEntityList();
            clientListCache.AccountRow[] account = (clientListCache.AccountRow[])UserSessionManager.ClientList.Account.Select();
            years.AddRange(UserSessionManager.CurrentInstance.DocService.GetYears(account[0].AccountID, true));
            this.YearDropdown.DataSource = years;
            this.YearDropdown.DisplayMember = "Year";
            this.YearDropdown.ValueMember = "YearID";
        }

        /// <summary>
        /// Loads the classes of the organization into the class dropdown.
        /// </summary>
        private void LoadClassForComboBox(string organiztionCode, string defaultClass)
        {
            PfxDocumentServices service = UserSessionManager.CurrentInstance.DocService;

            // Gets the organization's classes and puts a blank entry (name " ", code -3) at index
            // 0. With no classes, both class and subclass dropdowns get lists holding only that
            // blank entry. Exceptions are logged and leave the dropdowns unchanged.
            try
            {
                ClassEntityList classDropdown = new ClassEntityList();
                classDropdown.AddRange(UserSessionManager.CurrentInstance.DocService.GetClass(organiztionCode));

                if (classDropdown.Count > 0)
                {
                    ClassEntity topClass = new ClassEntity();
                    topClass.ClassName = " ";
                    topClass.ClassCode = -3;
                    classDropdown.Insert(0, topClass);
                    // DisplayMember and ValueMember are set before DataSource so the list binds
                    // with the right members. Binding a non-empty list moves the selection to
                    // index 0, the blank entry. The subclass list is filled by
                    // ClassDropdown_SelectedIndexChanged.
                    this.ClassDropdown.DisplayMember = "ClassName";
                    this.ClassDropdown.ValueMember = "ClassCode";
                    this.ClassDropdown.DataSource = classDropdown;
                    this.SubclassDropdown.ValueMember = "SubclassCode";
                    this.SubclassDropdown.DisplayMember = "SubclassName";
                }
                else
                {
                    ClassEntityList classDropdown2 = new ClassEntityList();
                    SubclassEntityList subclassDropdown = new SubclassEntityList();
                    ClassEntity topClass = new ClassEntity();
                    topClass.ClassName = " ";
                    topClass.ClassCode = -3;
                    classDropdown2.Insert(0, topClass);

                    SubclassEntity topSubClass = new SubclassEntity();
                    topSubClass.SubclassName = " ";
                    topSubClass.SubclassCode = -3;
                    subclassDropdown.Insert(0, topSubClass);
                    this.ClassDropdown.DisplayMember = "ClassName";
                    this.ClassDropdown.ValueMember = "ClassCode";
                    this.ClassDropdown.DataSource = classDropdown2;
                    this.SubclassDropdown.ValueMember = "SubclassCode";
                    this.SubclassDropdown.DisplayMember = "SubclassName";
                    this.SubclassDropdown.DataSource = subclassDropdown;
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
        }

        /// <summary>
        /// ClassDropdown_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ClassDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no class is selected, for example after ResetButton_Click
            // clears the DataSource. The else branch then binds both dropdowns to lists holding
            // only the blank entry.
            if (this.ClassDropdown.SelectedIndex >= 0)
            {
                SubclassEntityList list1 = null;

                // The subclass dropdown is bound to the selected class's own Subclasses list, or
                // to a new empty list when the class has none.
                if (((ClassEntity)this.ClassDropdown.SelectedItem).Subclasses != null)
                {
                    list1 = ((ClassEntity)this.ClassDropdown.SelectedItem).Subclasses;
                }
                else
                {
                    list1 = new SubclassEntityList();
                }

                // The list object belongs to the class, so an inserted blank entry stays in it
                // across later selections. The code -3 check stops a second blank row from being
                // added each time that class is chosen again.
                SubclassEntity topSubClass = new SubclassEntity();
                topSubClass.SubclassName = " ";
                topSubClass.SubclassCode = -3;
                bool insertTopSubClass = true;

                foreach (SubclassEntity subclass in list1)
                {
                    if (subclass.SubclassCode == topSubClass.SubclassCode)
                    {
                        insertTopSubClass = false;
                    }
                }

                if (insertTopSubClass)
                {
                    list1.Insert(0, topSubClass);
                }

                this.SubclassDropdown.DataSource = list1;
                // For the blank class at index 0, the subclass selection is set explicitly to its
                // blank entry.
                if (this.ClassDropdown.SelectedIndex == 0)
                {
                    this.SubclassDropdown.SelectedIndex = 0;
                }
            }
            else
            {
                ClassEntityList list1 = new ClassEntityList();
                SubclassEntityList list2 = new SubclassEntityList();
                ClassEntity topClass = new ClassEntity();
                topClass.ClassName = " ";
                topClass.ClassCode = -3;
                list1.Insert(0, topClass);

                SubclassEntity topSubClass = new SubclassEntity();
                topSubClass.SubclassName = " ";
                topSubClass.SubclassCode = -3;
                list2.Insert(0, topSubClass);
                this.ClassDropdown.DisplayMember = "ClassName";
                this.ClassDropdown.ValueMember = "ClassCode";
                this.ClassDropdown.DataSource = list1;
                this.SubclassDropdown.ValueMember = "SubclassCode";
                this.SubclassDropdown.DisplayMember = "SubclassName";
                this.SubclassDropdown.DataSource = list2;
            }
        }

        /// <summary>
        /// SubclassDropdown_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void SubclassDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a non-null item is stored, so clearing the list leaves SelectedSubClass at its
            // last value.
            if (this.SubclassDropdown.SelectedItem != null)
            {
                this.SelectedSubClass = (SubclassEntity)this.SubclassDropdown.SelectedItem;
            }
        }

        /// <summary>
        /// YearDropdown_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void YearDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.YearDropdown.SelectedItem != null)
            {
                // Stores the combo's SelectedText, not the bound Year or YearID value.
                this.SelectedYear = this.YearDropdown.SelectedText;
            }
        }

        /// <summary>
        /// Selection of New Company
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs</param>
        private void CompanyDropdown_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted is raised only for selections the user makes. Load and
            // Reset therefore call LoadTemplateForCompany themselves after changing the index from
            // code.
            this.LoadTemplateForCompany();
        }

        /// <summary>
        /// LoadTemplateForCompany
        /// </summary>
        private void LoadTemplateForCompany()
        {
            try
            {
                // Resolves the organization from the selected company ID and office ID, so both
                // dropdowns need a selection for the casts to succeed. Any exception ends the
                // method at that point, and later steps are skipped.
                OrganizationEntity organization = DocumentClientFunctions.GetOrgEntFromCompanyID((string)this.CompanyDropdown.SelectedValue, (int)this.OfficeDropdown.SelectedValue);
                this.SelectedCompanyID = organization.OrganizationCode;

                //// Rule for Client templates
                //// If template is marked as MapClientFolderWithYear is true, 
                //// then don't allow them to change directory
                //// other wise democratize the selection of the templates
                if (organization.MapClientFolderWithYear)
                {
                    // The "hidden" marker keeps UpdateSearchEntities from sending a directory path
                    // for these organizations.
                    this.ShowDirectoryListButton.Hide();
                    this.DirectoryDropdownLabel.Hide();
                    this.DirectoryPath.Hide();
                    this.DirectoryPath.Text = "hidden";
                }
                else
                {
                    this.ShowDirectoryListButton.Show();
                    this.DirectoryDropdownLabel.Show();
                    this.DirectoryPath.Show();
                    // Clearing the text means no directory filter is sent until the user picks
                    // one. The Tag keeps the last directory code.
                    this.DirectoryPath.Text = string.Empty;
                }

                // Classes and the client filter are reloaded for the resolved code. A company
                // change therefore resets class and subclass to their blank entries and narrows
                // the client list.
                this.LoadClassForComboBox(organization.OrganizationCode, string.Empty);
                this.PopulateClientTable(organization.OrganizationCode);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Office Selection Changed
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void OfficeDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The type test skips null or any non-int value instead of failing on the cast. The
            // company binding is then refreshed in either case.
            if (this.OfficeDropdown.SelectedValue is int)
            {
                this.SelectedOfficeID = (int)this.OfficeDropdown.SelectedValue;
            }

            this.companyTableBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Show Project List
        /// </summary>
        /// <param name="defaultSearchId">defaultSearchId</param>
        private void ShowProjectList(string defaultSearchId)
        {
            // Needs a chosen client. The client's GUID finds its row in the cached Client table,
            // and that row's company office and GUID open the project dialog. A project is taken
            // only on OK with a selection.
            if (this.clientLookupEdit.EditValue != null)
            {
                clientListCache.ClientRow[] clientRows = (clientListCache.ClientRow[])UserSessionManager.ClientList.Client.Select(
                                                                "ClientGuid = '" + this.clientLookupEdit.EditValue.ToString() + "'");
                ClientList clientProjectForm = new ClientList(clientRows[0].CompanyRow.OfficeID, clientRows[0].ClientGuid, defaultSearchId);
                clientProjectForm.TopMost = true;
                if (clientProjectForm.ShowDialog() == DialogResult.OK && clientProjectForm.SelectedProject != null)
                {
                    // Only ProjectID.Text is read by UpdateSearchEntities. The project GUID and
                    // budget end date are kept in the two text boxes' Tags, which Reset clears.
                    this.SelectedProjectID = clientProjectForm.SelectedProject.ProjectId;
                    this.ProjectID.Text = clientProjectForm.SelectedProject.ProjectId;
                    this.ProjectID.Tag = clientProjectForm.SelectedProject.ProjectGuid;
                    this.ProjectName.Text = clientProjectForm.SelectedProject.ProjectName;
                    this.ProjectName.Tag = clientProjectForm.SelectedProject.BudgetEndDate;
                }
            }
            else
            {
                MessageBox.Show("You must choose a client before you may select and project.", "ProSystem fx Document");
            }
        }

        /// <summary>
        /// SetClientDirectory
        /// </summary>
        private void SetClientDirectory()
        {
            PfxDocumentServices service = UserSessionManager.CurrentInstance.DocService;

            try
            {
                // Looks up the chosen client's row, asks the service for that client's template
                // name and opens the directory dialog for it. When the dialog reports a
                // DirectoryCount of exactly 1, a "No directories found" message is shown instead
                // of the dialog.
                if (this.clientLookupEdit.EditValue != null)
                {
                    clientListCache.ClientRow[] clientRow = (clientListCache.ClientRow[])UserSessionManager.ClientList.Client.Select(
                                                               "ClientGuid = '" + this.clientLookupEdit.EditValue.ToString() + "'");

                    string templateName = service.GetClientTemplate(clientRow[0].CompanyRow.OfficeID,
                                                                   clientRow[0].ClientGuid,
                                                                   clientRow[0].ClientName);

                    ClientDirectoryList folderList = new ClientDirectoryList(templateName, false);
                    folderList.TopMost = true;

                    if (folderList.DirectoryCount == 1)
                    {
                        MessageBox.Show("No directories found.", "Select Directory", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // The current path and code are passed in so the dialog starts on the
                        // previous choice.
                        folderList.SelectedPath = this.DirectoryPath.Text;
                        folderList.SelectedDirectoryCode = int.Parse(this.DirectoryPath.Tag.ToString());
                        if (folderList.ShowDialog() == DialogResult.OK)
                        {
                            // The leading backslash is stripped for display, and UpdateSearchEntities
                            // puts a single one back in front. For example, "\A" shows as "A" and
                            // is sent as "\A".
                            this.DirectoryPath.Text = folderList.SelectedPath.TrimStart('\\');
                            this.DirectoryPath.Tag = folderList.SelectedDirectoryCode;
                        }
                    }

                    // Disposed explicitly, because closing a form shown with ShowDialog does not
                    // dispose it.
                    folderList.Dispose();
                }
                else
                {
                    MessageBox.Show("You must selected a client before searching a directory", "ProSystem fx Document");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the displayed path stays unchanged.
                LogFunctions.WriteLog(ex);
            }
        }

        /// <summary>
        /// Update Search Entities
        /// </summary>
        public void UpdateSearchEntities()
        {
            // Rebuilds both entities from the controls' current values. The client row is taken as
            // element [0] of the GUID lookup, so the lookup's GUID must match a row in the cached
            // Client table.
            PfxDocumentServices service = UserSessionManager.CurrentInstance.DocService;
            clientListCache.ClientRow clientRow = null;
            if (this.clientLookupEdit.EditValue != null)
            {
                clientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select(
                                                               "ClientGuid = '" + this.clientLookupEdit.EditValue.ToString() + "'")[0];
            }

            // A new entity on every call keeps values from an earlier search out. Each numeric
            // filter starts at -1, and only controls with a value overwrite their fields.
            this.clientSearchEnt = null;
            this.clientSearchEnt = new ClientSearchEntity1();
            this.clientSearchEnt.ClientEntityKey = -1;
            this.clientSearchEnt.co_add_client_portal = -1;
            this.clientSearchEnt.co_discussion = -1;
            this.clientSearchEnt.co_templatecode = -1;
            this.clientSearchEnt.co_diskcost = -1;
            this.clientSearchEnt.co_filecount = -1;
            this.clientSearchEnt.InactiveFlag = -1;
            this.clientSearchEnt.AddUserKey = -1;
            this.clientSearchEnt.UpdateUserKey = -1;

            // Client ID, name and GUID are filled in only when a client is chosen.
            if (clientRow != null)
            {
                this.clientSearchEnt.ClientID = clientRow.ClientID;
                this.clientSearchEnt.ClientEntityName = clientRow.ClientName;
                this.clientSearchEnt.co_clientGUID = clientRow.ClientGuid.ToString();
            }

            // A path is sent only when the picker is shown and a directory was picked. It gets one
            // backslash in front, and its code is parsed from the Tag, replacing the -1 template
            // code set above.
            if (this.DirectoryPath.Text != "hidden" && this.DirectoryPath.Text != string.Empty)
            {
                this.clientSearchEnt.co_dir_path = @"\" + this.DirectoryPath.Text;
                this.clientSearchEnt.co_templatecode = int.Parse(this.DirectoryPath.Tag.ToString());
            }

            // Office and organization fall back to the current user's defaults when nothing is
            // selected. GetSelectedOfficeAndOrganization repeats this logic, and the two must stay
            // in step.
            int officeId;
            if (this.OfficeDropdown.SelectedIndex >= 0)
            {
                officeId = (int)this.OfficeDropdown.SelectedValue;
            }
            else
            {
                officeId = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
            }

            string organizationCode;
            if (this.CompanyDropdown.SelectedValue == null)
            {
                organizationCode = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode;
            }
            else
            {
                organizationCode = (string)this.CompanyDropdown.SelectedValue;
            }

            this.clientSearchEnt.co_organizationcode = organizationCode;
            this.clientSearchEnt.co_OfficeId = officeId;
            this.docSearchEnt = new DocumentSearchEntity();
            // AccountID always comes from the user's default office, even when another office is
            // selected.
            this.docSearchEnt.AccountID = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.AccountId;
            this.docSearchEnt.do_organizationcode = organizationCode;
            this.docSearchEnt.do_OfficeId = officeId;
            this.docSearchEnt.do_classCode = -1;
            this.docSearchEnt.do_subclassCode = -1;
            this.docSearchEnt.do_permtype = -1;
            this.docSearchEnt.do_checkedoutfrom = -1;
            this.docSearchEnt.do_discuss_attach = -1;
            this.docSearchEnt.do_filesizeFrom = -1;
            this.docSearchEnt.do_filesizeTo = -1;
            this.docSearchEnt.do_pub_to_extranet = -1;
            this.docSearchEnt.do_cuser = -1;
            this.docSearchEnt.do_muser = -1;
            this.docSearchEnt.do_version = -1;
            this.docSearchEnt.do_checkoutuser = -1;
            this.docSearchEnt.do_discussion = -1;

            // When the range is ticked, endSearchDatePicker sets do_createdFrom and
            // beginSearchDatePicker sets do_createdTo. For example, pickers at day D-7 and day D
            // search from D-7 to D. When unticked, neither date is set.
            if (this.enableDateRange.Checked)
            {
                this.docSearchEnt.do_createdFrom = this.endSearchDatePicker.Value;
                this.docSearchEnt.do_createdTo = this.beginSearchDatePicker.Value;
            }

            // Keywords, title and project ID are copied only when non-empty. The raw text box text
            // is used here, not the quote-replaced Selected* fields.
            if (this.KeywordsTextEntry.Text != string.Empty)
            {
                this.docSearchEnt.do_keyword = this.KeywordsTextEntry.Text;
            }

            // Index 0 holds the blank entry, so only indices above 0 set a subclass or class name
            // and code. Otherwise both codes stay at -1.
            if (this.SubclassDropdown.SelectedIndex > 0)
            {
                this.docSearchEnt.do_subclass = ((SubclassEntity)this.SubclassDropdown.SelectedItem).SubclassName;
                this.docSearchEnt.do_subclassCode = ((SubclassEntity)this.SubclassDropdown.SelectedItem).SubclassCode;
            }

            if (this.ClassDropdown.SelectedIndex > 0)
            {
                this.docSearchEnt.do_class = ((ClassEntity)this.ClassDropdown.SelectedItem).ClassName;
                this.docSearchEnt.do_classCode = ((ClassEntity)this.ClassDropdown.SelectedItem).ClassCode;
            }

            if (this.DocumentName.Text != string.Empty)
            {
                this.docSearchEnt.do_title = this.DocumentName.Text;
            }

            if (this.ProjectID.Text != string.Empty)
            {
                this.docSearchEnt.ProjectID = this.ProjectID.Text;
            }

            if (this.YearDropdown.SelectedIndex > 0)
            {
                // Sends the selected YearEntity's Year, not its YearID.
                this.docSearchEnt.do_year = ((YearEntity)this.YearDropdown.SelectedItem).Year;
            }
        }

        /// <summary>
        /// Gets the selected office and organization, falling back to the user's defaults.
        /// </summary>
        /// <param name="officeId">the office id</param>
        /// <param name="organizationCode">the organization code</param>
        public void GetSelectedOfficeAndOrganization(out int officeId, out string organizationCode)
        {
            // Uses the same fallback as UpdateSearchEntities: the selected office ID or the user's
            // default office, and the selected company ID or the default organization code.
            if (this.OfficeDropdown.SelectedIndex >= 0)
            {
                officeId = (int)this.OfficeDropdown.SelectedValue;
            }
            else
            {
                officeId = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
            }

            if (this.CompanyDropdown.SelectedValue == null)
            {
                organizationCode = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode;
            }
            else
            {
                organizationCode = (string)this.CompanyDropdown.SelectedValue;
            }
        }

        /// <summary>
        /// Clears the text fields, Tags and filters, resets both pickers and unbinds the class,
        /// subclass and year lists. It then reselects the default company and office, reloads
        /// classes, years and the client filter, and rebuilds the entities.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            this.ProjectID.Text = string.Empty;
            this.ProjectID.Tag = null;
            this.ProjectName.Text = string.Empty;
            this.ProjectName.Tag = null;
            this.KeywordsTextEntry.Text = string.Empty;
            this.clientBindingSource.Filter = string.Empty;
            this.clientBindingSource.ResetBindings(false);
            // Wide limits are set before each Value assignment so the new value is always in
            // range, whatever the old limits were. The strings "01/01/1900" and "01/01/2200" read
            // as the same day whether the month or the day comes first.
            this.endSearchDatePicker.MinDate = DateTime.Parse("01/01/1900");
            this.endSearchDatePicker.MaxDate = DateTime.Parse("01/01/2200");
            this.endSearchDatePicker.Value = DateTime.Today.Subtract(new TimeSpan(0, 0, 0, 0));
            this.beginSearchDatePicker.MinDate = DateTime.Parse("01/01/1900");
            this.beginSearchDatePicker.MaxDate = DateTime.Parse("01/01/2200");
            this.beginSearchDatePicker.Value = DateTime.Today;
            this.companyTableBindingSource.Filter = string.Empty;
            this.companyTableBindingSource.ResetBindings(false);
            this.DocumentName.Text = string.Empty;
            // Clearing DataSource sets the class index to -1. LoadClassForComboBox and
            // LoadTemplateForCompany below bind the lists again.
            this.SubclassDropdown.DataSource = null;
            this.ClassDropdown.DataSource = null;
            this.YearDropdown.DataSource = null;
            if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
            {
                int companyIndex = this.companyTableBindingSource.Find("CompanyID", UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode);
                // As at load, setting the index from code raises no SelectionChangeCommitted, so
                // classes are loaded explicitly.
                this.CompanyDropdown.SelectedIndex = companyIndex;
                this.LoadClassForComboBox((string)this.CompanyDropdown.SelectedValue, string.Empty);
            }

            this.LoadYearsForComboBox();
            if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
            {
                // Setting SelectedValue selects the office whose OfficeID equals the user's
                // default. Without a user, the first office is chosen.
                this.OfficeDropdown.SelectedValue = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
            }
            else
            {
                this.OfficeDropdown.SelectedIndex = 0;
            }

            // Clearing the lookup shows its null text, and UpdateSearchEntities then adds no
            // client identity.
            this.clientLookupEdit.EditValue = null;
            // Must run after company and office are set, because it casts both SelectedValues. It
            // also reloads classes and reapplies the client filter cleared above.
            this.LoadTemplateForCompany();
            this.endSearchDatePicker.Enabled = false;
            this.beginSearchDatePicker.Enabled = false;
            // Unticking raises enableDateRange_CheckedChanged only if the box was ticked. That
            // handler then resets both pickers and leaves them disabled.
            this.enableDateRange.Checked = false;

            this.wordSearchEnt = null;
            this.clientSearchEnt = null;
            this.docSearchEnt = null;

            // UpdateSearchEntities replaces clientSearchEnt and docSearchEnt again, so afterwards
            // they reflect the default selections. Only wordSearchEnt keeps the instance created
            // here.
            this.wordSearchEnt = new WordSearchEntity();
            this.clientSearchEnt = new ClientSearchEntity1();
            this.docSearchEnt = new DocumentSearchEntity();

            this.UpdateSearchEntities();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A carriage return runs the same rebuild-and-raise path as SearchButton_Click and passes
        /// the original sender on.
        /// </summary>
        private void SearchTool_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.UpdateSearchEntities();
                AdvancedSearchArgs search = new AdvancedSearchArgs(this.docSearchEnt, this.clientSearchEnt);
                this.OnDoSearch(sender, search);
            }
        }

        /// <summary>
        /// SearchButton_Click
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Events</param>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            // The entities must be rebuilt before the args are built, since AdvancedSearchArgs
            // receives the current entity references.
            this.UpdateSearchEntities();
            AdvancedSearchArgs search = new AdvancedSearchArgs(this.docSearchEnt, this.clientSearchEnt);
            this.OnDoSearch(sender, search);
        }

        /// <summary>
        /// Raises DoSearch only when a handler is attached. With none, a search has no effect
        /// beyond rebuilding the entities.
        /// </summary>
        protected virtual void OnDoSearch(object sender, AdvancedSearchArgs e)
        {
            if (this.DoSearch != null)
            {
                this.DoSearch(sender, e);
            }
        }

        /// <summary>
        /// Raises ResetSearch only when a handler is attached.
        /// </summary>
        protected virtual void OnResetSearch(object sender, AdvancedSearchArgs e)
        {
            if (this.ResetSearch != null)
            {
                this.ResetSearch(sender, e);
            }
        }

        private void ShowProjectsButton_Click(object sender, EventArgs e)
        {
            // Opens the project dialog with an empty default search ID.
            this.ShowProjectList(string.Empty);
        }

        /// <summary>
        /// Runs on both ticking and unticking. It sets the start picker to yesterday and the end
        /// picker to today, each at its maximum, then enables or disables both to match the box. On
        /// day D the pickers end up at D-1 and D.
        /// </summary>
        private void enableDateRange_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;

            this.endSearchDatePicker.MinDate = DateTime.Parse("01/01/1900");
            this.endSearchDatePicker.MaxDate = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0, 0));
            this.endSearchDatePicker.Value = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0, 0));
            this.endSearchDatePicker.Enabled = checkBox.Checked;

            this.beginSearchDatePicker.MinDate = DateTime.Parse("01/01/1900");
            this.beginSearchDatePicker.MaxDate = DateTime.Today;
            this.beginSearchDatePicker.Value = DateTime.Today;
            this.beginSearchDatePicker.Enabled = checkBox.Checked;
        }

        private void ShowDirectoryListButton_Click(object sender, EventArgs e)
        {
            if (this.clientLookupEdit.EditValue != null)
            {
                try
                {
                    // SetClientDirectory checks for a client again and logs its own errors.
                    // Exceptions reaching this catch are logged rather than shown.
                    this.SetClientDirectory();
                }
                catch (Exception ex)
                {
                    LogFunctions.WriteLog(ex);
                }
            }
            else
            {
                MessageBox.Show("You cannot select a directory without first selecting a client", "Select a client", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The end picker's minimum follows the start picker's value, and the start picker's
        /// maximum is one day before the end value, so the start stays at least a day earlier. For
        /// example, an end at day D caps the start at D-1. Both Selected*DateRange fields are then
        /// copied from the pickers.
        /// </summary>
        private void endSearchDatePicker_ValueChanged(object sender, EventArgs e)
        {
            this.beginSearchDatePicker.MinDate = this.endSearchDatePicker.Value;
            this.endSearchDatePicker.MaxDate = this.beginSearchDatePicker.Value.Subtract(new TimeSpan(1, 0, 0, 0));

            this.SelectedEndDateRange = this.beginSearchDatePicker.Value;
            this.SelectedStartDateRange = this.endSearchDatePicker.Value;
        }

        /// <summary>
        /// Applies the same rule as endSearchDatePicker_ValueChanged, so changing either picker
        /// tightens both limits.
        /// </summary>
        private void beginSearchDatePicker_ValueChanged(object sender, EventArgs e)
        {
            this.beginSearchDatePicker.MinDate = this.endSearchDatePicker.Value;
            this.endSearchDatePicker.MaxDate = this.beginSearchDatePicker.Value.Subtract(new TimeSpan(1, 0, 0, 0));

            this.SelectedEndDateRange = this.beginSearchDatePicker.Value;
            this.SelectedStartDateRange = this.endSearchDatePicker.Value;
        }

        private void clientLookupEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Stores the GUID only for a non-null value, so clearing the lookup keeps the previous
            // SelectedClientGuid.
            if (this.clientLookupEdit.EditValue != null)
            {
                this.SelectedClientGuid = this.clientLookupEdit.EditValue.ToString();
            }
        }

        private void DirectoryPath_TextChanged(object sender, EventArgs e)
        {
            // Each single quote becomes a double quote before storing; for example, O'Brien
            // becomes O"Brien. UpdateSearchEntities reads DirectoryPath.Text itself, not this
            // field.
            string temp = this.DirectoryPath.Text.Replace('\'', '"');

            if (temp != null)
            {
                this.SelectedDirectory = temp;
            }
        }

        private void DocumentName_TextChanged(object sender, EventArgs e)
        {
            // Applies the same quote replacement as DirectoryPath_TextChanged and stores the
            // result in SelectedDocumentName.
            string temp = this.DocumentName.Text.Replace('\'', '"');

            if (temp != null)
            {
                this.SelectedDocumentName = temp;
            }
        }

        private void KeywordsTextEntry_TextChanged(object sender, EventArgs e)
        {
            // Applies the same quote replacement and stores the result in SelectedKeywords.
            string temp = this.KeywordsTextEntry.Text.Replace('\'', '"');

            if (temp != null)
            {
                this.SelectedKeywords = temp;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // The binding sources are created with components as their container, so disposing it
            // releases them along with the control.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets layout and data members, and attaches every handler used
        /// above. At runtime, the DisplayMember values set here for the class and year combos are
        /// replaced, and each child binding source gets its DataMember in SearchTool_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.KeywordsLabel = new System.Windows.Forms.Label();
            this.ShowProjectsButton = new System.Windows.Forms.Button();
            this.ProjectName = new System.Windows.Forms.TextBox();
            this.ProjectID = new System.Windows.Forms.TextBox();
            this.ProjectNameLabel = new System.Windows.Forms.Label();
            this.ProjectIDLabel = new System.Windows.Forms.Label();
            this.YearDropdown = new System.Windows.Forms.ComboBox();
            this.YearDropdownLabel = new System.Windows.Forms.Label();
            this.SubclassDropdown = new System.Windows.Forms.ComboBox();
            this.DocumentNameLabel = new System.Windows.Forms.Label();
            this.ClassDropdown = new System.Windows.Forms.ComboBox();
            this.DocumentPropertyRegionLabel = new System.Windows.Forms.Label();
            this.SubclassDropdownLabel = new System.Windows.Forms.Label();
            this.DocumentName = new System.Windows.Forms.TextBox();
            this.CompanyDropdownLabel = new System.Windows.Forms.Label();
            this.OfficePulldownLabel = new System.Windows.Forms.Label();
            this.ClientInformationRegionLabel = new System.Windows.Forms.Label();
            this.ClassDropdownLabel = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.beginSearchDatePicker = new System.Windows.Forms.DateTimePicker();
            this.endSearchDatePicker = new System.Windows.Forms.DateTimePicker();
            this.KeywordsTextEntry = new System.Windows.Forms.TextBox();
            this.CompanyDropdown = new System.Windows.Forms.ComboBox();
            this.companyTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.searchOptionsDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.officeTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ClientIDOptionLabel = new System.Windows.Forms.Label();
            this.enableDateRange = new System.Windows.Forms.CheckBox();
            this.clientLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.clientBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bodyLayoutPanel = new System.Windows.Forms.Panel();
            this.DirectoryPath = new System.Windows.Forms.TextBox();
            this.DirectoryDropdownLabel = new System.Windows.Forms.Label();
            this.ShowDirectoryListButton = new System.Windows.Forms.Button();
            this.OfficeDropdown = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)this.companyTableBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.searchOptionsDataSetBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.officeTableBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.clientLookupEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.clientBindingSource).BeginInit();
            this.bodyLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            // KeywordsLabel
            this.KeywordsLabel.AutoSize = true;
            this.KeywordsLabel.Location = new System.Drawing.Point(319, 103);
            this.KeywordsLabel.Name = "KeywordsLabel";
            this.KeywordsLabel.Size = new System.Drawing.Size(53, 13);
            this.KeywordsLabel.TabIndex = 120;
            this.KeywordsLabel.Text = "Keywords";
            this.KeywordsLabel.UseMnemonic = false;

            // ShowProjectsButton
            this.ShowProjectsButton.BackColor = System.Drawing.Color.Gainsboro;
            this.ShowProjectsButton.Location = new System.Drawing.Point(520, 77);
            this.ShowProjectsButton.Name = "ShowProjectsButton";
            this.ShowProjectsButton.Size = new System.Drawing.Size(23, 23);
            this.ShowProjectsButton.TabIndex = 10;
            this.ShowProjectsButton.Text = "...";
            this.ShowProjectsButton.UseVisualStyleBackColor = false;
            this.ShowProjectsButton.Click += new System.EventHandler(this.ShowProjectsButton_Click);

            // ProjectName
            this.ProjectName.Location = new System.Drawing.Point(382, 80);
            this.ProjectName.Name = "ProjectName";
            this.ProjectName.Size = new System.Drawing.Size(132, 20);
            this.ProjectName.TabIndex = 9;

            // ProjectID
            this.ProjectID.Location = new System.Drawing.Point(322, 80);
            this.ProjectID.Name = "ProjectID";
            this.ProjectID.Size = new System.Drawing.Size(54, 20);
            this.ProjectID.TabIndex = 8;

            // ProjectNameLabel
            this.ProjectNameLabel.AutoSize = true;
            this.ProjectNameLabel.Location = new System.Drawing.Point(379, 64);
            this.ProjectNameLabel.Name = "ProjectNameLabel";
            this.ProjectNameLabel.Size = new System.Drawing.Size(71, 13);
            this.ProjectNameLabel.TabIndex = 116;
            this.ProjectNameLabel.Text = "Project Name";
            this.ProjectNameLabel.UseMnemonic = false;

            // ProjectIDLabel
            this.ProjectIDLabel.AutoSize = true;
            this.ProjectIDLabel.Location = new System.Drawing.Point(319, 64);
            this.ProjectIDLabel.Name = "ProjectIDLabel";
            this.ProjectIDLabel.Size = new System.Drawing.Size(54, 13);
            this.ProjectIDLabel.TabIndex = 115;
            this.ProjectIDLabel.Text = "Project ID";
            this.ProjectIDLabel.UseMnemonic = false;

            // YearDropdown
            this.YearDropdown.DisplayMember = "YearID";
            this.YearDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YearDropdown.FormattingEnabled = true;
            this.YearDropdown.Location = new System.Drawing.Point(198, 160);
            this.YearDropdown.Name = "YearDropdown";
            this.YearDropdown.Size = new System.Drawing.Size(116, 21);
            this.YearDropdown.TabIndex = 7;
            this.YearDropdown.ValueMember = "YearID";
            this.YearDropdown.SelectedIndexChanged += new System.EventHandler(this.YearDropdown_SelectedIndexChanged);

            // YearDropdownLabel
            this.YearDropdownLabel.AutoSize = true;
            this.YearDropdownLabel.Location = new System.Drawing.Point(195, 142);
            this.YearDropdownLabel.Name = "YearDropdownLabel";
            this.YearDropdownLabel.Size = new System.Drawing.Size(29, 13);
            this.YearDropdownLabel.TabIndex = 113;
            this.YearDropdownLabel.Text = "Year";
            this.YearDropdownLabel.UseMnemonic = false;

            // SubclassDropdown
            this.SubclassDropdown.DisplayMember = "SubclassCode";
            this.SubclassDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SubclassDropdown.DropDownWidth = 105;
            this.SubclassDropdown.FormattingEnabled = true;
            this.SubclassDropdown.Location = new System.Drawing.Point(198, 118);
            this.SubclassDropdown.Name = "SubclassDropdown";
            this.SubclassDropdown.Size = new System.Drawing.Size(118, 21);
            this.SubclassDropdown.TabIndex = 5;
            this.SubclassDropdown.ValueMember = "SubclassCode";
            this.SubclassDropdown.SelectedIndexChanged += new System.EventHandler(this.SubclassDropdown_SelectedIndexChanged);

            // DocumentNameLabel
            this.DocumentNameLabel.AutoSize = true;
            this.DocumentNameLabel.Location = new System.Drawing.Point(195, 26);
            this.DocumentNameLabel.Name = "DocumentNameLabel";
            this.DocumentNameLabel.Size = new System.Drawing.Size(87, 13);
            this.DocumentNameLabel.TabIndex = 106;
            this.DocumentNameLabel.Text = "Document Name";
            this.DocumentNameLabel.UseMnemonic = false;

            // ClassDropdown
            this.ClassDropdown.DisplayMember = "ClassCode";
            this.ClassDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClassDropdown.DropDownWidth = 105;
            this.ClassDropdown.FormattingEnabled = true;
            this.ClassDropdown.Location = new System.Drawing.Point(198, 80);
            this.ClassDropdown.Name = "ClassDropdown";
            this.ClassDropdown.Size = new System.Drawing.Size(118, 21);
            this.ClassDropdown.TabIndex = 4;
            this.ClassDropdown.ValueMember = "ClassCode";
            this.ClassDropdown.SelectedIndexChanged += new System.EventHandler(this.ClassDropdown_SelectedIndexChanged);

            // DocumentPropertyRegionLabel
            this.DocumentPropertyRegionLabel.AutoSize = true;
            this.DocumentPropertyRegionLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DocumentPropertyRegionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.DocumentPropertyRegionLabel.Location = new System.Drawing.Point(194, 3);
            this.DocumentPropertyRegionLabel.Name = "DocumentPropertyRegionLabel";
            this.DocumentPropertyRegionLabel.Size = new System.Drawing.Size(158, 20);
            this.DocumentPropertyRegionLabel.TabIndex = 122;
            this.DocumentPropertyRegionLabel.Text = "Document Properties";

            // SubclassDropdownLabel
            this.SubclassDropdownLabel.AutoSize = true;
            this.SubclassDropdownLabel.Location = new System.Drawing.Point(195, 104);
            this.SubclassDropdownLabel.Name = "SubclassDropdownLabel";
            this.SubclassDropdownLabel.Size = new System.Drawing.Size(50, 13);
            this.SubclassDropdownLabel.TabIndex = 110;
            this.SubclassDropdownLabel.Text = "Subclass";
            this.SubclassDropdownLabel.UseMnemonic = false;

            // DocumentName
            this.DocumentName.Location = new System.Drawing.Point(198, 41);
            this.DocumentName.Name = "DocumentName";
            this.DocumentName.ShortcutsEnabled = false;
            this.DocumentName.Size = new System.Drawing.Size(345, 20);
            this.DocumentName.TabIndex = 3;
            this.DocumentName.TextChanged += new System.EventHandler(this.DocumentName_TextChanged);

            // CompanyDropdownLabel
            this.CompanyDropdownLabel.AutoSize = true;
            this.CompanyDropdownLabel.Location = new System.Drawing.Point(4, 64);
            this.CompanyDropdownLabel.Name = "CompanyDropdownLabel";
            this.CompanyDropdownLabel.Size = new System.Drawing.Size(51, 13);
            this.CompanyDropdownLabel.TabIndex = 95;
            this.CompanyDropdownLabel.Text = "Company";
            this.CompanyDropdownLabel.UseMnemonic = false;

            // OfficePulldownLabel
            this.OfficePulldownLabel.AutoSize = true;
            this.OfficePulldownLabel.Location = new System.Drawing.Point(4, 26);
            this.OfficePulldownLabel.Name = "OfficePulldownLabel";
            this.OfficePulldownLabel.Size = new System.Drawing.Size(35, 13);
            this.OfficePulldownLabel.TabIndex = 94;
            this.OfficePulldownLabel.Text = "Office";
            this.OfficePulldownLabel.UseMnemonic = false;

            // ClientInformationRegionLabel
            this.ClientInformationRegionLabel.AutoSize = true;
            this.ClientInformationRegionLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClientInformationRegionLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.ClientInformationRegionLabel.Location = new System.Drawing.Point(3, 3);
            this.ClientInformationRegionLabel.Name = "ClientInformationRegionLabel";
            this.ClientInformationRegionLabel.Size = new System.Drawing.Size(136, 20);
            this.ClientInformationRegionLabel.TabIndex = 93;
            this.ClientInformationRegionLabel.Text = "Client Information";

            // ClassDropdownLabel
            this.ClassDropdownLabel.AutoSize = true;
            this.ClassDropdownLabel.Location = new System.Drawing.Point(195, 64);
            this.ClassDropdownLabel.Name = "ClassDropdownLabel";
            this.ClassDropdownLabel.Size = new System.Drawing.Size(32, 13);
            this.ClassDropdownLabel.TabIndex = 124;
            this.ClassDropdownLabel.Text = "Class";

            // searchButton
            this.searchButton.Location = new System.Drawing.Point(387, 185);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 15;
            this.searchButton.Text = "Search";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.SearchButton_Click);

            // ResetButton
            this.ResetButton.Location = new System.Drawing.Point(468, 185);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(75, 23);
            this.ResetButton.TabIndex = 16;
            this.ResetButton.Text = "Reset";
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);

            // beginSearchDatePicker
            this.beginSearchDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.beginSearchDatePicker.Location = new System.Drawing.Point(436, 159);
            this.beginSearchDatePicker.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.beginSearchDatePicker.Name = "beginSearchDatePicker";
            this.beginSearchDatePicker.Size = new System.Drawing.Size(107, 20);
            this.beginSearchDatePicker.TabIndex = 14;
            this.beginSearchDatePicker.ValueChanged += new System.EventHandler(this.beginSearchDatePicker_ValueChanged);

            // endSearchDatePicker
            this.endSearchDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endSearchDatePicker.Location = new System.Drawing.Point(322, 159);
            this.endSearchDatePicker.MinDate = new System.DateTime(1901, 1, 1, 0, 0, 0, 0);
            this.endSearchDatePicker.Name = "endSearchDatePicker";
            this.endSearchDatePicker.Size = new System.Drawing.Size(108, 20);
            this.endSearchDatePicker.TabIndex = 13;
            this.endSearchDatePicker.ValueChanged += new System.EventHandler(this.endSearchDatePicker_ValueChanged);

            // KeywordsTextEntry
            this.KeywordsTextEntry.Location = new System.Drawing.Point(322, 119);
            this.KeywordsTextEntry.Name = "KeywordsTextEntry";
            this.KeywordsTextEntry.Size = new System.Drawing.Size(221, 20);
            this.KeywordsTextEntry.TabIndex = 11;
            this.KeywordsTextEntry.TextChanged += new System.EventHandler(this.KeywordsTextEntry_TextChanged);

            // CompanyDropdown
            this.CompanyDropdown.DataSource = this.companyTableBindingSource;
            this.CompanyDropdown.DisplayMember = "CompanyName";
            this.CompanyDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CompanyDropdown.FormattingEnabled = true;
            this.CompanyDropdown.Location = new System.Drawing.Point(7, 79);
            this.CompanyDropdown.Name = "CompanyDropdown";
            this.CompanyDropdown.Size = new System.Drawing.Size(167, 21);
            this.CompanyDropdown.TabIndex = 1;
            this.CompanyDropdown.ValueMember = "CompanyID";
            this.CompanyDropdown.SelectionChangeCommitted += new System.EventHandler(this.CompanyDropdown_SelectionChangeCommitted);

            // companyTableBindingSource
            this.companyTableBindingSource.DataSource = this.searchOptionsDataSetBindingSource;

            // officeTableBindingSource
            this.officeTableBindingSource.DataSource = this.searchOptionsDataSetBindingSource;

            // ClientIDOptionLabel
            this.ClientIDOptionLabel.AutoSize = true;
            this.ClientIDOptionLabel.Location = new System.Drawing.Point(4, 103);
            this.ClientIDOptionLabel.Name = "ClientIDOptionLabel";
            this.ClientIDOptionLabel.Size = new System.Drawing.Size(33, 13);
            this.ClientIDOptionLabel.TabIndex = 138;
            this.ClientIDOptionLabel.Text = "Client";
            this.ClientIDOptionLabel.UseMnemonic = false;

            // enableDateRange
            this.enableDateRange.AutoSize = true;
            this.enableDateRange.Location = new System.Drawing.Point(322, 141);
            this.enableDateRange.Name = "enableDateRange";
            this.enableDateRange.Size = new System.Drawing.Size(89, 17);
            this.enableDateRange.TabIndex = 12;
            this.enableDateRange.Text = "Last Modified";
            this.enableDateRange.UseVisualStyleBackColor = true;
            this.enableDateRange.CheckedChanged += new System.EventHandler(this.enableDateRange_CheckedChanged);

            // clientLookupEdit
            this.clientLookupEdit.Location = new System.Drawing.Point(7, 118);
            this.clientLookupEdit.Name = "clientLookupEdit";
            this.clientLookupEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.clientLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            this.clientLookupEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
            {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientID", "ID", 140, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientName", "Name", 320, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientGuid", "ClientGuid", 54, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None)
            });
            this.clientLookupEdit.Properties.DataSource = this.clientBindingSource;
            this.clientLookupEdit.Properties.DisplayMember = "ClientName";
            this.clientLookupEdit.Properties.LookAndFeel.SkinName = "Money Twins";
            this.clientLookupEdit.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.clientLookupEdit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.clientLookupEdit.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.clientLookupEdit.Properties.NullText = "";
            this.clientLookupEdit.Properties.ValueMember = "ClientGuid";
            this.clientLookupEdit.Size = new System.Drawing.Size(167, 20);
            this.clientLookupEdit.TabIndex = 2;
            this.clientLookupEdit.EditValueChanged += new System.EventHandler(this.clientLookupEdit_EditValueChanged);

            // clientBindingSource
            this.clientBindingSource.DataSource = this.searchOptionsDataSetBindingSource;

            // bodyLayoutPanel
            this.bodyLayoutPanel.AutoScroll = true;
            this.bodyLayoutPanel.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.bodyLayoutPanel.AutoSize = true;
            this.bodyLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bodyLayoutPanel.Controls.Add(this.DirectoryPath);
            this.bodyLayoutPanel.Controls.Add(this.DirectoryDropdownLabel);
            this.bodyLayoutPanel.Controls.Add(this.ShowDirectoryListButton);
            this.bodyLayoutPanel.Controls.Add(this.YearDropdown);
            this.bodyLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bodyLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.bodyLayoutPanel.Name = "bodyLayoutPanel";
            this.bodyLayoutPanel.Size = new System.Drawing.Size(555, 218);
            this.bodyLayoutPanel.TabIndex = 148;

            // DirectoryPath
            this.DirectoryPath.BackColor = System.Drawing.SystemColors.Window;
            this.DirectoryPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DirectoryPath.Location = new System.Drawing.Point(7, 160);
            this.DirectoryPath.MaxLength = 255;
            this.DirectoryPath.Name = "DirectoryPath";
            this.DirectoryPath.ReadOnly = true;
            this.DirectoryPath.Size = new System.Drawing.Size(138, 20);
            this.DirectoryPath.TabIndex = 151;
            this.DirectoryPath.Tag = "0";
            this.DirectoryPath.TextChanged += new System.EventHandler(this.DirectoryPath_TextChanged);

            // DirectoryDropdownLabel
            this.DirectoryDropdownLabel.AutoSize = true;
            this.DirectoryDropdownLabel.Location = new System.Drawing.Point(5, 144);
            this.DirectoryDropdownLabel.Name = "DirectoryDropdownLabel";
            this.DirectoryDropdownLabel.Size = new System.Drawing.Size(49, 13);
            this.DirectoryDropdownLabel.TabIndex = 150;
            this.DirectoryDropdownLabel.Text = "Directory";
            this.DirectoryDropdownLabel.UseMnemonic = false;

            // ShowDirectoryListButton
            this.ShowDirectoryListButton.BackColor = System.Drawing.Color.Gainsboro;
            this.ShowDirectoryListButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ShowDirectoryListButton.Location = new System.Drawing.Point(151, 157);
            this.ShowDirectoryListButton.Name = "ShowDirectoryListButton";
            this.ShowDirectoryListButton.Size = new System.Drawing.Size(23, 23);
            this.ShowDirectoryListButton.TabIndex = 149;
            this.ShowDirectoryListButton.Text = "...";
            this.ShowDirectoryListButton.UseVisualStyleBackColor = false;
            this.ShowDirectoryListButton.Click += new System.EventHandler(this.ShowDirectoryListButton_Click);

            // OfficeDropdown
            this.OfficeDropdown.DataSource = this.officeTableBindingSource;
            this.OfficeDropdown.DisplayMember = "OfficeName";
            this.OfficeDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OfficeDropdown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OfficeDropdown.FormattingEnabled = true;
            this.OfficeDropdown.Location = new System.Drawing.Point(7, 41);
            this.OfficeDropdown.Name = "OfficeDropdown";
            this.OfficeDropdown.Size = new System.Drawing.Size(167, 21);
            this.OfficeDropdown.TabIndex = 0;
            this.OfficeDropdown.ValueMember = "OfficeID";
            this.OfficeDropdown.SelectedIndexChanged += new System.EventHandler(this.OfficeDropdown_SelectedIndexChanged);

            // SearchTool
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.clientLookupEdit);
            this.Controls.Add(this.enableDateRange);
            this.Controls.Add(this.CompanyDropdown);
            this.Controls.Add(this.OfficeDropdown);
            this.Controls.Add(this.ClientIDOptionLabel);
            this.Controls.Add(this.KeywordsTextEntry);
            this.Controls.Add(this.endSearchDatePicker);
            this.Controls.Add(this.beginSearchDatePicker);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.ShowProjectsButton);
            this.Controls.Add(this.ProjectName);
            this.Controls.Add(this.ProjectID);
            this.Controls.Add(this.SubclassDropdown);
            this.Controls.Add(this.ClassDropdown);
            this.Controls.Add(this.DocumentPropertyRegionLabel);
            this.Controls.Add(this.DocumentName);
            this.Controls.Add(this.ClientInformationRegionLabel);
            this.Controls.Add(this.ClassDropdownLabel);
            this.Controls.Add(this.KeywordsLabel);
            this.Controls.Add(this.ProjectNameLabel);
            this.Controls.Add(this.ProjectIDLabel);
            this.Controls.Add(this.YearDropdownLabel);
            this.Controls.Add(this.DocumentNameLabel);
            this.Controls.Add(this.SubclassDropdownLabel);
            this.Controls.Add(this.CompanyDropdownLabel);
            this.Controls.Add(this.OfficePulldownLabel);
            this.Controls.Add(this.bodyLayoutPanel);
            this.Name = "SearchTool";
            this.Size = new System.Drawing.Size(555, 218);
            this.Load += new System.EventHandler(this.SearchTool_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchTool_KeyPress);
            ((System.ComponentModel.ISupportInitialize)this.companyTableBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.searchOptionsDataSetBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.officeTableBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.clientLookupEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.clientBindingSource).EndInit();
            this.bodyLayoutPanel.ResumeLayout(false);
            this.bodyLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
