/*
 * Collects search criteria from a side panel of WinForms and DevExpress controls and hands them to
 * the host through events. After construction the host calls LoadVerticalSearch, or
 * UpdateDataBindings when the bindings already hold data. Either call binds the session's cached
 * client list to the office, company and client pickers through a chain of binding sources,
 * selects the user's default office, and loads classes and years. Office and company choices
 * narrow the company and client filters, and LoadTemplateForCompany refreshes the directory
 * controls, class list and client filter for the chosen company. On Search or Enter,
 * UpdateSearchEntities rebuilds the client and document entities from the controls and DoSearch
 * carries them; the word box instead goes through UpdateWordSearchEntities and DoWordSearch.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using MELRILIX.Document.ClientLogic.UI.Forms;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.ClientLogic.UI.Controls;
using Microsoft.Win32;
using System.Data.Sql;
using System.Data.SqlClient;
namespace MELRILIX.Document.ClientLogic.UI.Controls
{
	/// <summary>
	/// Side panel that gathers word-search and advanced-search criteria into ClientSearchEntity1,
	/// DocumentSearchEntity and WordSearchEntity objects and raises DoSearch or DoWordSearch for
	/// the host to run them.
	/// </summary>
	public class VertSearchTool : System.Windows.Forms.UserControl
	{
		#region Member Variables
		/// <summary>
		/// Owns the binding sources created in InitializeComponent, so disposing it in Dispose
		/// releases them as well.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.Controls.LookUpColumnInfo colClientName;
		private DevExpress.XtraEditors.Controls.LookUpColumnInfo colClientID;
		private DevExpress.XtraEditors.Controls.LookUpColumnInfo colClientCompany;
		private MELRILIX.Document.ClientLogic.DataSets.clientListCache searchOptionsDataSet;
		private System.Windows.Forms.Panel bodyLayoutPanel;
		private System.Windows.Forms.Panel AdvancedSearchPanel;
		private System.Windows.Forms.ComboBox OfficeDropdown;
		private System.Windows.Forms.Label DocumentNameLabel;
		private System.Windows.Forms.TextBox DocumentName;
		private System.Windows.Forms.ComboBox CompanyDropdown;
		private System.Windows.Forms.TextBox DirectoryPath;
		private System.Windows.Forms.CheckBox enableDateRange;
		private System.Windows.Forms.Label DirectoryDropdownLabel;
		private System.Windows.Forms.Button ShowProjectsButton;
		private System.Windows.Forms.Label ClientIDOptionLabel;
		private System.Windows.Forms.TextBox ProjectName;
		private System.Windows.Forms.Button ShowDirectoryListButton;
		private System.Windows.Forms.TextBox KeywordsTextEntry;
		private System.Windows.Forms.Label ProjectNameLabel;
		private System.Windows.Forms.ComboBox YearDropdown;
		private System.Windows.Forms.TextBox ProjectID;
		private System.Windows.Forms.Button ResetButton;
		private System.Windows.Forms.ComboBox ClassDropdown;
		private System.Windows.Forms.Label OfficePulldownLabel;
		private System.Windows.Forms.Label CompanyDropdownLabel;
		private System.Windows.Forms.ComboBox SubclassDropdown;
		private System.Windows.Forms.Label ProjectIDLabel;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.Label ClassDropdownLabel;
		private System.Windows.Forms.DateTimePicker beginSearchDatePicker;
		private System.Windows.Forms.DateTimePicker endSearchDatePicker;
		private System.Windows.Forms.Label YearDropdownLabel;
		private System.Windows.Forms.Label KeywordsLabel;
		private System.Windows.Forms.Label SubclassDropdownLabel;
		private System.Windows.Forms.Label AdvancedSearchLabel;
		private System.Windows.Forms.Panel WordSearchPanel;
		private System.Windows.Forms.Label WordSearchLabel;
		private System.Windows.Forms.Button WordSearchButton;
		private System.Windows.Forms.TextBox DocumentSearchInput;
		private DevExpress.XtraEditors.LookUpEdit clientLookupEdit;		
		/// <summary>
		/// Root of the binding chain: officeBindingSource, companyBindingSource and
		/// clientBindingSource each take one table (Office, Company, Client) of whatever this
		/// source holds, so replacing its DataSource in LoadVerticalSearch rebinds all three
		/// pickers at once.
		/// </summary>
		private System.Windows.Forms.BindingSource clientListCacheBindingSource;
		private MELRILIX.Document.ClientLogic.DataSets.clientListCache clientListCache;
		private System.Windows.Forms.BindingSource officeBindingSource;
		private System.Windows.Forms.BindingSource companyBindingSource;
		private System.Windows.Forms.BindingSource clientBindingSource;
		#endregion

		#region Private Attributes
		/// <summary>
		/// Static, so it is shared by every instance; each constructor overwrites it with its own
		/// window handle and the last one built wins.
		/// </summary>
		private static IntPtr activeFormHandle = IntPtr.Zero;
		/// <summary>
		/// These entities are replaced with new objects by each Update method, by the load paths
		/// and by reset, never changed in place, so a reference taken through a property before a
		/// search keeps the older criteria.
		/// </summary>
		private WordSearchEntity wordSearchEnt;
		private ClientSearchEntity1 clientSearchEnt;
		private DocumentSearchEntity docSearchEnt;
		/// <summary>
		/// The selected* fields are written by the control handlers and exposed through the
		/// properties below, but UpdateSearchEntities reads the controls themselves, not these
		/// fields. selectedCompanyID receives the organization code from LoadTemplateForCompany,
		/// not a company row ID.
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
		private DateTime selectedStartDateRange;
		private DateTime selectedEndDateRange;
		private string selectedSearchWord;		
		#endregion

		#region Events And Delegates
		/// <summary>
		/// DoSearch is raised by the Search button, by Enter on that button and by Enter reaching
		/// the panel; DoWordSearch by the magnifying glass button and by Enter in the word box.
		/// Both carry AdvancedSearchArgs built from docSearchEnt and clientSearchEnt.
		/// </summary>
		public event SearchEntitiesUpdatedEventHandler DoSearch;
		public event SearchEntitiesUpdatedEventHandler DoWordSearch;
		public event SearchResetEventHandler ResetSearch;		
		#endregion

		#region Public Methods
		public string SelectedSearchWord
		{
			get { return selectedSearchWord; }
			set { selectedSearchWord = value; }
		} //SelectedSearchWord
		
		public string SelectedCompanyID
		{
			get { return selectedCompanyID; }
			set { selectedCompanyID = value; }
		} // SelectedCompanyID

		public string SelectedClientGuid
		{
			get { return selectedClientGuid; }
			set { selectedClientGuid = value; }
		} // SelectedClientGuid

		public int SelectedOfficeID
		{
			get { return selectedOfficeID; }
			set { selectedOfficeID = value; }
		} // SelectedOfficeID

		public string SelectedDirectory
		{
			get { return selectedDirectory; }
			set { selectedDirectory = value; }
		} // SelectedDirectory

		public ClassEntity SelectedClass
		{
			get { return selectedClass; }
			set { selectedClass = value; }
		} // SelectedClass
		
		public SubclassEntity SelectedSubClass
		{
			get { return selectedSubClass; }
			set { selectedSubClass = value; }
		} // SelectedSubClass

		public string SelectedDocumentName
		{
			get { return selectedDocumentName; }
			set { selectedDocumentName = value; }
		} // SelectedDocumentName

		public string SelectedYear
		{
			get { return selectedYear; }
			set { selectedYear = value; }
		} // SelectedYear

		public string SelectedKeywords
		{
			get { return selectedKeywords; }
			set { selectedKeywords = value; }
		} // SelectedKeywords

		public string SelectedProjectID
		{
			get { return selectedProjectID; }
			set { selectedProjectID = value; }
		} // SelectedProjectID

		public DateTime SelectedStartDateRange
		{
			get { return selectedStartDateRange; }
			set { selectedStartDateRange = value; }
		} // SelectedStartDateRange

		public DateTime SelectedEndDateRange
		{
			get { return selectedEndDateRange; }
			set { selectedEndDateRange = value; }
		} // SelectedEndDateRange

		/// <summary>
		/// A value set here lasts only until the next UpdateSearchEntities,
		/// UpdateWordSearchEntities, load or reset, each of which assigns a new entity.
		/// </summary>
		public ClientSearchEntity1 ClientSearchEnt
		{
			get { return clientSearchEnt; }
			set { clientSearchEnt = value; }
		} // ClientSearchEnt

		public DocumentSearchEntity DocSearchEnt
		{
			get { return docSearchEnt; }
			set { docSearchEnt = value; }
		} // DocSearchEnt

		public WordSearchEntity WordSearchEnt
		{
			get { return wordSearchEnt; }
			set { wordSearchEnt = value; }
		} //WordSearchEnt
		#endregion

		private List<MetadataEntity> metadataSearchResults = new List<MetadataEntity>();

		/// <summary>
		/// Returns the list instance itself, so items a caller adds become part of this control's
		/// list; there is no setter to swap it.
		/// </summary>
		public List<MetadataEntity> MetadataSearchResults
		{
			get { return metadataSearchResults; }
		}

		#region Accessors

		/// <summary>
		/// Reads the static field, which holds the handle of the most recently constructed
		/// VertSearchTool.
		/// </summary>
		public static IntPtr ActiveFormHandle
		{
			get { return VertSearchTool.activeFormHandle; }
		}

		#endregion

		#region Constructors
		public VertSearchTool()
		{
			// Reading Handle after InitializeComponent forces the window handle to be created here
			// in the constructor instead of when the control is first shown.
			InitializeComponent();
			// Set the active form handle
			activeFormHandle = this.Handle;
		}
		#endregion

		#region Destructors
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the component container; when the finalizer
			// runs, disposing is false and only the base cleanup happens.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the two panels, with the word search panel at the top (y 0, height 55) and the
		/// advanced panel under it (y 55), and wires each control event to the handlers below.
		/// DirectoryPath starts with Tag "0", which SetClientDirectory and UpdateSearchEntities
		/// parse as the directory code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bodyLayoutPanel = new System.Windows.Forms.Panel();
			this.AdvancedSearchPanel = new System.Windows.Forms.Panel();
			this.clientLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.clientBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.clientListCacheBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.clientListCache = new MELRILIX.Document.ClientLogic.DataSets.clientListCache();
			this.AdvancedSearchLabel = new System.Windows.Forms.Label();
			this.OfficeDropdown = new System.Windows.Forms.ComboBox();
			this.officeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.DocumentNameLabel = new System.Windows.Forms.Label();
			this.DocumentName = new System.Windows.Forms.TextBox();
			this.CompanyDropdown = new System.Windows.Forms.ComboBox();
			this.companyBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.DirectoryPath = new System.Windows.Forms.TextBox();
			this.enableDateRange = new System.Windows.Forms.CheckBox();
			this.DirectoryDropdownLabel = new System.Windows.Forms.Label();
			this.ShowProjectsButton = new System.Windows.Forms.Button();
			this.ClientIDOptionLabel = new System.Windows.Forms.Label();
			this.ProjectName = new System.Windows.Forms.TextBox();
			this.ShowDirectoryListButton = new System.Windows.Forms.Button();
			this.KeywordsTextEntry = new System.Windows.Forms.TextBox();
			this.ProjectNameLabel = new System.Windows.Forms.Label();
			this.YearDropdown = new System.Windows.Forms.ComboBox();
			this.ProjectID = new System.Windows.Forms.TextBox();
			this.ResetButton = new System.Windows.Forms.Button();
			this.ClassDropdown = new System.Windows.Forms.ComboBox();
			this.OfficePulldownLabel = new System.Windows.Forms.Label();
			this.CompanyDropdownLabel = new System.Windows.Forms.Label();
			this.SubclassDropdown = new System.Windows.Forms.ComboBox();
			this.ProjectIDLabel = new System.Windows.Forms.Label();
			this.searchButton = new System.Windows.Forms.Button();
			this.ClassDropdownLabel = new System.Windows.Forms.Label();
			this.beginSearchDatePicker = new System.Windows.Forms.DateTimePicker();
			this.endSearchDatePicker = new System.Windows.Forms.DateTimePicker();
			this.YearDropdownLabel = new System.Windows.Forms.Label();
			this.KeywordsLabel = new System.Windows.Forms.Label();
			this.SubclassDropdownLabel = new System.Windows.Forms.Label();
			this.WordSearchPanel = new System.Windows.Forms.Panel();
			this.WordSearchButton = new System.Windows.Forms.Button();
			this.DocumentSearchInput = new System.Windows.Forms.TextBox();
			this.WordSearchLabel = new System.Windows.Forms.Label();
			this.bodyLayoutPanel.SuspendLayout();
			this.AdvancedSearchPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.clientLookupEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientListCacheBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientListCache)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.officeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.companyBindingSource)).BeginInit();
			this.WordSearchPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// bodyLayoutPanel
			// 
			this.bodyLayoutPanel.AutoScroll = true;
			this.bodyLayoutPanel.AutoScrollMargin = new System.Drawing.Size(5, 5);
			this.bodyLayoutPanel.AutoSize = true;
			this.bodyLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bodyLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.bodyLayoutPanel.Controls.Add(this.AdvancedSearchPanel);
			this.bodyLayoutPanel.Controls.Add(this.WordSearchPanel);
			this.bodyLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bodyLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.bodyLayoutPanel.Name = "bodyLayoutPanel";
			this.bodyLayoutPanel.Size = new System.Drawing.Size(184, 608);
			this.bodyLayoutPanel.TabIndex = 148;
			// 
			// AdvancedSearchPanel
			// 
			this.AdvancedSearchPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.AdvancedSearchPanel.Controls.Add(this.clientLookupEdit);
			this.AdvancedSearchPanel.Controls.Add(this.AdvancedSearchLabel);
			this.AdvancedSearchPanel.Controls.Add(this.OfficeDropdown);
			this.AdvancedSearchPanel.Controls.Add(this.DocumentNameLabel);
			this.AdvancedSearchPanel.Controls.Add(this.DocumentName);
			this.AdvancedSearchPanel.Controls.Add(this.CompanyDropdown);
			this.AdvancedSearchPanel.Controls.Add(this.DirectoryPath);
			this.AdvancedSearchPanel.Controls.Add(this.enableDateRange);
			this.AdvancedSearchPanel.Controls.Add(this.DirectoryDropdownLabel);
			this.AdvancedSearchPanel.Controls.Add(this.ShowProjectsButton);
			this.AdvancedSearchPanel.Controls.Add(this.ClientIDOptionLabel);
			this.AdvancedSearchPanel.Controls.Add(this.ProjectName);
			this.AdvancedSearchPanel.Controls.Add(this.ShowDirectoryListButton);
			this.AdvancedSearchPanel.Controls.Add(this.KeywordsTextEntry);
			this.AdvancedSearchPanel.Controls.Add(this.ProjectNameLabel);
			this.AdvancedSearchPanel.Controls.Add(this.YearDropdown);
			this.AdvancedSearchPanel.Controls.Add(this.ProjectID);
			this.AdvancedSearchPanel.Controls.Add(this.ResetButton);
			this.AdvancedSearchPanel.Controls.Add(this.ClassDropdown);
			this.AdvancedSearchPanel.Controls.Add(this.OfficePulldownLabel);
			this.AdvancedSearchPanel.Controls.Add(this.CompanyDropdownLabel);
			this.AdvancedSearchPanel.Controls.Add(this.SubclassDropdown);
			this.AdvancedSearchPanel.Controls.Add(this.ProjectIDLabel);
			this.AdvancedSearchPanel.Controls.Add(this.searchButton);
			this.AdvancedSearchPanel.Controls.Add(this.ClassDropdownLabel);
			this.AdvancedSearchPanel.Controls.Add(this.beginSearchDatePicker);
			this.AdvancedSearchPanel.Controls.Add(this.endSearchDatePicker);
			this.AdvancedSearchPanel.Controls.Add(this.YearDropdownLabel);
			this.AdvancedSearchPanel.Controls.Add(this.KeywordsLabel);
			this.AdvancedSearchPanel.Controls.Add(this.SubclassDropdownLabel);
			this.AdvancedSearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.AdvancedSearchPanel.Location = new System.Drawing.Point(0, 55);
			this.AdvancedSearchPanel.Name = "AdvancedSearchPanel";
			this.AdvancedSearchPanel.Size = new System.Drawing.Size(184, 537);
			this.AdvancedSearchPanel.TabIndex = 152;
			// 
			// clientLookupEdit
			// 
			this.clientLookupEdit.Location = new System.Drawing.Point(5, 158);
			this.clientLookupEdit.Name = "clientLookupEdit";
			this.clientLookupEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.clientLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.clientLookupEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientID", "ID", 140, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientName", "Name", 320, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClientGuid", "ClientGuid", 54, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None)});
			this.clientLookupEdit.Properties.DataSource = this.clientBindingSource;
			this.clientLookupEdit.Properties.DisplayMember = "ClientName";
			this.clientLookupEdit.Properties.LookAndFeel.SkinName = "Money Twins";
			this.clientLookupEdit.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.clientLookupEdit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.clientLookupEdit.Properties.LookAndFeel.UseWindowsXPTheme = true;
			this.clientLookupEdit.Properties.NullText = "";
			this.clientLookupEdit.Properties.ValueMember = "ClientGuid";
			this.clientLookupEdit.Size = new System.Drawing.Size(156, 20);
			this.clientLookupEdit.TabIndex = 154;
			this.clientLookupEdit.EditValueChanged += new System.EventHandler(this.clientLookupEdit_EditValueChanged);
			// 
			// clientBindingSource
			// 
			this.clientBindingSource.DataMember = "Client";
			this.clientBindingSource.DataSource = this.clientListCacheBindingSource;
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
			// AdvancedSearchLabel
			// 
			this.AdvancedSearchLabel.AutoSize = true;
			this.AdvancedSearchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AdvancedSearchLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.AdvancedSearchLabel.Location = new System.Drawing.Point(7, 5);
			this.AdvancedSearchLabel.Name = "AdvancedSearchLabel";
			this.AdvancedSearchLabel.Size = new System.Drawing.Size(135, 17);
			this.AdvancedSearchLabel.TabIndex = 181;
			this.AdvancedSearchLabel.Text = "Advanced Search";
			// 
			// OfficeDropdown
			// 
			this.OfficeDropdown.DataSource = this.officeBindingSource;
			this.OfficeDropdown.DisplayMember = "OfficeName";
			this.OfficeDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OfficeDropdown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OfficeDropdown.FormattingEnabled = true;
			this.OfficeDropdown.Location = new System.Drawing.Point(5, 79);
			this.OfficeDropdown.Name = "OfficeDropdown";
			this.OfficeDropdown.Size = new System.Drawing.Size(157, 21);
			this.OfficeDropdown.TabIndex = 152;
			this.OfficeDropdown.ValueMember = "OfficeID";
			this.OfficeDropdown.SelectionChangeCommitted += new System.EventHandler(this.OfficeDropdown_SelectionChangeCommitted);
			this.OfficeDropdown.SelectedIndexChanged += new System.EventHandler(this.OfficeDropdown_SelectedIndexChanged);
			// 
			// officeBindingSource
			// 
			this.officeBindingSource.DataMember = "Office";
			this.officeBindingSource.DataSource = this.clientListCacheBindingSource;
			// 
			// DocumentNameLabel
			// 
			this.DocumentNameLabel.AutoSize = true;
			this.DocumentNameLabel.Location = new System.Drawing.Point(7, 24);
			this.DocumentNameLabel.Name = "DocumentNameLabel";
			this.DocumentNameLabel.Size = new System.Drawing.Size(87, 13);
			this.DocumentNameLabel.TabIndex = 170;
			this.DocumentNameLabel.Text = "Document Name";
			this.DocumentNameLabel.UseMnemonic = false;
			// 
			// DocumentName
			// 
			this.DocumentName.Location = new System.Drawing.Point(5, 40);
			this.DocumentName.Name = "DocumentName";
			this.DocumentName.ShortcutsEnabled = false;
			this.DocumentName.Size = new System.Drawing.Size(157, 20);
			this.DocumentName.TabIndex = 151;
			this.DocumentName.TextChanged += new System.EventHandler(this.DocumentName_TextChanged);
			// 
			// CompanyDropdown
			// 
			this.CompanyDropdown.DataSource = this.companyBindingSource;
			this.CompanyDropdown.DisplayMember = "CompanyName";
			this.CompanyDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CompanyDropdown.FormattingEnabled = true;
			this.CompanyDropdown.Location = new System.Drawing.Point(5, 118);
			this.CompanyDropdown.Name = "CompanyDropdown";
			this.CompanyDropdown.Size = new System.Drawing.Size(157, 21);
			this.CompanyDropdown.TabIndex = 153;
			this.CompanyDropdown.ValueMember = "CompanyRowID";
			this.CompanyDropdown.SelectionChangeCommitted += new System.EventHandler(this.CompanyDropdown_SelectionChangeCommitted);
			this.CompanyDropdown.TextChanged += new System.EventHandler(this.CompanyDropdown_TextChanged);
			// 
			// companyBindingSource
			// 
			this.companyBindingSource.DataMember = "Company";
			this.companyBindingSource.DataSource = this.clientListCacheBindingSource;
			// 
			// DirectoryPath
			// 
			this.DirectoryPath.BackColor = System.Drawing.SystemColors.Window;
			this.DirectoryPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DirectoryPath.Location = new System.Drawing.Point(5, 197);
			this.DirectoryPath.MaxLength = 255;
			this.DirectoryPath.Name = "DirectoryPath";
			this.DirectoryPath.ReadOnly = true;
			this.DirectoryPath.Size = new System.Drawing.Size(132, 20);
			this.DirectoryPath.TabIndex = 155;
			this.DirectoryPath.Tag = "0";
			this.DirectoryPath.TextChanged += new System.EventHandler(this.DirectoryPath_TextChanged);
			// 
			// enableDateRange
			// 
			this.enableDateRange.AutoSize = true;
			this.enableDateRange.Location = new System.Drawing.Point(5, 420);
			this.enableDateRange.Name = "enableDateRange";
			this.enableDateRange.Size = new System.Drawing.Size(89, 17);
			this.enableDateRange.TabIndex = 163;
			this.enableDateRange.Text = "Last Modified";
			this.enableDateRange.UseVisualStyleBackColor = true;
			this.enableDateRange.CheckedChanged += new System.EventHandler(this.enableDateRange_CheckedChanged);
			// 
			// DirectoryDropdownLabel
			// 
			this.DirectoryDropdownLabel.AutoSize = true;
			this.DirectoryDropdownLabel.Location = new System.Drawing.Point(7, 181);
			this.DirectoryDropdownLabel.Name = "DirectoryDropdownLabel";
			this.DirectoryDropdownLabel.Size = new System.Drawing.Size(49, 13);
			this.DirectoryDropdownLabel.TabIndex = 179;
			this.DirectoryDropdownLabel.Text = "Directory";
			this.DirectoryDropdownLabel.UseMnemonic = false;
			// 
			// ShowProjectsButton
			// 
			this.ShowProjectsButton.BackColor = System.Drawing.Color.Gainsboro;
			this.ShowProjectsButton.Location = new System.Drawing.Point(138, 351);
			this.ShowProjectsButton.Name = "ShowProjectsButton";
			this.ShowProjectsButton.Size = new System.Drawing.Size(23, 23);
			this.ShowProjectsButton.TabIndex = 161;
			this.ShowProjectsButton.Text = "...";
			this.ShowProjectsButton.UseVisualStyleBackColor = false;
			this.ShowProjectsButton.Click += new System.EventHandler(this.ShowProjectsButton_Click);
			// 
			// ClientIDOptionLabel
			// 
			this.ClientIDOptionLabel.AutoSize = true;
			this.ClientIDOptionLabel.Location = new System.Drawing.Point(7, 142);
			this.ClientIDOptionLabel.Name = "ClientIDOptionLabel";
			this.ClientIDOptionLabel.Size = new System.Drawing.Size(33, 13);
			this.ClientIDOptionLabel.TabIndex = 177;
			this.ClientIDOptionLabel.Text = "Client";
			this.ClientIDOptionLabel.UseMnemonic = false;
			// 
			// ProjectName
			// 
			this.ProjectName.Location = new System.Drawing.Point(64, 354);
			this.ProjectName.Name = "ProjectName";
			this.ProjectName.Size = new System.Drawing.Size(72, 20);
			this.ProjectName.TabIndex = 160;
			this.ProjectName.TextChanged += new System.EventHandler(this.ProjectName_TextChanged);
			// 
			// ShowDirectoryListButton
			// 
			this.ShowDirectoryListButton.BackColor = System.Drawing.Color.Gainsboro;
			this.ShowDirectoryListButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.ShowDirectoryListButton.Location = new System.Drawing.Point(139, 194);
			this.ShowDirectoryListButton.Name = "ShowDirectoryListButton";
			this.ShowDirectoryListButton.Size = new System.Drawing.Size(23, 23);
			this.ShowDirectoryListButton.TabIndex = 178;
			this.ShowDirectoryListButton.Text = "...";
			this.ShowDirectoryListButton.UseVisualStyleBackColor = false;
			this.ShowDirectoryListButton.Click += new System.EventHandler(this.ShowDirectoryListButton_Click);
			// 
			// KeywordsTextEntry
			// 
			this.KeywordsTextEntry.Location = new System.Drawing.Point(5, 316);
			this.KeywordsTextEntry.Name = "KeywordsTextEntry";
			this.KeywordsTextEntry.Size = new System.Drawing.Size(157, 20);
			this.KeywordsTextEntry.TabIndex = 158;
			this.KeywordsTextEntry.TextChanged += new System.EventHandler(this.KeywordsTextEntry_TextChanged);
			// 
			// ProjectNameLabel
			// 
			this.ProjectNameLabel.AutoSize = true;
			this.ProjectNameLabel.Location = new System.Drawing.Point(61, 338);
			this.ProjectNameLabel.Name = "ProjectNameLabel";
			this.ProjectNameLabel.Size = new System.Drawing.Size(71, 13);
			this.ProjectNameLabel.TabIndex = 174;
			this.ProjectNameLabel.Text = "Project Name";
			this.ProjectNameLabel.UseMnemonic = false;
			// 
			// YearDropdown
			// 
			this.YearDropdown.DisplayMember = "YearID";
			this.YearDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.YearDropdown.FormattingEnabled = true;
			this.YearDropdown.Location = new System.Drawing.Point(4, 393);
			this.YearDropdown.Name = "YearDropdown";
			this.YearDropdown.Size = new System.Drawing.Size(157, 21);
			this.YearDropdown.TabIndex = 162;
			this.YearDropdown.ValueMember = "YearID";
			this.YearDropdown.SelectedIndexChanged += new System.EventHandler(this.YearDropdown_SelectedIndexChanged);
			// 
			// ProjectID
			// 
			this.ProjectID.Location = new System.Drawing.Point(4, 354);
			this.ProjectID.Name = "ProjectID";
			this.ProjectID.Size = new System.Drawing.Size(52, 20);
			this.ProjectID.TabIndex = 159;
			this.ProjectID.TextChanged += new System.EventHandler(this.ProjectID_TextChanged);
			// 
			// ResetButton
			// 
			this.ResetButton.Location = new System.Drawing.Point(86, 504);
			this.ResetButton.Name = "ResetButton";
			this.ResetButton.Size = new System.Drawing.Size(75, 23);
			this.ResetButton.TabIndex = 167;
			this.ResetButton.Text = "Reset";
			this.ResetButton.UseVisualStyleBackColor = true;
			this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
			// 
			// ClassDropdown
			// 
			this.ClassDropdown.DisplayMember = "ClassCode";
			this.ClassDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ClassDropdown.DropDownWidth = 105;
			this.ClassDropdown.FormattingEnabled = true;
			this.ClassDropdown.Location = new System.Drawing.Point(5, 236);
			this.ClassDropdown.Name = "ClassDropdown";
			this.ClassDropdown.Size = new System.Drawing.Size(157, 21);
			this.ClassDropdown.TabIndex = 156;
			this.ClassDropdown.ValueMember = "ClassCode";
			this.ClassDropdown.SelectedIndexChanged += new System.EventHandler(this.ClassDropdown_SelectedIndexChanged);
			// 
			// OfficePulldownLabel
			// 
			this.OfficePulldownLabel.AutoSize = true;
			this.OfficePulldownLabel.Location = new System.Drawing.Point(7, 63);
			this.OfficePulldownLabel.Name = "OfficePulldownLabel";
			this.OfficePulldownLabel.Size = new System.Drawing.Size(35, 13);
			this.OfficePulldownLabel.TabIndex = 168;
			this.OfficePulldownLabel.Text = "Office";
			this.OfficePulldownLabel.UseMnemonic
             = false;
			// 
			// CompanyDropdownLabel
			// 
			this.CompanyDropdownLabel.AutoSize = true;
			this.CompanyDropdownLabel.Location = new System.Drawing.Point(7, 102);
			this.CompanyDropdownLabel.Name = "CompanyDropdownLabel";
			this.CompanyDropdownLabel.Size = new System.Drawing.Size(51, 13);
			this.CompanyDropdownLabel.TabIndex = 169;
			this.CompanyDropdownLabel.Text = "Company";
			this.CompanyDropdownLabel.UseMnemonic = false;
			// 
			// SubclassDropdown
			// 
			this.SubclassDropdown.DisplayMember = "SubclassCode";
			this.SubclassDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SubclassDropdown.DropDownWidth = 105;
			this.SubclassDropdown.FormattingEnabled = true;
			this.SubclassDropdown.Location = new System.Drawing.Point(5, 276);
			this.SubclassDropdown.Name = "SubclassDropdown";
			this.SubclassDropdown.Size = new System.Drawing.Size(157, 21);
			this.SubclassDropdown.TabIndex = 157;
			this.SubclassDropdown.ValueMember = "SubclassCode";
			this.SubclassDropdown.SelectedIndexChanged += new System.EventHandler(this.SubclassDropdown_SelectedIndexChanged);
			// 
			// ProjectIDLabel
			// 
			this.ProjectIDLabel.AutoSize = true;
			this.ProjectIDLabel.Location = new System.Drawing.Point(7, 338);
			this.ProjectIDLabel.Name = "ProjectIDLabel";
			this.ProjectIDLabel.Size = new System.Drawing.Size(54, 13);
			this.ProjectIDLabel.TabIndex = 173;
			this.ProjectIDLabel.Text = "Project ID";
			this.ProjectIDLabel.UseMnemonic = false;
			// 
			// searchButton
			// 
			this.searchButton.Location = new System.Drawing.Point(5, 504);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 166;
			this.searchButton.Text = "Search";
			this.searchButton.UseVisualStyleBackColor = true;
			this.searchButton.Click += new System.EventHandler(this.SearchButton_Click);
			this.searchButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchButton_KeyPress);
			// 
			// ClassDropdownLabel
			// 
			this.ClassDropdownLabel.AutoSize = true;
			this.ClassDropdownLabel.Location = new System.Drawing.Point(7, 220);
			this.ClassDropdownLabel.Name = "ClassDropdownLabel";
			this.ClassDropdownLabel.Size = new System.Drawing.Size(32, 13);
			this.ClassDropdownLabel.TabIndex = 176;
			this.ClassDropdownLabel.Text = "Class";
			// 
			// beginSearchDatePicker
			// 
			this.beginSearchDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.beginSearchDatePicker.Location = new System.Drawing.Point(5, 469);
			this.beginSearchDatePicker.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.beginSearchDatePicker.Name = "beginSearchDatePicker";
			this.beginSearchDatePicker.Size = new System.Drawing.Size(156, 20);
			this.beginSearchDatePicker.TabIndex = 165;
			this.beginSearchDatePicker.ValueChanged += new System.EventHandler(this.beginSearchDatePicker_ValueChanged);
			// 
			// endSearchDatePicker
			// 
			this.endSearchDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.endSearchDatePicker.Location = new System.Drawing.Point(4, 443);
			this.endSearchDatePicker.MinDate = new System.DateTime(1901, 1, 1, 0, 0, 0, 0);
			this.endSearchDatePicker.Name = "endSearchDatePicker";
			this.endSearchDatePicker.Size = new System.Drawing.Size(157, 20);
			this.endSearchDatePicker.TabIndex = 164;
			this.endSearchDatePicker.ValueChanged += new System.EventHandler(this.endSearchDatePicker_ValueChanged);
			// 
			// YearDropdownLabel
			// 
			this.YearDropdownLabel.AutoSize = true;
			this.YearDropdownLabel.Location = new System.Drawing.Point(7, 377);
			this.YearDropdownLabel.Name = "YearDropdownLabel";
			this.YearDropdownLabel.Size = new System.Drawing.Size(29, 13);
			this.YearDropdownLabel.TabIndex = 172;
			this.YearDropdownLabel.Text = "Year";
			this.YearDropdownLabel.UseMnemonic = false;
			// 
			// KeywordsLabel
			// 
			this.KeywordsLabel.AutoSize = true;
			this.KeywordsLabel.Location = new System.Drawing.Point(7, 300);
			this.KeywordsLabel.Name = "KeywordsLabel";
			this.KeywordsLabel.Size = new System.Drawing.Size(53, 13);
			this.KeywordsLabel.TabIndex = 175;
			this.KeywordsLabel.Text = "Keywords";
			this.KeywordsLabel.UseMnemonic = false;
			// 
			// SubclassDropdownLabel
			// 
			this.SubclassDropdownLabel.AutoSize = true;
			this.SubclassDropdownLabel.Location = new System.Drawing.Point(7, 260);
			this.SubclassDropdownLabel.Name = "SubclassDropdownLabel";
			this.SubclassDropdownLabel.Size = new System.Drawing.Size(50, 13);
			this.SubclassDropdownLabel.TabIndex = 171;
			this.SubclassDropdownLabel.Text = "Subclass";
			this.SubclassDropdownLabel.UseMnemonic = false;
			// 
			// WordSearchPanel
			// 
			this.WordSearchPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.WordSearchPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WordSearchPanel.Controls.Add(this.WordSearchButton);
			this.WordSearchPanel.Controls.Add(this.DocumentSearchInput);
			this.WordSearchPanel.Controls.Add(this.WordSearchLabel);
			this.WordSearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.WordSearchPanel.Location = new System.Drawing.Point(0, 0);
			this.WordSearchPanel.Name = "WordSearchPanel";
			this.WordSearchPanel.Size = new System.Drawing.Size(184, 55);
			this.WordSearchPanel.TabIndex = 153;
			// 
			// WordSearchButton
			// 
			this.WordSearchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.WordSearchButton.Image = global::MELRILIX.Document.ClientLogic.Properties.Resources.searchGlass;
			this.WordSearchButton.Location = new System.Drawing.Point(136, 21);
			this.WordSearchButton.Name = "WordSearchButton";
			this.WordSearchButton.Size = new System.Drawing.Size(20, 20);
			this.WordSearchButton.TabIndex = 184;
			this.WordSearchButton.UseVisualStyleBackColor = true;
			this.WordSearchButton.Click += new System.EventHandler(this.WordSearchButton_Click);
			// 
			// DocumentSearchInput
			// 
			this.DocumentSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DocumentSearchInput.Location = new System.Drawing.Point(10, 21);
			this.DocumentSearchInput.Name = "DocumentSearchInput";
			this.DocumentSearchInput.Size = new System.Drawing.Size(127, 20);
			this.DocumentSearchInput.TabIndex = 183;
			this.DocumentSearchInput.TextChanged += new System.EventHandler(this.DocumentSearchInput_TextChanged);
			this.DocumentSearchInput.Leave += new System.EventHandler(this.DocumentSearchInput_Leave);
			this.DocumentSearchInput.Enter += new System.EventHandler(this.DocumentSearchInput_Enter);
			this.DocumentSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DocumentSearchInput_KeyPress);
			// 
			// WordSearchLabel
			// 
			this.WordSearchLabel.AutoSize = true;
			this.WordSearchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WordSearchLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.WordSearchLabel.Location = new System.Drawing.Point(7, 0);
			this.WordSearchLabel.Name = "WordSearchLabel";
			this.WordSearchLabel.Size = new System.Drawing.Size(102, 17);
			this.WordSearchLabel.TabIndex = 182;
			this.WordSearchLabel.Text = "Word Search";
			// 
			// VertSearchTool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.bodyLayoutPanel);
			this.Name = "VertSearchTool";
			this.Size = new System.Drawing.Size(184, 608);
			this.Load += new System.EventHandler(this.SearchTool_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchTool_KeyPress);
			this.bodyLayoutPanel.ResumeLayout(false);
			this.AdvancedSearchPanel.ResumeLayout(false);
			this.AdvancedSearchPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.clientLookupEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientListCacheBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientListCache)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.officeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyBindingSource)).EndInit();
			this.WordSearchPanel.ResumeLayout(false);
			this.WordSearchPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		 
		#endregion

		#region Event Methods
		/// <summary>
		/// Nothing is loaded here; the pickers stay empty until the host calls LoadVerticalSearch
		/// or UpdateDataBindings.
		/// </summary>
		private void SearchTool_Load(object sender, EventArgs e)
		{
		} // SearchTool_Load

		/// <summary>
		/// Binds the cached client list and applies the logged-in user's defaults. Without a login
		/// the whole panel is disabled.
		/// </summary>
		public void LoadVerticalSearch()
		{
			// The client list and defaults come from the session, so nothing is bound unless a
			// user is logged in.
			if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
			{
				clientListCacheBindingSource.DataSource = UserSessionManager.ClientList;
				// Mono clears a BindingSource's DataMember when its DataSource is set, as the designer
				// does after the member, so the tables are named again and the lists' fields reread.
				officeBindingSource.DataMember = "Office";
				companyBindingSource.DataMember = "Company";
				clientBindingSource.DataMember = "Client";
				clientListCacheBindingSource.ResetBindings(false);
				officeBindingSource.ResetBindings(true);
				companyBindingSource.ResetBindings(true);
				OfficeDropdown.SelectionChangeCommitted += new System.EventHandler(OfficeDropdown_SelectionChangeCommitted);
				CompanyDropdown.SelectionChangeCommitted += new System.EventHandler(CompanyDropdown_SelectionChangeCommitted);

				// The directory picker starts hidden with the "hidden" marker as its text;
				// LoadTemplateForCompany shows it again for a company that does not map client
				// folders by year.
				ShowDirectoryListButton.Hide();
				DirectoryDropdownLabel.Hide();
				DirectoryPath.Hide();
				DirectoryPath.Text = "hidden";
				// Shown in the lookup while EditValue is null, which UpdateSearchEntities treats
				// as no client criterion.
				clientLookupEdit.Properties.NullText = "All Clients";

				// With no current user, no office is preselected and neither
				// LoadTemplateForCompany nor LoadYearsForComboBox runs, so the class and year
				// lists stay unbound.
				if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
				{
					int officeId = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
					// Setting SelectedValue in code raises SelectedIndexChanged, which stores
					// SelectedOfficeID and loads years, but not SelectionChangeCommitted, so the
					// company filter has to be set by hand next.
					OfficeDropdown.SelectedValue = officeId;
					// Order matters here. The office must be selected before the company filter is
					// set, and the company filter must be applied before the client filter reads
					// CompanyDropdown.SelectedValue.
					companyBindingSource.Filter = "OfficeID = '" + OfficeDropdown.SelectedValue + "'";
					clientBindingSource.Filter = "CompanyRowID = '" + CompanyDropdown.SelectedValue + "'";
					// Through PopulateClientTable this sets a CompanyID filter that replaces the
					// CompanyRowID filter just set; UpdateDataBindings and reset follow the same
					// sequence.
					LoadTemplateForCompany();
					// OfficeDropdown_SelectedIndexChanged also loads years when the office
					// selection changes above, so this call binds the year list again.
					LoadYearsForComboBox();
				}
				// Ties the two pickers to each other's current values so the from date can't pass
				// the to date. Both stay disabled until the date range box is checked.
				endSearchDatePicker.MaxDate = beginSearchDatePicker.Value;
				beginSearchDatePicker.MinDate = endSearchDatePicker.Value;
				// Both pickers start disabled; only enableDateRange_CheckedChanged turns them on,
				// from the state of the Last Modified box.
				endSearchDatePicker.Enabled = false;
				beginSearchDatePicker.Enabled = false;
				// Fresh, empty entities so the public properties are not null before the first
				// search.
				clientSearchEnt = new ClientSearchEntity1();
				docSearchEnt = new DocumentSearchEntity();
				wordSearchEnt = new WordSearchEntity();
			}
			else
				this.Enabled = false;
		}

		/// <summary>
		/// SelectionChangeCommitted fires only for a choice the user makes, not for SelectedValue
		/// set in code, so every programmatic office change sets this same filter itself. For
		/// office ID 3 the filter is OfficeID = '3'.
		/// </summary>
		private void OfficeDropdown_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				if (OfficeDropdown.SelectedValue != null)
					companyBindingSource.Filter = "OfficeID = '" + OfficeDropdown.SelectedValue + "'";
			}
			catch
			{
			}
		}

		private void CompanyDropdown_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Filters clients by CompanyID, the organization code, where the other client filters use
		/// CompanyRowID. For code ABC the filter is CompanyID = 'ABC'; an empty code removes the
		/// filter and lists every cached client.
		/// </summary>
		public void PopulateClientTable(string organizationCode)
		{
			if (organizationCode != string.Empty)
			{
				// Populate the Client Look up edit once the Org is selected
				clientBindingSource.Filter = "CompanyID = '" + organizationCode + "'";;
			}
			else
				clientBindingSource.Filter = string.Empty;
			// ResetBindings(false) makes bound controls reread the list's items, and Refresh
			// redraws the lookup so the filtered rows show.
			clientBindingSource.ResetBindings(false);
			clientLookupEdit.Refresh();
		}

		/// <summary>
		/// Only the Search and Reset buttons are toggled; the word search button and the inputs
		/// stay enabled. WordSearchButton_Click calls EnableFormButtons when it rejects a blank
		/// search.
		/// </summary>
		public void DisableFormButtons()
		{
			searchButton.Enabled = false;
			ResetButton.Enabled = false;
		}

		public void EnableFormButtons()
		{
			searchButton.Enabled = true;
			ResetButton.Enabled = true;
		}

		public void LoadYearsForComboBox()
		{
			PfxDocumentServices pfxDocComserv = UserSessionManager.CurrentInstance.DocService;
			// A new list is built on every call, so rebinding discards the current year selection.
			YearEntityList years = new YearEntityList();
			#region Year List
			clientListCache.AccountRow[] accountRows = (clientListCache.AccountRow[])UserSessionManager.ClientList.Account.Select();
			// Years come from the first Account row only. With no Account rows, indexing [0]
			// throws.
			years.AddRange(UserSessionManager.CurrentInstance.DocService.GetYears(accountRows[0].AccountID, true));
			// DataSource is set before the member names, so after binding DisplayMember moves from
			// the designer's YearID to Year.
			YearDropdown.DataSource = years;
			YearDropdown.DisplayMember = "Year";
			YearDropdown.ValueMember = "YearID";
			#endregion
		} // LoadYearsForComboBox

		/// <summary>
		/// Loads the classes for an organization code into ClassDropdown, with a blank -3 entry
		/// first in both branches. When the service returns none, both dropdowns get only the blank
		/// entry.
		/// </summary>
		private void LoadClassForComboBox(string organiztionCode, string defaultClass)
		{
			PfxDocumentServices pfxDocComserv = UserSessionManager.CurrentInstance.DocService;

			try
			{
				ClassEntityList classEnt = new ClassEntityList();
				// An exception from the service call or the binding is logged in the catch below,
				// and the dropdowns keep whatever lists they had.
				classEnt.AddRange(UserSessionManager.CurrentInstance.DocService.GetClass(organiztionCode));
				if (classEnt.Count > 0)
				{
					ClassEntity classEntityAll = new ClassEntity();
					classEntityAll.ClassName = " ";
					// -3 marks the blank first entry, meaning no class filter.
					// UpdateSearchEntities reads only indexes above zero, so this entry is never
					// sent.
					classEntityAll.ClassCode = -3;
					classEnt.Insert(0, classEntityAll);
					ClassDropdown.DisplayMember = "ClassName";
					ClassDropdown.ValueMember = "ClassCode";
					// Display and value members are set first so the new list shows class names
					// from the start; binding it selects the first entry and raises
					// ClassDropdown_SelectedIndexChanged, which fills the subclass list for that
					// class.
					ClassDropdown.DataSource = classEnt;
					SubclassDropdown.ValueMember = "SubclassCode";
					SubclassDropdown.DisplayMember = "SubclassName";
				}
				else
				{
					// The subclass list gets its own blank entry here, so both dropdowns show a
					// single blank choice.
					classEnt = new ClassEntityList();
					SubclassEntityList subEnt = new SubclassEntityList();
					ClassEntity classEntityAll = new ClassEntity();
					classEntityAll.ClassName = " ";
					classEntityAll.ClassCode = -3;
					classEnt.Insert(0, classEntityAll);
					SubclassEntity subClassAll = new SubclassEntity();
					subClassAll.SubclassName = " ";
					subClassAll.SubclassCode = -3;
					subEnt.Insert(0, subClassAll);
					ClassDropdown.DisplayMember = "ClassName";
					ClassDropdown.ValueMember = "ClassCode";
					ClassDropdown.DataSource = classEnt;
					SubclassDropdown.ValueMember = "SubclassCode";
					SubclassDropdown.DisplayMember = "SubclassName";
					SubclassDropdown.DataSource = subEnt;
				}
			}
			catch (Exception ex)
			{
				LogFunctions.WriteLog(ex);
			}
		} // LoadClassForComboBox

		/// <summary>
		/// Same setup as LoadVerticalSearch, but without the login check and without rebinding the
		/// data source. It works from whatever the binding sources already hold.
		/// </summary>
		public void UpdateDataBindings()
		{
			// ResetBindings(false) rereads the items of each list but not their fields, unlike the
			// true passed for offices and companies in LoadVerticalSearch.
			clientListCacheBindingSource.ResetBindings(false);
			officeBindingSource.ResetBindings(false);
			companyBindingSource.ResetBindings(false);

			ShowDirectoryListButton.Hide();
			DirectoryDropdownLabel.Hide();
			DirectoryPath.Hide();
			DirectoryPath.Text = "hidden";
			clientLookupEdit.Properties.NullText = "All Clients";

			// As in LoadVerticalSearch, a missing CurrentUser leaves the office, the company and
			// client filters, the classes and the years as they were.
			if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
			{
				int officeId = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
				OfficeDropdown.SelectedValue = officeId;
				companyBindingSource.Filter = "OfficeID = '" + OfficeDropdown.SelectedValue + "'";
				clientBindingSource.Filter = "CompanyRowID = '" + CompanyDropdown.SelectedValue + "'";
				LoadTemplateForCompany();
				LoadYearsForComboBox();
			}
			endSearchDatePicker.MaxDate = beginSearchDatePicker.Value;
			beginSearchDatePicker.MinDate = endSearchDatePicker.Value;
			endSearchDatePicker.Enabled = false;
			beginSearchDatePicker.Enabled = false;
			clientSearchEnt = new ClientSearchEntity1();
			docSearchEnt = new DocumentSearchEntity();
			wordSearchEnt = new WordSearchEntity();
		}

		private void ClassDropdown_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A selected index of -1, such as when the class list's data source is cleared, takes
			// the else branch, which rebinds one blank class and one blank subclass.
			if (ClassDropdown.SelectedIndex >= 0)
			{

				SubclassEntityList subClassList = null;
				// The list comes from the class entity itself, so the blank entry is inserted into
				// that shared list. The -3 check stops another blank being added each time the
				// same class is selected again.
				subClassList = ((ClassEntity)ClassDropdown.SelectedItem).Subclasses ?? new SubclassEntityList();

				SubclassEntity subClassItem = new SubclassEntity();
				subClassItem.SubclassName = " ";
				subClassItem.SubclassCode = -3;

				bool showSubClassBlankOption = true;

				// For a class with subclasses Audit (5) and Tax (7), the loop finds no -3 code, so
				// the list becomes blank, Audit, Tax; when that class is chosen again the loop
				// finds the blank and nothing is inserted.
				foreach (SubclassEntity sub in subClassList)
				{
					if (sub.SubclassCode == subClassItem.SubclassCode)
						showSubClassBlankOption = false;
				}

				if (showSubClassBlankOption == true)
					subClassList.Insert(0, subClassItem);

				// Binding the subclass list selects its first entry, which is the blank one
				// whenever it was inserted or already present at the front.
				SubclassDropdown.DataSource = subClassList;

				// Choosing the blank class at index 0 also forces the blank subclass.
				if (ClassDropdown.SelectedIndex == 0)
					SubclassDropdown.SelectedIndex = 0;
			}
			else
			{
				ClassEntityList classEnt = new ClassEntityList();
				SubclassEntityList subEnt = new SubclassEntityList();
				ClassEntity classEntityAll = new ClassEntity();
				classEntityAll.ClassName = " ";
				classEntityAll.ClassCode = -3;
				classEnt.Insert(0, classEntityAll);
				SubclassEntity subClassAll = new SubclassEntity();
				subClassAll.SubclassName = " ";
				subClassAll.SubclassCode = -3;
				subEnt.Insert(0, subClassAll);
				ClassDropdown.DisplayMember = "ClassName";
				ClassDropdown.ValueMember = "ClassCode";
				// Setting the class data source from inside this handler selects the new blank
				// class, which raises this handler again with index 0 so the first branch runs.
				ClassDropdown.DataSource = classEnt;
				SubclassDropdown.ValueMember = "SubclassCode";
				SubclassDropdown.DisplayMember = "SubclassName";
				SubclassDropdown.DataSource = subEnt;
			}
		}

		private void SubclassDropdown_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A subclass is stored only when one is selected; a null selection leaves the previous
			// SelectedSubClass.
			if (SubclassDropdown.SelectedItem != null)
				SelectedSubClass = (SubclassEntity)SubclassDropdown.SelectedItem;
		}

		private void YearDropdown_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedYear takes the combo's SelectedText rather than the bound YearEntity;
			// UpdateSearchEntities reads the selected YearEntity instead.
			if (YearDropdown.SelectedItem != null)
				SelectedYear = YearDropdown.SelectedText;
		}

		/// <summary>
		/// Runs only for a company the user commits, not for SelectedValue set in code. For company
		/// row 12 the client filter becomes CompanyRowID = '12'.
		/// </summary>
		private void CompanyDropdown_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			LoadTemplateForCompany();
			clientBindingSource.Filter = "CompanyRowID = '" + CompanyDropdown.SelectedValue + "'";
		}

		/// <summary>
		/// Resolves the selected company and office to an organization entity and sets up
		/// everything that depends on it: SelectedCompanyID, the directory controls, the class list
		/// and the client filter.
		/// </summary>
		private void LoadTemplateForCompany()
		{
			try
			{
				// Both casts need selected values. With none, the exception is swallowed and the
				// classes, clients and directory controls stay as they were.
				OrganizationEntity orgEnt = DocumentClientFunctions.GetOrgEntFromCompanyID((int)CompanyDropdown.SelectedValue, (int)OfficeDropdown.SelectedValue);

				SelectedCompanyID = orgEnt.OrganizationCode;
				// Companies that map client folders by year get no directory picker, and the
				// "hidden" marker keeps the directory out of the search.
				if (orgEnt.MapClientFolderWithYear)
				{
					ShowDirectoryListButton.Hide();
					DirectoryDropdownLabel.Hide();
					DirectoryPath.Hide();
					DirectoryPath.Text = "hidden";
				}
				else
				{
					ShowDirectoryListButton.Show();
					DirectoryDropdownLabel.Show();
					DirectoryPath.Show();
					// The controls are shown with an empty path, which UpdateSearchEntities also
					// skips, so no directory is sent until one is picked.
					DirectoryPath.Text = string.Empty;
				}
				LoadClassForComboBox(orgEnt.OrganizationCode, string.Empty);
				// An empty organization code clears the client filter. When a company is
				// committed, the CompanyRowID filter set right after this call replaces the filter
				// set here.
				PopulateClientTable(orgEnt.OrganizationCode);
			}
			catch (Exception)
			{
			}
		} // LoadTemplateForCompany

		private void OfficeDropdown_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The type test skips the cast and the year reload when SelectedValue is null or not
			// an int.
			if (OfficeDropdown.SelectedValue is int)
			{
				// SelectedValue is cast to int, so OfficeID in the bound office rows must be an
				// int. Each office change also reloads the year list.
				SelectedOfficeID = (int)OfficeDropdown.SelectedValue;
				LoadYearsForComboBox();
			}
			// The company list is refreshed on every office index change, even when the type test
			// fails; the filter itself changes only in the commit handler and the load and reset
			// paths.
			companyBindingSource.ResetBindings(false);
		}

		/// <summary>
		/// Opens the project dialog for the chosen client and copies its selection into the project
		/// fields. defaultSearchId is passed to the dialog unchanged, and ShowProjectsButton_Click
		/// passes an empty string.
		/// </summary>
		private void ShowProjectList(string defaultSearchId)
		{
			if (clientLookupEdit.EditValue != null)
			{
				// Search the clients for guid
				clientListCache.ClientRow[] _clientRows = (clientListCache.ClientRow[])UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientLookupEdit.EditValue.ToString() + "'");

				// Uses the first cached client row with the chosen GUID, and opens the project
				// dialog for that client's office.
				MELRILIX.Document.ClientLogic.UI.Forms.ClientList clientList = new MELRILIX.Document.ClientLogic.UI.Forms.ClientList(_clientRows[0].CompanyRow.OfficeID, _clientRows[0].ClientGuid, defaultSearchId);
				// TopMost keeps the modal dialog above other top-level windows.
				clientList.TopMost = true;
				if (clientList.ShowDialog() == DialogResult.OK)
				{
					// Cancelling the dialog, or OK with no project, leaves the project fields
					// unchanged.
					if (clientList.SelectedProject != null)
					{
						SelectedProjectID = clientList.SelectedProject.ProjectId;
						// Setting Text raises ProjectID_TextChanged and, two lines on,
						// ProjectName_TextChanged; a client is chosen on this path, so their
						// warnings stay silent.
						ProjectID.Text = clientList.SelectedProject.ProjectId;
						ProjectID.Tag = clientList.SelectedProject.ProjectGuid;
						ProjectName.Text = clientList.SelectedProject.ProjectName;
						// The project GUID and budget end date are kept in the Tag properties,
						// while Text holds only what the user sees.
						ProjectName.Tag = clientList.SelectedProject.BudgetEndDate;
					}
				}
			}
			else
				MessageBox.Show("You must choose a client before you may select and project.", "ProSystem fx Document");
		} // ShowProjectList

		/// <summary>
		/// Lets the user pick a directory within the chosen client's template. The template string
		/// from the service goes to ClientDirectoryList, and on OK the path goes to
		/// DirectoryPath.Text and the code to its Tag, the pair UpdateSearchEntities later sends.
		/// </summary>
		private void SetClientDirectory()
		{
			PfxDocumentServices pfxDocComserv = UserSessionManager.CurrentInstance.DocService;
			try
			{
				if (clientLookupEdit.EditValue != null)
				{
					// Search the clients for guid
					clientListCache.ClientRow[] clientRows = (clientListCache.ClientRow[])UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientLookupEdit.EditValue.ToString() + "'");

					// Uses the first cached client row with the lookup's GUID; the office comes
					// from that client's parent company row.
					string template = pfxDocComserv.GetClientTemplate(clientRows[0].CompanyRow.OfficeID, clientRows[0].ClientGuid, clientRows[0].ClientName);
					ClientDirectoryList dirList = new ClientDirectoryList(template, false);
					dirList.TopMost = true;
					DialogResult result;
					// A count of one is treated as having no directories to choose from.
					if (dirList.DirectoryCount == 1)
					{
						result = MessageBox.Show("No directories found.", "Select Directory", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						// The dialog is given the current path and code before it opens, so an
						// earlier choice is passed back in.
						dirList.SelectedPath = DirectoryPath.Text;
                        // Tag holds the directory code, first as the string "0" and later as the
                        // chosen code, so it goes through ToString before parsing.
                        dirList.SelectedDirectoryCode = int.Parse(DirectoryPath.Tag.ToString());
						result = dirList.ShowDialog();
						if (result == DialogResult.OK)
						{
							// The leading backslash is removed from the chosen path, and one is put
							// back in front when the search is built. For example, "\Tax\2012" is
							// shown as "Tax\2012" and sent as "\Tax\2012".
							DirectoryPath.Text = dirList.SelectedPath.TrimStart('\\');
							DirectoryPath.Tag = dirList.SelectedDirectoryCode;
						}
					}
					// Disposed once the dialog or message box has closed, on both the
					// single-directory and the chosen-directory paths.
					dirList.Dispose();
				}
				else
					MessageBox.Show("You must selected a client before searching a directory", "ProSystem fx Document");
			}
			catch (Exception ex)
			{
				// Exceptions, such as a client GUID missing from the cache or a Tag that is not a
				// number, are logged rather than shown.
				LogFunctions.WriteLog(ex);
			}
		} // SetClientDirectory

		/// <summary>
		/// Rebuilds clientSearchEnt and docSearchEnt from the current state of the advanced search
		/// controls. SearchButton_Click, Enter on the panel and reset call it; Enter on the Search
		/// button reuses the last result without calling it.
		/// </summary>
		public void UpdateSearchEntities()
		{
			PfxDocumentServices pfxDocComserv = UserSessionManager.CurrentInstance.DocService;
			clientListCache.ClientRow clientRow = null;

			if (clientLookupEdit.EditValue != null)
			{
				// The lookup's value is the client GUID. If no cached client has it, indexing [0]
				// throws.
				object ret = UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientLookupEdit.EditValue.ToString() + "'")[0];
				clientRow = (clientListCache.ClientRow)ret;
			}

			clientSearchEnt = null;
			clientSearchEnt = new ClientSearchEntity1();
			// Every numeric criterion starts at -1. Only the fields set below from the panel's
			// controls replace it.
			clientSearchEnt.ClientEntityKey = -1;
			clientSearchEnt.co_add_client_portal = -1;
			clientSearchEnt.co_discussion = -1;
			clientSearchEnt.co_templatecode = -1;
			clientSearchEnt.co_diskcost = -1;
			clientSearchEnt.co_filecount = -1;
			clientSearchEnt.InactiveFlag = -1;
			clientSearchEnt.AddUserKey = -1;
			clientSearchEnt.UpdateUserKey = -1;

			if (clientRow != null)
			{
				clientSearchEnt.ClientID = clientRow.ClientID;
				clientSearchEnt.ClientEntityName = clientRow.ClientName;
				clientSearchEnt.co_clientGUID = clientRow.ClientGuid.ToString();
			}

			// "hidden" is a marker written whenever the directory controls are hidden. With it, or
			// with an empty path, no directory criterion is sent and co_templatecode stays -1.
			if (DirectoryPath.Text != "hidden" && DirectoryPath.Text != string.Empty)
			{

				clientSearchEnt.co_dir_path = @"\" + DirectoryPath.Text;
				// For a path chosen with directory code 14, the Tag parses to co_templatecode 14
				// and co_dir_path gets its leading backslash back.
				clientSearchEnt.co_templatecode = int.Parse(DirectoryPath.Tag.ToString());
			}

			clientListCache.OfficeRow officeRow = null;
			if (OfficeDropdown.SelectedIndex >= 0)
			{
				// The office row supplies AccountID; indexing [0] throws if no cached office row
				// has the selected OfficeID.
				officeRow = (clientListCache.OfficeRow)UserSessionManager.ClientList.Office.Select("OfficeID = '" + OfficeDropdown.SelectedValue + "'")[0];
				clientSearchEnt.AccountID = officeRow.AccountID;
			}

			// Update the client search
			// With no company in the list, SelectedValue is null and no company criterion is sent.
			DataRow[] compRows = CompanyDropdown.SelectedValue != null ? UserSessionManager.ClientList.Company.Select("CompanyRowID = '" + CompanyDropdown.SelectedValue + "'") : new DataRow[0];
			clientListCache.CompanyRow compRow = compRows.Length > 0 ? (clientListCache.CompanyRow)compRows[0] : null;
			if (compRow != null)
			{
				clientSearchEnt.co_organizationcode = compRow.CompanyID;
				clientSearchEnt.co_OfficeId = compRow.OfficeID;
			}

			// Update Document Search Entity
			docSearchEnt = null;
			docSearchEnt = new DocumentSearchEntity();
			if (compRow != null)
			{
            // AccountID comes through the company's parent office row, which matches the office
            // dropdown while the company list is filtered by that office.
            docSearchEnt.AccountID = compRow.OfficeRow.AccountID;
            docSearchEnt.do_organizationcode = compRow.CompanyID;
            docSearchEnt.do_OfficeId = compRow.OfficeID;
			}
			// All remaining numeric document criteria start at -1; of these, only the class and
			// subclass codes can be replaced below.
			docSearchEnt.do_classCode = -1;
			docSearchEnt.do_subclassCode = -1;
			docSearchEnt.do_permtype = -1;
			docSearchEnt.do_checkedoutfrom = -1;
			docSearchEnt.do_discuss_attach = -1;
			docSearchEnt.do_filesizeFrom = -1;
			docSearchEnt.do_filesizeTo = -1;
			docSearchEnt.do_pub_to_extranet = -1;
			docSearchEnt.do_cuser = -1;
			docSearchEnt.do_muser = -1;
			docSearchEnt.do_version = -1;
			docSearchEnt.do_checkoutuser = -1;
			docSearchEnt.do_discussion = -1;

			if (enableDateRange.Checked)
			{
				// The picker names run opposite to their roles: endSearchDatePicker holds the
				// earlier "from" date and beginSearchDatePicker the later "to" date. Both are sent
				// only while the Last Modified box is checked.
				docSearchEnt.do_createdFrom = endSearchDatePicker.Value;
				docSearchEnt.do_createdTo = beginSearchDatePicker.Value;
			}

			// Keywords, document name and project ID are sent only when non-empty, and as typed in
			// their boxes.
			if (KeywordsTextEntry.Text != string.Empty)
				docSearchEnt.do_keyword = KeywordsTextEntry.Text;

			// Index 0 is the blank -3 entry, so only a real subclass is sent; the class check
			// below follows the same rule.
			if (SubclassDropdown.SelectedIndex > 0)
			{
				docSearchEnt.do_subclass = ((SubclassEntity)SubclassDropdown.SelectedItem).SubclassName;
				docSearchEnt.do_subclassCode = ((SubclassEntity)SubclassDropdown.SelectedItem).SubclassCode;
			}

			if (ClassDropdown.SelectedIndex > 0)
			{
				docSearchEnt.do_class = ((ClassEntity)ClassDropdown.SelectedItem).ClassName;
				docSearchEnt.do_classCode = ((ClassEntity)ClassDropdown.SelectedItem).ClassCode;
			}

			if (DocumentName.Text != string.Empty)
				docSearchEnt.do_title = DocumentName.Text;

			// Only the visible project ID is sent; the project GUID and budget end date kept in
			// the Tags are not read here.
			if (ProjectID.Text != string.Empty)
				docSearchEnt.ProjectID = ProjectID.Text;

			// Only a selection past the first year sets do_year; otherwise the document entity
			// carries no year.
			if (YearDropdown.SelectedIndex > 0)
				docSearchEnt.do_year = ((YearEntity)YearDropdown.SelectedItem).Year;

		} // UpdateSearchEntities

		// Word Search 
		public void UpdateWordSearchEntities()
		{
			// Builds the entities for a word search. Unlike UpdateSearchEntities it ignores the
			// client, directory, class, dates and other advanced inputs and takes only the
			// account, organization and office from a single company row.
			PfxDocumentServices pfxDocComserv = UserSessionManager.CurrentInstance.DocService;

			#region Begin Set Client Search Params
			clientSearchEnt = null;
			clientSearchEnt = new ClientSearchEntity1();
			clientSearchEnt.ClientEntityKey = -1;
			clientSearchEnt.co_add_client_portal = -1;
			clientSearchEnt.co_discussion = -1;
			clientSearchEnt.co_templatecode = -1;
			clientSearchEnt.co_diskcost = -1;
			clientSearchEnt.co_filecount = -1;
			clientSearchEnt.InactiveFlag = -1;
			clientSearchEnt.AddUserKey = -1;
			clientSearchEnt.UpdateUserKey = -1;
			clientListCache.CompanyRow compRow = null;

			#region Update the client search
			// With no office or company selected, this falls back to the company row matching the
			// current user's default organization and office. That fallback needs CurrentUser to
			// be set and the row to exist in the cache.
			if (OfficeDropdown.SelectedValue != null && OfficeDropdown.SelectedIndex >= 0 && CompanyDropdown.SelectedValue != null)
			{
				// The chosen company row is looked up by its CompanyRowID; indexing [0] throws if
				// the cache has no matching row.
				compRow = (clientListCache.CompanyRow)UserSessionManager.ClientList.Company.Select("CompanyRowID = '" + CompanyDropdown.SelectedValue + "'")[0];
			}
			else
			{
				compRow = (clientListCache.CompanyRow)UserSessionManager.ClientList.Company.Select("CompanyID = '" + UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode  + "' AND OfficeID='" +  UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId + "'")[0];
			}
			clientSearchEnt.AccountID = compRow.OfficeRow.AccountID;
			clientSearchEnt.AccountID = compRow.OfficeRow.AccountID;
			clientSearchEnt.co_organizationcode = compRow.CompanyID;
			clientSearchEnt.co_OfficeId = compRow.OfficeID;
			#endregion

			#endregion

			#region Update Document Search Entity
			docSearchEnt = null;
			docSearchEnt = new DocumentSearchEntity();
            // The document entity gets the same account, organization and office as the client
            // entity.
            docSearchEnt.AccountID = compRow.OfficeRow.AccountID;
            docSearchEnt.do_organizationcode = compRow.CompanyID;
            docSearchEnt.do_OfficeId = compRow.OfficeID;
			docSearchEnt.do_classCode = -1;
			docSearchEnt.do_subclassCode = -1;
			docSearchEnt.do_permtype = -1;
			docSearchEnt.do_checkedoutfrom = -1;
			docSearchEnt.do_discuss_attach = -1;
			docSearchEnt.do_filesizeFrom = -1;
			docSearchEnt.do_filesizeTo = -1;
			docSearchEnt.do_pub_to_extranet = -1;
			docSearchEnt.do_cuser = -1;
			docSearchEnt.do_muser = -1;
			docSearchEnt.do_version = -1;
			docSearchEnt.do_checkoutuser = -1;
			docSearchEnt.do_discussion = -1;

			#region Update Word Search Entity
			wordSearchEnt = null;
			wordSearchEnt = new WordSearchEntity();
			// The text is trimmed and single quotes become double quotes, the same substitution
			// applied to the other text criteria.
			wordSearchEnt.SearchText = this.DocumentSearchInput.Text.Trim().Replace('\'', '"');
			wordSearchEnt.SearchType = WordSearchTypes.Item2;
			// AdvancedSearchArgs takes only the document and client entities, so the word search
			// reaches the host through docSearchEnt.WordSearchData.
			docSearchEnt.WordSearchData = wordSearchEnt;
			#endregion

			#endregion
		} // UpdateWordSearchEntities

		/// <summary>
		/// Clears the project, keywords, name and dates, reloads the default office, company,
		/// classes and years, then rebuilds the search entities from those defaults. It does not
		/// raise ResetSearch.
		/// </summary>
		private void ResetButton_Click(object sender, System.EventArgs e)
		{
			// The project fields are cleared before clientLookupEdit.EditValue is set to null
			// below, so if a client was chosen the TextChanged handlers' client check still passes
			// and no message is shown.
			ProjectID.Text = string.Empty;
			ProjectID.Tag = null;
			ProjectName.Text = string.Empty;
			ProjectName.Tag = null;
			KeywordsTextEntry.Text = string.Empty;
			// Clearing the client and company filters lists every row until the default office's
			// filters are applied below.
			clientBindingSource.Filter = string.Empty;
			clientBindingSource.ResetBindings(false);
			// The bounds are opened to 1900..2200 first, so the Today assignments below can't fall
			// outside a range left over from an earlier selection.
			endSearchDatePicker.MinDate = DateTime.Parse("01/01/1900");
			endSearchDatePicker.MaxDate = DateTime.Parse("01/01/2200");
			// Subtracting a zero TimeSpan leaves Today, so both pickers show today until the date
			// box is unchecked below.
			endSearchDatePicker.Value = System.DateTime.Today.Subtract(new System.TimeSpan(0, 0, 0, 0));
			beginSearchDatePicker.MinDate = System.DateTime.Parse("01/01/1900");
			beginSearchDatePicker.MaxDate = System.DateTime.Parse("01/01/2200");
			beginSearchDatePicker.Value = System.DateTime.Today;
			companyBindingSource.Filter = string.Empty;
			companyBindingSource.ResetBindings(false);
			DocumentName.Text = string.Empty;
			// The data sources are dropped here, and the calls below bind fresh lists.
			SubclassDropdown.DataSource = null;
			ClassDropdown.DataSource = null;
			YearDropdown.DataSource = null;

			#region Load the year for the default DMS org
			// Reselects the user's default office and reapplies the company and client filters in
			// the same order as LoadVerticalSearch; without a current user the filters stay
			// cleared and the first office is selected instead.
			if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
			{
				int officeId = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
				OfficeDropdown.SelectedValue = officeId;
				companyBindingSource.Filter = "OfficeID = '" + OfficeDropdown.SelectedValue + "'";
				clientBindingSource.Filter = "CompanyRowID = '" + CompanyDropdown.SelectedValue + "'";
				LoadTemplateForCompany();
				LoadYearsForComboBox();
			}
			#endregion

			#region year list
			LoadYearsForComboBox();
			#endregion

			// Select the First Office by default
			if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
				OfficeDropdown.SelectedValue = UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOffice.OfficeId;
			else
				OfficeDropdown.SelectedIndex = 0;

			// Clearing the client returns the lookup to its All Clients text; the EditValueChanged
			// handler ignores null, so SelectedClientGuid still holds the last client's GUID.
			clientLookupEdit.EditValue = null;
			LoadTemplateForCompany();
			endSearchDatePicker.Enabled = false;
			beginSearchDatePicker.Enabled = false;
			// If the box was checked, this fires enableDateRange_CheckedChanged, which resets the
			// range to yesterday through today and disables both pickers.
			enableDateRange.Checked = false;

			// UpdateSearchEntities then replaces the client and document entities again from the
			// reset controls, while the word search entity stays the empty one created here.
			wordSearchEnt = null;
			clientSearchEnt = null;
			docSearchEnt = null;
			wordSearchEnt = new WordSearchEntity();
			clientSearchEnt = new ClientSearchEntity1();
			docSearchEnt = new DocumentSearchEntity();
			this.UpdateSearchEntities();

		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{

		} // CancelButton_Click

		/// <summary>
		/// Enter reaching the panel's KeyPress rebuilds the entities from the controls and runs the
		/// advanced search.
		/// </summary>
		private void SearchTool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				this.UpdateSearchEntities();
				AdvancedSearchArgs searchArgs = new AdvancedSearchArgs(this.docSearchEnt, this.clientSearchEnt);
				OnDoSearch(sender, searchArgs);
			}
		}

		private void SearchButton_Click(object sender, System.EventArgs e)
		{
			this.UpdateSearchEntities();
			AdvancedSearchArgs searchArgs = new AdvancedSearchArgs(this.docSearchEnt, this.clientSearchEnt);
			OnDoSearch(sender, searchArgs);
		} // SearchButton_Click

		/// <summary>
		/// Handlers run synchronously on the calling thread, and with no subscribers nothing
		/// happens. Being virtual, a derived control can intercept the search before the event is
		/// raised.
		/// </summary>
		protected virtual void OnDoSearch(object sender, AdvancedSearchArgs e)
		{
			// If there are delegates then invoke
			if ((DoSearch != null))
				DoSearch(sender, e);
		}

		/// <summary>
		/// Same pattern as OnDoSearch, for the word search event.
		/// </summary>
		protected virtual void OnDoWordSearch(object sender, AdvancedSearchArgs e)
		{
			// If there are delegates then invoke
			if ((DoWordSearch != null))
				DoWordSearch(sender, e);
		}

		/// <summary>
		/// ResetSearch subscribers are reached only through this method, with the same null check
		/// as the other two.
		/// </summary>
		protected virtual void OnResetSearch(object sender, AdvancedSearchArgs e)
		{
			// If there are delegates then invoke
			if ((ResetSearch != null))
				ResetSearch(sender, e);
		}
		#endregion

		#region Event Handlers

		private void enableDateRange_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox _this = (CheckBox)sender;
			// The bounds are widened before Value is set, because DateTimePicker throws
			// ArgumentOutOfRangeException for a value outside MinDate..MaxDate. Toggling the box
			// either way resets the range to yesterday through today.
			endSearchDatePicker.MinDate = System.DateTime.Parse("01/01/1900");
			// With today as March 10, endSearchDatePicker is capped at and set to March 9, and
			// beginSearchDatePicker capped at and set to March 10.
			endSearchDatePicker.MaxDate = System.DateTime.Today.Subtract(new System.TimeSpan(1, 0, 0, 0, 0));
			// Setting a Value that differs raises that picker's ValueChanged handler, which
			// rewrites both pickers' bounds from their current values.
			endSearchDatePicker.Value = System.DateTime.Today.Subtract(new System.TimeSpan(1, 0, 0, 0, 0));
			endSearchDatePicker.Enabled = _this.Checked;
			beginSearchDatePicker.MinDate = System.DateTime.Parse("01/01/1900");
			beginSearchDatePicker.MaxDate = System.DateTime.Today;
			beginSearchDatePicker.Value = System.DateTime.Today;
			beginSearchDatePicker.Enabled = _this.Checked;
		} // enableDateRange_CheckedChanged

		/// <summary>
		/// The client check repeats the one in SetClientDirectory, which logs its own exceptions,
		/// so this catch sees only what escapes it.
		/// </summary>
		private void ShowDirectoryListButton_Click(object sender, System.EventArgs e)
		{
			if (clientLookupEdit.EditValue != null)
			{
				try
				{
					SetClientDirectory();
				}
				catch (Exception ex)
				{
					LogFunctions.WriteLog(ex);
				}
			}
			else
				System.Windows.Forms.MessageBox.Show("You cannot select a directory without first selecting a client", "Select a client", MessageBoxButtons.OK);
		} // ShowDirectoryListButton_Click

		private void endSearchDatePicker_ValueChanged(object sender, System.EventArgs e)
		{
			beginSearchDatePicker.MinDate = endSearchDatePicker.Value;
			// Keeps the from date at least one whole day before the to date. For example, a to
			// date of March 10 caps the from picker at March 9, and the from value becomes the to
			// picker's minimum.
			endSearchDatePicker.MaxDate = beginSearchDatePicker.Value.Subtract(new System.TimeSpan(1, 0, 0, 0));
			// SelectedEndDateRange takes the to date from beginSearchDatePicker, and
			// SelectedStartDateRange the from date from endSearchDatePicker.
			SelectedEndDateRange = beginSearchDatePicker.Value;
			SelectedStartDateRange = endSearchDatePicker.Value;
		} // endSearchDatePicker_ValueChanged

		/// <summary>
		/// Same updates as endSearchDatePicker_ValueChanged, so changing either picker recomputes
		/// both bounds and both stored dates.
		/// </summary>
		private void beginSearchDatePicker_ValueChanged(object sender, System.EventArgs e)
		{
			beginSearchDatePicker.MinDate = endSearchDatePicker.Value;
			endSearchDatePicker.MaxDate = beginSearchDatePicker.Value.Subtract(new System.TimeSpan(1, 0, 0, 0));
			SelectedEndDateRange = beginSearchDatePicker.Value;
			SelectedStartDateRange = endSearchDatePicker.Value;
		} // beginSearchDatePicker_ValueChanged

		private void clientLookupEdit_EditValueChanged(object sender, EventArgs e)
		{
			// Only a non-null value is copied; clearing the client leaves the previous GUID in
			// place.
			if (clientLookupEdit.EditValue != null)
				SelectedClientGuid = clientLookupEdit.EditValue.ToString();
		} // clientLookupEdit

		/// <summary>
		/// The "hidden" marker written by the load and company paths also lands in
		/// SelectedDirectory.
		/// </summary>
		private void DirectoryPath_TextChanged(object sender, System.EventArgs e)
		{
			string temp = (DirectoryPath.Text.Replace('\'', '"'));
			if (temp != null)
				SelectedDirectory = temp;
		} // DirectoryPath_TextChanged

		private void DocumentName_TextChanged(object sender, System.EventArgs e)
		{
			// Each single quote becomes a double quote, so typing O'Brien stores O"Brien in
			// SelectedDocumentName.
			string temp = (DocumentName.Text.Replace('\'', '"'));
			if (temp != null)
				SelectedDocumentName = temp;
		} // DocumentName_TextChanged

		private void KeywordsTextEntry_TextChanged(object sender, EventArgs e)
		{
			string temp = (KeywordsTextEntry.Text.Replace('\'', '"'));
			if (temp != null)
				SelectedKeywords = temp;
		} // KeywordsTextEntry_TextChanged

		/// <summary>
		/// A blank or placeholder entry is rejected with a message. Otherwise the trimmed,
		/// quote-replaced text goes to selectedSearchWord, UpdateWordSearchEntities builds the
		/// entities, and DoWordSearch carries them.
		/// </summary>
		private void WordSearchButton_Click(object sender, System.EventArgs e)
		{
			// "  Word Search", with two leading spaces, is the placeholder written in
			// DocumentSearchInput_Leave. The literals here, in Enter and in Leave must match
			// exactly, or the placeholder itself is searched for as a word.
			if (DocumentSearchInput.Text == string.Empty || DocumentSearchInput.Text == "  Word Search")
			{
				MessageBox.Show("Word Search cannot be blank...", "ProSystem fx Document", MessageBoxButtons.OK);
				// Resets the cursor and re-enables Search and Reset before returning, since no
				// search will run.
				Cursor = System.Windows.Forms.Cursors.Default;
				EnableFormButtons();
				return;
			}
			else
				selectedSearchWord = DocumentSearchInput.Text.Trim().Replace('\'', '"');

			this.UpdateWordSearchEntities();
			AdvancedSearchArgs searchArgs = new AdvancedSearchArgs(this.docSearchEnt, this.clientSearchEnt);
			OnDoWordSearch(sender, searchArgs);
		} // WordSearchButton_Click

		// Word Search Area (12/17/12)

		private void DocumentSearchInput_Enter(object sender, EventArgs e)
		{
			// Entering the box undoes the grey italic placeholder style set in
			// DocumentSearchInput_Leave and clears the text only when it is exactly the
			// placeholder.
			this.DocumentSearchInput.Font = Control.DefaultFont;
			this.DocumentSearchInput.ForeColor = Control.DefaultForeColor;
			if (DocumentSearchInput.Text == "  Word Search")
				DocumentSearchInput.Text = string.Empty;
		} // DocumentSearchInput_Enter

		private void DocumentSearchInput_Leave(object sender, EventArgs e)
		{
			// Text that is empty or only spaces is replaced by the placeholder, so the box never
			// stays blank after focus leaves it.
			if (DocumentSearchInput.Text.Trim() == "" || DocumentSearchInput.Text.Trim() == string.Empty)
			{
				this.DocumentSearchInput.Font = new Font("Arial", (float)8.0, FontStyle.Italic | FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
				this.DocumentSearchInput.ForeColor = Color.Gray;
				DocumentSearchInput.Text = "  Word Search";
			}
		} // DocumentSearchInput_Leave

		private void DocumentSearchInput_TextChanged(object sender, EventArgs e)
		{
            
			// not necessary but it does define a text changed event against the
			// document search input text field.
		} // DocumentSearchInput_TextChanged(object sender, EventArgs e)

		#endregion

		/// <summary>
		/// Runs on every text change, so typing with no client chosen shows the message once per
		/// keystroke; the typed text is kept.
		/// </summary>
		private void ProjectID_TextChanged(object sender, EventArgs e)
		{
			if (clientLookupEdit.EditValue == null)
			{
				MessageBox.Show("You must select a client before selecting a project.");
			}
		}

		private void ProjectName_TextChanged(object sender, EventArgs e)
		{
			if (clientLookupEdit.EditValue == null)
			{
				MessageBox.Show("You must select a client before selecting a project.");
			}
		}

		/// <summary>
		/// The client is checked before the dialog opens, so ShowProjectList's own missing-client
		/// message is not reached from here.
		/// </summary>
		private void ShowProjectsButton_Click(object sender, EventArgs e)
		{
			if (clientLookupEdit.EditValue == null)
			{
				MessageBox.Show("You must select a client before selecting a project.");
				return;
			}


			ShowProjectList(string.Empty);
		}

		private void searchButton_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				// This raises DoSearch with the entities from the last UpdateSearchEntities call,
				// without rebuilding them from the controls as SearchButton_Click does.
				AdvancedSearchArgs searchArgs = new AdvancedSearchArgs(this.docSearchEnt, this.clientSearchEnt);
				OnDoSearch(sender, searchArgs);
			}
		}

		private void DocumentSearchInput_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The key goes on to the button handler with the text box as sender, and the event is
			// not marked handled.
			if (e.KeyChar == (char)Keys.Enter)
			{
				// Word Search imitates clicking the magnafying glass button
				WordSearchButton_Click(sender, e);
			}
		}
	} // VertSearchTool
} // MELRILIX.Document.ClientLogic.UI.Controls
