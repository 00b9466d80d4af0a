/*
 * Shows a modal picker that lists either clients or projects in a DevExpress grid and records the
 * row the user chooses. The constructor picks the mode through _defaultSearchType: client search
 * shows the code and name search panel and can start from a preloaded list, while project search
 * hides that panel and loads projects for one client on Load. Find queries DocService for clients
 * and rebinds the grid. OK and double-click both read the selected row's cells by column name and
 * pass them to SetSelectedValues, which builds a ClientEntity or ProjectEntity and stores it in
 * properties the caller reads after the dialog closes. Every handler branches on the same mode
 * string, so the column names it reads must match the table built for that mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic.UI.Forms
{
    /// <summary>
    /// Allow users to select a client.
    /// </summary>
    internal sealed class ClientList : UIDialogBase
    {
        // Declaration section.

        private Panel pnlClientDetails;
        private Panel pnlContainer;
        private Panel panel1;
        private GridControl grdClientList;
        private DevExpress.XtraGrid.Views.Grid.GridView viwClientList;
        private Label lblStatus;
        private System.ComponentModel.IContainer components;
        private Label lblClient;
        private TextBox txtClientCode;
        private TextBox txtClientName;
        private Label lblClientName;
        private Button cmdFind;

        /// <summary>
        /// Office id and organisation code are passed unchanged to DocService; _orgCode is only set
        /// by the client-search constructors.
        /// </summary>
        private int _officeId = 0;
        private string _orgCode = string.Empty;
        /// <summary>
        /// Trimmed search id; in project mode it goes to GetProjects and is also written into the
        /// ProjectID filter cell.
        /// </summary>
        private string _defaultSearchId = string.Empty;
        /// <summary>
        /// Mode switch, either "ClientSearch" or "ProjectSearch", read by Load, OK, double-click
        /// and SetSelectedValues.
        /// </summary>
        private string _defaultSearchType = string.Empty;
        /// <summary>
        /// Client whose projects are listed; only the project-search constructor sets it.
        /// </summary>
        private Guid _clientGuid = Guid.Empty;
        /// <summary>
        /// Optional client list bound on Load; it stays null when the four-argument constructor is
        /// used directly.
        /// </summary>
        private ClientEntityList _clients = null;
        internal bool IsSeleted = false;
        /// <summary>
        /// Results read by the caller after the dialog closes; they are also set through the
        /// properties at the end of the class.
        /// </summary>
        internal ClientEntity _selectedClient = null;
        internal ProjectEntity _selectedProject = null;
        internal string _seletedClientTemplate = null;

        /// <summary>
        /// Client-search constructor that also takes an initial result list. Chaining runs the
        /// other constructor first, so the search boxes are filled before _clients is assigned.
        /// </summary>
        public ClientList(int OfficeId, string OrgCode, string searchId, string clientName, ClientEntityList clients)
            : this(OfficeId, OrgCode, searchId, clientName)
        {
            _clients = clients;
        }

        #region "  Construction / Destruction  "

        /// <summary>
        /// Client-search mode. searchId and clientName must not be null because both are trimmed.
        /// The trimmed values prefill the two search boxes so Find can run on them at once.
        /// </summary>
        public ClientList(int OfficeId, string OrgCode, string searchId, string clientName)
            : base()
        {
            InitializeComponent();

            _officeId = OfficeId;
            _orgCode = OrgCode;
            _defaultSearchId = searchId.Trim();
            _defaultSearchType = "ClientSearch";

            pnlClientDetails.Visible = true;
            txtClientCode.Text = _defaultSearchId;
            txtClientName.Text = clientName.Trim();

        }

        /// <summary>
        /// Project-search mode. The client search panel is hidden because projects come only from
        /// _clientGuid and searchId.
        /// </summary>
        public ClientList(int officeId, Guid clientGuid, string searchId)
            : base()
        {
            InitializeComponent();

            _officeId = officeId;
            _clientGuid = clientGuid;
            _defaultSearchId = searchId.Trim();
            _defaultSearchType = "ProjectSearch";

            pnlClientDetails.Visible = false;
        }
        /// <summary>
        /// Standard disposal. The components container is released only on explicit disposal, and
        /// the base form is always disposed after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #endregion "Destroy & Declarations"

        #region "Page Events"

        /// <summary>
        /// Fills the grid once the form is shown. In client mode with no preloaded list the grid
        /// stays empty until Find is pressed, and focus goes to the Find button.
        /// </summary>
        private void ClientList_Load(object sender, System.EventArgs e)
        {
            if (_defaultSearchType == "ClientSearch")
            {
                if (_clients != null)
                {
                    this.FillClients(_clients);
                }
                cmdFind.Focus();
            }
            else
            {
                FillProjects();
            }
        }

        #endregion "Page Events"

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Designer layout. cmdOk, cmdCancel, pnlTopContainer, pnlBottom and the other unlisted
        /// controls belong to UIDialogBase and are only positioned and wired here. Most values load
        /// from the form's resource file. AcceptButton is cmdOk, so pressing Enter runs the OK
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClientList));
            this.grdClientList = new DevExpress.XtraGrid.GridControl();
            this.viwClientList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.txtClientCode = new System.Windows.Forms.TextBox();
            this.txtClientName = new System.Windows.Forms.TextBox();
            this.lblClientName = new System.Windows.Forms.Label();
            this.cmdFind = new System.Windows.Forms.Button();
            this.pnlClientDetails = new System.Windows.Forms.Panel();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlTopContainer.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viwClientList)).BeginInit();
            this.pnlClientDetails.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = ((System.Drawing.Point)(resources.GetObject("cmdCancel.Location")));
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TabIndex = ((int)(resources.GetObject("cmdCancel.TabIndex")));
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblLoggedUser
            // 
            this.lblLoggedUser.Name = "lblLoggedUser";
            this.lblLoggedUser.Visible = ((bool)(resources.GetObject("lblLoggedUser.Visible")));
            // 
            // pnlTopContainer
            // 
            this.pnlTopContainer.Name = "pnlTopContainer";
            this.pnlTopContainer.Size = ((System.Drawing.Size)(resources.GetObject("pnlTopContainer.Size")));
            // 
            // pbUser
            // 
            this.pbUser.Name = "pbUser";
            this.pbUser.Visible = ((bool)(resources.GetObject("pbUser.Visible")));
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblSubTitle.Location")));
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Text = resources.GetString("lblSubTitle.Text");
            // 
            // pnlTopBorder
            // 
            this.pnlTopBorder.Name = "pnlTopBorder";
            // 
            // cmdOk
            // 
            this.cmdOk.Location = ((System.Drawing.Point)(resources.GetObject("cmdOk.Location")));
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.TabIndex = ((int)(resources.GetObject("cmdOk.TabIndex")));
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = ((System.Drawing.Point)(resources.GetObject("pnlBottom.Location")));
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = ((System.Drawing.Size)(resources.GetObject("pnlBottom.Size")));
            // 
            // pbImage
            // 
            this.pbImage.Image = ((System.Drawing.Image)(resources.GetObject("pbImage.Image")));
            this.pbImage.Location = ((System.Drawing.Point)(resources.GetObject("pbImage.Location")));
            this.pbImage.Name = "pbImage";
            // 
            // grdClientList
            // 
            this.grdClientList.AccessibleDescription = resources.GetString("grdClientList.AccessibleDescription");
            this.grdClientList.AccessibleName = resources.GetString("grdClientList.AccessibleName");
            this.grdClientList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grdClientList.Anchor")));
            this.grdClientList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grdClientList.BackgroundImage")));
            this.grdClientList.DataMember = resources.GetString("grdClientList.DataMember");
            this.grdClientList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grdClientList.Dock")));
            // 
            // grdClientList.EmbeddedNavigator
            // 
            this.grdClientList.EmbeddedNavigator.AccessibleDescription = resources.GetString("grdClientList.EmbeddedNavigator.AccessibleDescription");
            this.grdClientList.EmbeddedNavigator.AccessibleName = resources.GetString("grdClientList.EmbeddedNavigator.AccessibleName");
            this.grdClientList.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grdClientList.EmbeddedNavigator.Anchor")));
            this.grdClientList.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grdClientList.EmbeddedNavigator.BackgroundImage")));
            this.grdClientList.EmbeddedNavigator.Enabled = ((bool)(resources.GetObject("grdClientList.EmbeddedNavigator.Enabled")));
            this.grdClientList.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grdClientList.EmbeddedNavigator.ImeMode")));
            this.grdClientList.EmbeddedNavigator.Name = "";
            this.grdClientList.EmbeddedNavigator.Text = resources.GetString("grdClientList.EmbeddedNavigator.Text");
            this.grdClientList.EmbeddedNavigator.ToolTip = resources.GetString("grdClientList.EmbeddedNavigator.ToolTip");
            this.grdClientList.Enabled = ((bool)(resources.GetObject("grdClientList.Enabled")));
            this.grdClientList.Font = ((System.Drawing.Font)(resources.GetObject("grdClientList.Font")));
            this.grdClientList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grdClientList.ImeMode")));
            this.grdClientList.Location = ((System.Drawing.Point)(resources.GetObject("grdClientList.Location")));
            this.grdClientList.MainView = this.viwClientList;
            this.grdClientList.Name = "grdClientList";
            this.grdClientList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grdClientList.RightToLeft")));
            this.grdClientList.Size = ((System.Drawing.Size)(resources.GetObject("grdClientList.Size")));
            this.grdClientList.TabIndex = ((int)(resources.GetObject("grdClientList.TabIndex")));
            this.grdClientList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viwClientList});
            this.grdClientList.Visible = ((bool)(resources.GetObject("grdClientList.Visible")));
            this.grdClientList.DoubleClick += new System.EventHandler(this.grdClientList_DoubleClick);
            // 
            // viwClientList
            // 
            this.viwClientList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.viwClientList.ChildGridLevelName = resources.GetString("viwClientList.ChildGridLevelName");
            this.viwClientList.GridControl = this.grdClientList;
            this.viwClientList.GroupFormat = resources.GetString("viwClientList.GroupFormat");
            this.viwClientList.GroupPanelText = resources.GetString("viwClientList.GroupPanelText");
            this.viwClientList.Name = "viwClientList";
            this.viwClientList.NewItemRowText = resources.GetString("viwClientList.NewItemRowText");
            this.viwClientList.OptionsMenu.EnableColumnMenu = false;
            this.viwClientList.OptionsView.ShowGroupPanel = false;
            this.viwClientList.PaintStyleName = "Office2003";
            this.viwClientList.PreviewFieldName = resources.GetString("viwClientList.PreviewFieldName");
            this.viwClientList.VertScrollTipFieldName = resources.GetString("viwClientList.VertScrollTipFieldName");
            this.viwClientList.ViewCaption = resources.GetString("viwClientList.ViewCaption");
            // 
            // lblStatus
            // 
            this.lblStatus.AccessibleDescription = resources.GetString("lblStatus.AccessibleDescription");
            this.lblStatus.AccessibleName = resources.GetString("lblStatus.AccessibleName");
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStatus.Anchor")));
            this.lblStatus.AutoSize = ((bool)(resources.GetObject("lblStatus.AutoSize")));
            this.lblStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStatus.Dock")));
            this.lblStatus.Enabled = ((bool)(resources.GetObject("lblStatus.Enabled")));
            this.lblStatus.Font = ((System.Drawing.Font)(resources.GetObject("lblStatus.Font")));
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Image = ((System.Drawing.Image)(resources.GetObject("lblStatus.Image")));
            this.lblStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStatus.ImageAlign")));
            this.lblStatus.ImageIndex = ((int)(resources.GetObject("lblStatus.ImageIndex")));
            this.lblStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStatus.ImeMode")));
            this.lblStatus.Location = ((System.Drawing.Point)(resources.GetObject("lblStatus.Location")));
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStatus.RightToLeft")));
            this.lblStatus.Size = ((System.Drawing.Size)(resources.GetObject("lblStatus.Size")));
            this.lblStatus.TabIndex = ((int)(resources.GetObject("lblStatus.TabIndex")));
            this.lblStatus.Text = resources.GetString("lblStatus.Text");
            this.lblStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStatus.TextAlign")));
            this.lblStatus.Visible = ((bool)(resources.GetObject("lblStatus.Visible")));
            // 
            // lblClient
            // 
            this.lblClient.AccessibleDescription = resources.GetString("lblClient.AccessibleDescription");
            this.lblClient.AccessibleName = resources.GetString("lblClient.AccessibleName");
            this.lblClient.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClient.Anchor")));
            this.lblClient.AutoSize = ((bool)(resources.GetObject("lblClient.AutoSize")));
            this.lblClient.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblClient.Dock")));
            this.lblClient.Enabled = ((bool)(resources.GetObject("lblClient.Enabled")));
            this.lblClient.Font = ((System.Drawing.Font)(resources.GetObject("lblClient.Font")));
            this.lblClient.Image = ((System.Drawing.Image)(resources.GetObject("lblClient.Image")));
            this.lblClient.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClient.ImageAlign")));
            this.lblClient.ImageIndex = ((int)(resources.GetObject("lblClient.ImageIndex")));
            this.lblClient.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblClient.ImeMode")));
            this.lblClient.Location = ((System.Drawing.Point)(resources.GetObject("lblClient.Location")));
            this.lblClient.Name = "lblClient";
            this.lblClient.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblClient.RightToLeft")));
            this.lblClient.Size = ((System.Drawing.Size)(resources.GetObject("lblClient.Size")));
            this.lblClient.TabIndex = ((int)(resources.GetObject("lblClient.TabIndex")));
            this.lblClient.Text = resources.GetString("lblClient.Text");
            this.lblClient.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClient.TextAlign")));
            this.lblClient.Visible = ((bool)(resources.GetObject("lblClient.Visible")));
            // 
            // txtClientCode
            // 
            this.txtClientCode.AccessibleDescription = resources.GetString("txtClientCode.AccessibleDescription");
            this.txtClientCode.AccessibleName = resources.GetString("txtClientCode.AccessibleName");
            this.txtClientCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtClientCode.Anchor")));
            this.txtClientCode.AutoSize = ((bool)(resources.GetObject("txtClientCode.AutoSize")));
            this.txtClientCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtClientCode.BackgroundImage")));
            this.txtClientCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtClientCode.Dock")));
            this.txtClientCode.Enabled = ((bool)(resources.GetObject("txtClientCode.Enabled")));
            this.txtClientCode.Font = ((System.Drawing.Font)(resources.GetObject("txtClientCode.Font")));
            this.txtClientCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtClientCode.ImeMode")));
            this.txtClientCode.Location = ((System.Drawing.Point)(resources.GetObject("txtClientCode.Location")));
            this.txtClientCode.MaxLength = ((int)(resources.GetObject("txtClientCode.MaxLength")));
            this.txtClientCode.Multiline = ((bool)(resources.GetObject("txtClientCode.Multiline")));
            this.txtClientCode.Name = "txtClientCode";
            this.txtClientCode.PasswordChar = ((char)(resources.GetObject("txtClientCode.PasswordChar")));
            this.txtClientCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtClientCode.RightToLeft")));
            this.txtClientCode.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtClientCode.ScrollBars")));
            this.txtClientCode.Size = ((System.Drawing.Size)(resources.GetObject("txtClientCode.Size")));
            this.txtClientCode.TabIndex = ((int)(resources.GetObject("txtClientCode.TabIndex")));
            this.txtClientCode.Text = resources.GetString("txtClientCode.Text");
            this.txtClientCode.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtClientCode.TextAlign")));
            this.txtClientCode.Visible = ((bool)(resources.GetObject("txtClientCode.Visible")));
            this.txtClientCode.WordWrap = ((bool)(resources.GetObject("txtClientCode.WordWrap")));
            // 
            // txtClientName
            // 
            this.txtClientName.AccessibleDescription = resources.GetString("txtClientName.AccessibleDescription");
            this.txtClientName.AccessibleName = resources.GetString("txtClientName.AccessibleName");
            this.txtClientName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtClientName.Anchor")));
            this.txtClientName.AutoSize = ((bool)(resources.GetObject("txtClientName.AutoSize")));
            this.txtClientName.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtClientName.BackgroundImage")));
            this.txtClientName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtClientName.Dock")));
            this.txtClientName.Enabled = ((bool)(resources.GetObject("txtClientName.Enabled")));
            this.txtClientName.Font = ((System.Drawing.Font)(resources.GetObject("txtClientName.Font")));
            this.txtClientName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtClientName.ImeMode")));
            this.txtClientName.Location = ((System.Drawing.Point)(resources.GetObject("txtClientName.Location")));
            this.txtClientName.MaxLength = ((int)(resources.GetObject("txtClientName.MaxLength")));
            this.txtClientName.Multiline = ((bool)(resources.GetObject("txtClientName.Multiline")));
            this.txtClientName.Name = "txtClientName";
            this.txtClientName.PasswordChar = ((char)(resources.GetObject("txtClientName.PasswordChar")));
            this.txtClientName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtClientName.RightToLeft")));
            this.txtClientName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtClientName.ScrollBars")));
            this.txtClientName.Size = ((System.Drawing.Size)(resources.GetObject("txtClientName.Size")));
            this.txtClientName.TabIndex = ((int)(resources.GetObject("txtClientName.TabIndex")));
            this.txtClientName.Text = resources.GetString("txtClientName.Text");
            this.txtClientName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtClientName.TextAlign")));
            this.txtClientName.Visible = ((bool)(resources.GetObject("txtClientName.Visible")));
            this.txtClientName.WordWrap = ((bool)(resources.GetObject("txtClientName.WordWrap")));
            // 
            // lblClientName
            // 
            this.lblClientName.AccessibleDescription = resources.GetString("lblClientName.AccessibleDescription");
            this.lblClientName.AccessibleName = resources.GetString("lblClientName.AccessibleName");
            this.lblClientName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClientName.Anchor")));
            this.lblClientName.AutoSize = ((bool)(resources.GetObject("lblClientName.AutoSize")));
            this.lblClientName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblClientName.Dock")));
            this.lblClientName.Enabled = ((bool)(resources.GetObject("lblClientName.Enabled")));
            this.lblClientName.Font = ((System.Drawing.Font)(resources.GetObject("lblClientName.Font")));
            this.lblClientName.Image = ((System.Drawing.Image)(resources.GetObject("lblClientName.Image")));
            this.lblClientName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClientName.ImageAlign")));
            this.lblClientName.ImageIndex = ((int)(resources.GetObject("lblClientName.ImageIndex")));
            this.lblClientName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblClientName.ImeMode")));
            this.lblClientName.Location = ((System.Drawing.Point)(resources.GetObject("lblClientName.Location")));
            this.lblClientName.Name = "lblClientName";
            this.lblClientName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblClientName.RightToLeft")));
            this.lblClientName.Size = ((System.Drawing.Size)(resources.GetObject("lblClientName.Size")));
            this.lblClientName.TabIndex = ((int)(resources.GetObject("lblClientName.TabIndex")));
            this.lblClientName.Text = resources.GetString("lblClientName.Text");
            this.lblClientName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClientName.TextAlign")));
            this.lblClientName.Visible = ((bool)(resources.GetObject("lblClientName.Visible")));
            // 
            // cmdFind
            // 
            this.cmdFind.AccessibleDescription = resources.GetString("cmdFind.AccessibleDescription");
            this.cmdFind.AccessibleName = resources.GetString("cmdFind.AccessibleName");
            this.cmdFind.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdFind.Anchor")));
            this.cmdFind.BackColor = System.Drawing.Color.White;
            this.cmdFind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdFind.BackgroundImage")));
            this.cmdFind.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdFind.Dock")));
            this.cmdFind.Enabled = ((bool)(resources.GetObject("cmdFind.Enabled")));
            this.cmdFind.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdFind.FlatStyle")));
            this.cmdFind.Font = ((System.Drawing.Font)(resources.GetObject("cmdFind.Font")));
            this.cmdFind.Image = ((System.Drawing.Image)(resources.GetObject("cmdFind.Image")));
            this.cmdFind.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdFind.ImageAlign")));
            this.cmdFind.ImageIndex = ((int)(resources.GetObject("cmdFind.ImageIndex")));
            this.cmdFind.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdFind.ImeMode")));
            this.cmdFind.Location = ((System.Drawing.Point)(resources.GetObject("cmdFind.Location")));
            this.cmdFind.Name = "cmdFind";
            this.cmdFind.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdFind.RightToLeft")));
            this.cmdFind.Size = ((System.Drawing.Size)(resources.GetObject("cmdFind.Size")));
            this.cmdFind.TabIndex = ((int)(resources.GetObject("cmdFind.TabIndex")));
            this.cmdFind.Text = resources.GetString("cmdFind.Text");
            this.cmdFind.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdFind.TextAlign")));
            this.cmdFind.Visible = ((bool)(resources.GetObject("cmdFind.Visible")));
            this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
            // 
            // pnlClientDetails
            // 
            this.pnlClientDetails.AccessibleDescription = resources.GetString("pnlClientDetails.AccessibleDescription");
            this.pnlClientDetails.AccessibleName = resources.GetString("pnlClientDetails.AccessibleName");
            this.pnlClientDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlClientDetails.Anchor")));
            this.pnlClientDetails.AutoScroll = ((bool)(resources.GetObject("pnlClientDetails.AutoScroll")));
            this.pnlClientDetails.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlClientDetails.AutoScrollMargin")));
            this.pnlClientDetails.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlClientDetails.AutoScrollMinSize")));
            this.pnlClientDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClientDetails.BackgroundImage")));
            this.pnlClientDetails.Controls.Add(this.lblClientName);
            this.pnlClientDetails.Controls.Add(this.cmdFind);
            this.pnlClientDetails.Controls.Add(this.lblClient);
            this.pnlClientDetails.Controls.Add(this.txtClientCode);
            this.pnlClientDetails.Controls.Add(this.txtClientName);
            this.pnlClientDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlClientDetails.Dock")));
            this.pnlClientDetails.Enabled = ((bool)(resources.GetObject("pnlClientDetails.Enabled")));
            this.pnlClientDetails.Font = ((System.Drawing.Font)(resources.GetObject("pnlClientDetails.Font")));
            this.pnlClientDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlClientDetails.ImeMode")));
            this.pnlClientDetails.Location = ((System.Drawing.Point)(resources.GetObject("pnlClientDetails.Location")));
            this.pnlClientDetails.Name = "pnlClientDetails";
            this.pnlClientDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlClientDetails.RightToLeft")));
            this.pnlClientDetails.Size = ((System.Drawing.Size)(resources.GetObject("pnlClientDetails.Size")));
            this.pnlClientDetails.TabIndex = ((int)(resources.GetObject("pnlClientDetails.TabIndex")));
            this.pnlClientDetails.Text = resources.GetString("pnlClientDetails.Text");
            this.pnlClientDetails.Visible = ((bool)(resources.GetObject("pnlClientDetails.Visible")));
            // 
            // pnlContainer
            // 
            this.pnlContainer.AccessibleDescription = resources.GetString("pnlContainer.AccessibleDescription");
            this.pnlContainer.AccessibleName = resources.GetString("pnlContainer.AccessibleName");
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlContainer.Anchor")));
            this.pnlContainer.AutoScroll = ((bool)(resources.GetObject("pnlContainer.AutoScroll")));
            this.pnlContainer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlContainer.AutoScrollMargin")));
            this.pnlContainer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlContainer.AutoScrollMinSize")));
            this.pnlContainer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlContainer.BackgroundImage")));
            this.pnlContainer.Controls.Add(this.panel1);
            this.pnlContainer.Controls.Add(this.pnlClientDetails);
            this.pnlContainer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlContainer.Dock")));
            this.pnlContainer.Enabled = ((bool)(resources.GetObject("pnlContainer.Enabled")));
            this.pnlContainer.Font = ((System.Drawing.Font)(resources.GetObject("pnlContainer.Font")));
            this.pnlContainer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlContainer.ImeMode")));
            this.pnlContainer.Location = ((System.Drawing.Point)(resources.GetObject("pnlContainer.Location")));
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlContainer.RightToLeft")));
            this.pnlContainer.Size = ((System.Drawing.Size)(resources.GetObject("pnlContainer.Size")));
            this.pnlContainer.TabIndex = ((int)(resources.GetObject("pnlContainer.TabIndex")));
            this.pnlContainer.Text = resources.GetString("pnlContainer.Text");
            this.pnlContainer.Visible = ((bool)(resources.GetObject("pnlContainer.Visible")));
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.grdClientList);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // ClientList
            // 
            this.AcceptButton = this.cmdOk;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.lblStatus);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ClientList";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.ClientList_Load);
            this.Controls.SetChildIndex(this.lblStatus, 0);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.pnlTopContainer.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viwClientList)).EndInit();
            this.pnlClientDetails.ResumeLayout(false);
            this.pnlContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region "Constrols  Events"

        /// <summary>
        /// Validates the selected row, fills the status label, stores the selection and closes.
        /// Each rejection sets DialogResult to None, which keeps a modal dialog open.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {

                // MultiSelect is off, so at most one row is selected; index 0 is only used after
                // the count check below.
                int[] iSelectedRows = viwClientList.GetSelectedRows();

                if (viwClientList.SelectedRowsCount == 0)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // A row whose GUID cell shows empty text is rejected with a message instead of
                // being converted.
                if (_defaultSearchType == "ClientSearch")
                {
                    if (viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientGUID"]) == string.Empty)
                    {
                        MessageBox.Show("No client selected.", "Client List", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }

                    lblStatus.Text = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientID"]);
                    lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientName"]);
                    lblStatus.Text = lblStatus.Text + "--" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientGUID"]);
                    lblStatus.Text = lblStatus.Text + "--" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientTemplate"]);
                }
                else
                {
                    if (viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectGUID"]) == string.Empty)
                    {
                        MessageBox.Show("No project selected.", "Project List", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                    // Project mode reads ProjectGUID and ClientGuid, the column names built by
                    // ConvertProjectEntityToTable.
                    lblStatus.Text = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectID"]);
                    lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectName"]);
                    lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectGUID"]);
                    lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientGuid"]);
                    lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["BudgetEndDate"]);
                }

                // Any conversion error inside SetSelectedValues is logged there, so the form still
                // closes here.
                this.SetSelectedValues();

                this.Close();

            }
            catch (Exception ex)
            {
                // An exception is logged and the dialog stays open.
                LogFunctions.WriteLog(ex);
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Clears only the template. selectedClient and SelectedProject keep whatever they held.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.SeletedClientTemplate = null;
        }

        /// <summary>
        /// Searches clients by name and/or code. If both boxes are blank after trimming, it warns
        /// and makes no service call.
        /// </summary>
        private void cmdFind_Click(object sender, System.EventArgs e)
        {
            if (txtClientCode.Text.Trim() == string.Empty && txtClientName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Enter Client ID or Client Name to search.", "Client List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // The code is passed trimmed. A non-blank name is prefixed with "%", so "Acme" is sent
            // as "%Acme" and an empty name is sent as "".
            ClientEntityList Clients = UserSessionManager.CurrentInstance.DocService.GetClients(_officeId, _orgCode, txtClientName.Text.Trim() != string.Empty ? "%" + txtClientName.Text.Trim() : "", txtClientCode.Text.Trim());

            FillClients(Clients);
        }

        #endregion "Constrols  Events"

        #region "Other Functions"

        /// <summary>
        /// Accepts a row by double-click, with the same outcome as OK but without the empty-GUID
        /// check.
        /// </summary>
        private void grdClientList_DoubleClick(object sender, System.EventArgs e)
        {
            int[] iSelectedRows = viwClientList.GetSelectedRows();

            // Hit-testing at the mouse position ignores double-clicks on headers, the filter row
            // or empty space, which all give negative row handles. The values themselves are read
            // from the selected row.
            GridHitInfo info = viwClientList.CalcHitInfo(viwClientList.GridControl.PointToClient(Control.MousePosition));

            if (info.RowHandle < 0)
                return;

            if (_defaultSearchType == "ClientSearch")
            {
                lblStatus.Text = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientID"]);
                lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientName"]);
                lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientGUID"]);
                lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientTemplate"]);
            }
            else
            {
                lblStatus.Text = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectID"]);
                lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectName"]);
                lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectGUID"]);
                lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientGuid"]);
                lblStatus.Text = lblStatus.Text + "----" + viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["BudgetEndDate"]);
            }
            this.SetSelectedValues();
            // DialogResult is set to OK explicitly here, because this path does not go through the
            // OK button.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();


        }

        /// <summary>
        /// Builds the result entity from the selected row's cells. Row values come back as display
        /// text and are parsed again. A parse or cast failure is logged, and the properties keep
        /// their earlier values.
        /// </summary>
        private void SetSelectedValues()
        {
            try
            {
                if (_defaultSearchType == "ClientSearch")
                {
                    ClientEntity client = new ClientEntity();
                    int[] iSelectedRows = viwClientList.GetSelectedRows();
                    // new Guid throws on text that is not a GUID, which sends control to the
                    // catch.
                    client.ClientGuid = new Guid(viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientGUID"]));
                    client.ClientId = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientID"]);
                    client.ClientName = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientName"]);
                    // HasPortal is read as the raw cell value rather than as text, so it is
                    // unboxed straight to bool.
                    client.HasPortal = (bool)viwClientList.GetRowCellValue(iSelectedRows[0], viwClientList.Columns["HasPortal"]);
                    this.selectedClient = client;
                    this.SeletedClientTemplate = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ClientTemplate"]);
                }
                else
                {
                    ProjectEntity project = new ProjectEntity();
                    int[] iSelectedRows = viwClientList.GetSelectedRows();
                    project.ProjectId = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectID"]);
                    project.ProjectName = viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectName"]);
                    project.ProjectGuid = new Guid(viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["ProjectGUID"]));
                    project.ClientGuid = (Guid)viwClientList.GetRowCellValue(iSelectedRows[0], viwClientList.Columns["ClientGuid"]);

                    // The blank-for-MinValue rule used in ConvertProjectEntityToTable is reversed
                    // here. An empty cell becomes DateTime.MinValue, and any other text is parsed
                    // in the current culture.
                    if (viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["BudgetEndDate"]) == string.Empty)
                    {
                        project.BudgetEndDate = DateTime.MinValue;
                    }
                    else
                    {
                        project.BudgetEndDate = DateTime.Parse(viwClientList.GetRowCellDisplayText(iSelectedRows[0], viwClientList.Columns["BudgetEndDate"]));
                    }

                    this.SelectedProject = project;
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);

            }
        }

        /// <summary>
        /// Converts projects to a DataTable for binding. The table starts with one placeholder row
        /// of empty strings and Guid.Empty values. If an exception occurs, it is logged and the
        /// table built so far is returned. A null list therefore gives the table with only the
        /// placeholder row.
        /// </summary>
        private DataTable ConvertProjectEntityToTable(ProjectEntityList projectList)
        {
            DataTable mProject = null;
            try
            {
                mProject = new DataTable("Project");
                mProject.Columns.Add("ProjectID", typeof(string));
                mProject.Columns.Add("ProjectGUID", typeof(Guid));
                mProject.Columns.Add("ProjectName", typeof(string));
                mProject.Columns.Add("ClientGuid", typeof(Guid));
                mProject.Columns.Add("BudgetEndDate", typeof(string));

                DataRow dRow = mProject.NewRow();
                dRow["ProjectID"] = string.Empty;
                dRow["ProjectGUID"] = System.Guid.Empty;
                dRow["ProjectName"] = string.Empty;
                dRow["ClientGuid"] = System.Guid.Empty;
                dRow["BudgetEndDate"] = string.Empty;
                mProject.Rows.Add(dRow);

                for (int i = 0; i < projectList.Count; i++)
                {
                    dRow = mProject.NewRow();
                    dRow["ProjectID"] = projectList[i].ProjectId.ToString();
                    dRow["ProjectGUID"] = projectList[i].ProjectGuid;
                    dRow["ProjectName"] = projectList[i].ProjectName;
                    dRow["ClientGuid"] = projectList[i].ClientGuid;

                    // DateTime.MinValue means no date and is shown as a blank cell. Other dates
                    // use the current culture's short date pattern "d", which SetSelectedValues
                    // parses back.
                    if (projectList[i].BudgetEndDate == DateTime.MinValue)
                    {
                        dRow["BudgetEndDate"] = string.Empty;
                    }
                    else
                    {
                        dRow["BudgetEndDate"] = projectList[i].BudgetEndDate.ToString("d");
                    }

                    mProject.Rows.Add(dRow);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);

            }
            finally
            {
            }
            return mProject;
        }

        /// <summary>
        /// Converts clients to a DataTable without a placeholder row, so the row count equals the
        /// client count. A null list is logged and leaves a table with only columns.
        /// </summary>
        private DataTable ConvertClientEntityToTable(ClientEntityList ClientList)
        {
            DataTable dtClients = null;
            try
            {
                dtClients = new DataTable("Client");
                dtClients.Columns.Add("ClientGUID", typeof(Guid));
                dtClients.Columns.Add("ClientID", typeof(string));
                dtClients.Columns.Add("ClientName", typeof(string));
                dtClients.Columns.Add("ClientTemplate", typeof(string));
                dtClients.Columns.Add("HasPortal", typeof(bool));

                for (int i = 0; i < ClientList.Count; i++)
                {
                    DataRow dRow = dtClients.NewRow();
                    dRow["ClientGUID"] = ClientList[i].ClientGuid;
                    dRow["ClientID"] = ClientList[i].ClientId;
                    dRow["ClientName"] = ClientList[i].ClientName;
                    // The entity's ClientTemplates value fills the ClientTemplate column, the name
                    // that OK and SetSelectedValues read.
                    dRow["ClientTemplate"] = ClientList[i].ClientTemplates;
                    dRow["HasPortal"] = ClientList[i].HasPortal;
                    dtClients.Rows.Add(dRow);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
            finally
            {
            }
            return dtClients;

        }

        /// <summary>
        /// Loads projects for _clientGuid and _defaultSearchId, binds them, and sets up the
        /// columns, captions and title for project mode. Any failure is logged and the grid may be
        /// partly configured.
        /// </summary>
        private void FillProjects()
        {
            try
            {
                ProjectEntityList Projects = UserSessionManager.CurrentInstance.DocService.GetProjects(_officeId, _clientGuid, _defaultSearchId);
                DataTable dtProjects = ConvertProjectEntityToTable(Projects);
                grdClientList.DataSource = dtProjects;

                // Looking up columns by name works because the grid creates one column for each
                // DataTable column when it is bound.
                viwClientList.Columns["ProjectID"].Width = 80;
                viwClientList.Columns["ProjectID"].Caption = "Project ID";
                viwClientList.Columns["ProjectID"].OptionsColumn.AllowEdit = false;
                viwClientList.Columns["ProjectID"].OptionsColumn.AllowMove = false;
                viwClientList.Columns["ProjectID"].VisibleIndex = 0;
                viwClientList.Columns["ProjectGUID"].Visible = false;
                viwClientList.Columns["ProjectGUID"].Caption = "Project GUID";
                viwClientList.Columns["ProjectName"].Width = 400;
                viwClientList.Columns["ProjectName"].Caption = "Project Name";
                viwClientList.Columns["ProjectName"].OptionsColumn.AllowEdit = false;
                viwClientList.Columns["ProjectName"].OptionsColumn.AllowMove = false;
                viwClientList.Columns["ProjectName"].VisibleIndex = 1;
                viwClientList.Columns["ClientGuid"].Visible = false;
                viwClientList.Columns["ClientGuid"].Caption = "Client Guid";
                viwClientList.Columns["BudgetEndDate"].Caption = "Planned Finish Date";
                viwClientList.Columns["BudgetEndDate"].OptionsColumn.AllowEdit = false;
                viwClientList.Columns["BudgetEndDate"].OptionsColumn.AllowMove = false;
                viwClientList.Columns["BudgetEndDate"].Width = 95;
                viwClientList.Columns["BudgetEndDate"].VisibleIndex = 2;

                this.Text = "Project List";
                lblSubTitle.Text = "Project List";



                viwClientList.OptionsBehavior.AllowIncrementalSearch = true;
                viwClientList.OptionsView.ShowAutoFilterRow = true;
                viwClientList.OptionsSelection.MultiSelect = false;
                viwClientList.OptionsCustomization.AllowColumnResizing = true;

                // -999997 is DevExpress's auto-filter row handle, enabled just above. The search
                // id is entered as the ProjectID filter and focus is placed in that cell.
                viwClientList.SetRowCellValue(-999997, "ProjectID", _defaultSearchId);
                viwClientList.FocusedRowHandle = -999997;
                viwClientList.FocusedColumn = viwClientList.Columns["ProjectID"];
                // One is subtracted for the placeholder row, so three projects show as "Total
                // Projects:  3".
                lblStatus.Text = "Total Projects:  " + (dtProjects.Rows.Count - 1);
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
            finally
            {
            }

        }

        /// <summary>
        /// Rebinds the grid to a new client list and sets up the client columns. It is used both on
        /// Load and after each Find.
        /// </summary>
        private void FillClients(ClientEntityList clients)
        {
            try
            {
                // The old binding is dropped before the new table is bound, so each search
                // replaces the grid contents.
                grdClientList.DataSource = null;
                DataTable dtClients = ConvertClientEntityToTable(clients);
                grdClientList.DataSource = dtClients;

                // GUID and template stay hidden but remain bound, because OK and SetSelectedValues
                // read them from the row.
                viwClientList.Columns["ClientGUID"].Visible = false;
                viwClientList.Columns["ClientGUID"].Caption = "Client GUID";
                viwClientList.Columns["ClientTemplate"].Visible = false;
                viwClientList.Columns["ClientTemplate"].Caption = "Client Template";
                viwClientList.Columns["ClientID"].Width = 65;
                viwClientList.Columns["ClientID"].Caption = "Client ID";
                viwClientList.Columns["ClientName"].Width = 400;
                viwClientList.Columns["ClientName"].Caption = "Client Name";
                viwClientList.Columns["HasPortal"].Caption = "Portal";

                viwClientList.Columns["ClientID"].OptionsColumn.AllowEdit = false;
                viwClientList.Columns["ClientName"].OptionsColumn.AllowEdit = false;

                viwClientList.Columns["ClientID"].OptionsColumn.AllowMove = false;
                viwClientList.Columns["ClientName"].OptionsColumn.AllowMove = false;
                viwClientList.Columns["HasPortal"].OptionsColumn.AllowEdit = false;
                viwClientList.Columns["HasPortal"].OptionsColumn.AllowMove = false;

                viwClientList.OptionsBehavior.AllowIncrementalSearch = true;
                viwClientList.OptionsView.ShowAutoFilterRow = true;
                viwClientList.OptionsSelection.MultiSelect = false;
                viwClientList.OptionsCustomization.AllowColumnResizing = true;

                // Focus goes to the ClientID cell of the auto-filter row, so the user can type a
                // filter straight away.
                viwClientList.FocusedRowHandle = -999997;
                viwClientList.FocusedColumn = viwClientList.Columns["ClientID"];
                lblStatus.Text = "Total Clients:  " + dtClients.Rows.Count;
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
            finally
            {
            }
        }

        #endregion "Other Functions"

        #region "Properties"
        /// <summary>
        /// Client built by SetSelectedValues in client mode, or null if nothing was accepted.
        /// </summary>
        public ClientEntity selectedClient
        {
            get { return _selectedClient; }
            set { _selectedClient = value; }
        }

        /// <summary>
        /// Project built by SetSelectedValues in project mode.
        /// </summary>
        public ProjectEntity SelectedProject
        {
            get { return _selectedProject; }
            set { _selectedProject = value; }
        }

        /// <summary>
        /// Template text of the accepted client row; Cancel sets it to null.
        /// </summary>
        public string SeletedClientTemplate
        {
            get { return _seletedClientTemplate; }
            set { _seletedClientTemplate = value; }
        }
        #endregion
    }
}
