/*
 * Shows a dialog where the user picks one document user from a grid. On load, and again on Find,
 * FillUserList asks the document service for users. It passes the organization code and office id
 * given to the constructor, the three trimmed filter boxes and the other-office checkbox. It then
 * binds the result to the grid and sets up the columns again. A double-click on a row, or OK with
 * a focused data row, maps that row back to the list, stores the entity, sets DialogResult to OK
 * and closes. The caller reads SelectedUser after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.UI.Forms;
using MELRILIX.Document.ClientLogic.UI.Controls;

using MELRILIX.Document.Services.Entity;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

namespace MELRILIX.Document.ClientLogic.UI.Forms
{
    /// <summary>
    /// Buttons, header panels and pictures used in InitializeComponent (cmdOk, cmdCancel,
    /// pnlTopContainer, pnlBottom, pbUser, pbImage) come from UIDialogBase, because this class is
    /// not partial and does not declare them.
    /// </summary>
    internal sealed class UserPickup : UIDialogBase
    {
        #region Members

        /// <summary>
        /// Handle the account id
        /// </summary>
        private int _accountId;
        
        /// <summary>
        /// Handle the office id
        /// </summary>
        private int _officeId;
        
        /// <summary>
        /// Handle the org code
        /// </summary>
        private string _organizationCode;

        /// <summary>
        /// List of user entity
        /// </summary>
        List<DocumentUserEntity> _users;

        /// <summary>
        /// Handle the user that we have selected
        /// </summary>
        DocumentUserEntity _selectedUser;

        /// <summary>
        /// These column fields are assigned again on every FillUserList from the columns the view
        /// creates, so they only point to the latest set of columns.
        /// </summary>
        private GridColumn colUserID;
        private GridColumn colUserKey;
        private GridColumn colFirstName;
        private GridColumn colLastName;
        private GridColumn colOfficeID;
        private GridColumn colOfficeName;
        private Label lblOfficeName;
        private TextBox txtOfficeName;
        private Label lblDisplayOffice;
        private Label lblNote;
        private CheckBox chkOtherOffice;
        private Panel pnlUserDetails;
        private Panel pnlContainer;
        private Panel panel1;
        private GridControl userListGrid;
        private CustomGridView userListGridView;
        private Label lblStatus;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="accountId">Account id</param>
        /// <param name="officeId">Office id</param>
        /// <param name="organizationCode">Organization code</param>
        public UserPickup(int accountId, int officeId, string organizationCode)
        {
            // The ids are only stored here; the service query runs later in the Load handler, so
            // these fields are already set when it needs them.
            InitializeComponent();
            _accountId = accountId;
            _officeId = officeId;
            _organizationCode = organizationCode;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Property to get selected user
        /// </summary>
        public DocumentUserEntity SelectedUser
        {
            get
            {
                // Stays null until a row is confirmed by a double-click or OK, so it can be null
                // after Cancel.
                return _selectedUser;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handle the form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserList_Load(object sender, EventArgs e)
        {
            try
            {
                // A failing service call is logged and not rethrown, so the dialog still opens,
                // with an empty grid.
                FillUserList(); 
            }
            catch (Exception ex)
            {

                LogFunctions.WriteLog(ex);
            }
        }
        
        /// <summary>
        /// Handle the row double click of the grid
        /// meaning the user has selected a user and confirmed it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void userListGrid_DoubleClick(object sender, EventArgs e)
        {
            // The hit test uses the current mouse position, so double-clicks on headers or empty
            // grid space find no row and do nothing.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo =
                userListGridView.CalcHitInfo(userListGrid.PointToClient(Control.MousePosition));
            // GetDataSourceRowIndex turns the view's row handle into an index in _users, so
            // sorting or filtering the grid still picks the right entity; rows that hold no data
            // give a negative index.
            int selectedRow = hitInfo.InRow ? userListGridView.GetDataSourceRowIndex(hitInfo.RowHandle) : -1;

            if (selectedRow >= 0)
            {
                _selectedUser = _users[selectedRow];
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Handle the filter of the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdFind_Click(object sender, EventArgs e)
        {
            try
            {
                string filterUserId = txtUserId.Text.Trim();
                string filterUserName = txtFirstName.Text.Trim();
                string filterOfficeName = txtOfficeName.Text.Trim();

                ////we want to clear all bindings to make our filter
                ////to work.
                userListGrid.DataBindings.Clear();

                ////finally, fill the list
                FillUserList(); 
            }
            catch (Exception ex)
            {

                // Errors from the new query are only logged, and the grid keeps whatever it last
                // showed.
                LogFunctions.WriteLog(ex);
            }
        }

        /// <summary>
        /// Handle the OK button click event
        /// </summary>
        /// <param name="sender">Object that trigger the event</param>
        /// <param name="e">Action of the user</param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult back to None keeps the dialog open when no row is selected.
            if (userListGridView.SelectedRowsCount == 0)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // The focused row decides the result, not the selection; a focused row that holds no
            // data gives a negative index and the dialog stays open.
            int selectedRow = userListGridView.GetDataSourceRowIndex(userListGridView.FocusedRowHandle);

            if (selectedRow >= 0)
            {
                _selectedUser = _users[selectedRow];
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Load the list of users
        /// </summary>
        private void FillUserList()
        {
            // Each call builds a new _users list from the service, with a "Contains" match mode
            // and the current user's id, so row indexes in the click handlers always refer to the
            // latest query.
            _users = UserSessionManager.CurrentInstance.DocService.GetUsers(_organizationCode,
                _officeId, txtUserId.Text.Trim(), txtFirstName.Text.Trim(), txtOfficeName.Text.Trim(),
                chkOtherOffice.Checked, "Contains", UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);
            userListGrid.DataSource = _users;   	        
            // PopulateColumns builds the columns again from the entity's properties, so every
            // column setting below must be applied after each fill.
            userListGrid.MainView.PopulateColumns();

            // Columns are looked up by property name; if a name is missing, the lookup gives null
            // and the next lines throw, which the calling handler catches and logs.
            colUserID = userListGridView.Columns["UserId"];
            colFirstName = userListGridView.Columns["FirstName"];
            colLastName = userListGridView.Columns["LastName"];
            
            colUserKey = userListGridView.Columns["UserKey"];
            colOfficeID = userListGridView.Columns["OfficeId"];
            colOfficeName = userListGridView.Columns["OfficeName"];
            
            // Visible order is User ID, First Name, Last Name, Office Name; the key and office id
            // columns are hidden just below but still set up.
            colUserID.VisibleIndex = 0;
            colFirstName.VisibleIndex = 1;
            colLastName.VisibleIndex = 2;
            colOfficeName.VisibleIndex = 3;

            colUserKey.Visible = false;
            colOfficeID.Visible = false;

            colUserID.OptionsColumn.AllowEdit = false;
            colFirstName.OptionsColumn.AllowEdit = false;
            colLastName.OptionsColumn.AllowEdit = false;
            colUserKey.OptionsColumn.AllowEdit = false;
            colOfficeID.OptionsColumn.AllowEdit = false;
            colOfficeName.OptionsColumn.AllowEdit = false;

            // Turns on the CustomGridView search that InitializeComponent turned off, so it is
            // only active once data is bound.
            userListGridView.IsContainsSearchEnabled = true;

            colUserID.Caption = @"User ID";
            colFirstName.Caption = @"First Name";
            colLastName.Caption = @"Last Name";
            colUserKey.Caption = @"User Key";
            colOfficeID.Caption = @"Office ID";
            colOfficeName.Caption = @"Office Name";
        }

        #endregion

        /// <summary>
        /// Clean
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources and connects the Load, Find, OK and grid double-click
        /// handlers; AcceptButton makes Enter take the OK path.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPickup));
            this.userListGrid = new DevExpress.XtraGrid.GridControl();
            this.userListGridView = new MELRILIX.Document.ClientLogic.UI.Controls.CustomGridView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblClientName = new System.Windows.Forms.Label();
            this.cmdFind = new System.Windows.Forms.Button();
            this.pnlUserDetails = new System.Windows.Forms.Panel();
            this.chkOtherOffice = new System.Windows.Forms.CheckBox();
            this.lblDisplayOffice = new System.Windows.Forms.Label();
            this.lblOfficeName = new System.Windows.Forms.Label();
            this.txtOfficeName = new System.Windows.Forms.TextBox();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userListGridView)).BeginInit();
            this.pnlUserDetails.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            // 
            // lblLoggedUser
            // 
            resources.ApplyResources(this.lblLoggedUser, "lblLoggedUser");
            // 
            // pnlTopContainer
            // 
            resources.ApplyResources(this.pnlTopContainer, "pnlTopContainer");
            // 
            // pbUser
            // 
            resources.ApplyResources(this.pbUser, "pbUser");
            // 
            // lblSubTitle
            // 
            resources.ApplyResources(this.lblSubTitle, "lblSubTitle");
            // 
            // pnlTopBorder
            // 
            resources.ApplyResources(this.pnlTopBorder, "pnlTopBorder");
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Controls.Add(this.lblNote);
            this.pnlBottom.Controls.SetChildIndex(this.lblNote, 0);
            this.pnlBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.cmdOk, 0);
            // 
            // pbImage
            // 
            resources.ApplyResources(this.pbImage, "pbImage");
            // 
            // userListGrid
            // 
            // 
            // userListGrid.EmbeddedNavigator
            // 
            this.userListGrid.EmbeddedNavigator.Name = "";
            resources.ApplyResources(this.userListGrid, "userListGrid");
            this.userListGrid.MainView = this.userListGridView;
            this.userListGrid.Name = "userListGrid";
            this.userListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.userListGridView});
            this.userListGrid.DoubleClick += new System.EventHandler(this.userListGrid_DoubleClick);
            // 
            // userListGridView
            // 
            this.userListGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.userListGridView.GridControl = this.userListGrid;
            this.userListGridView.IsContainsSearchEnabled = false;
            this.userListGridView.Name = "userListGridView";
            this.userListGridView.OptionsMenu.EnableColumnMenu = false;
            this.userListGridView.OptionsView.ShowAutoFilterRow = true;
            this.userListGridView.OptionsView.ShowGroupPanel = false;
            this.userListGridView.PaintStyleName = "Office2003";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Name = "lblStatus";
            // 
            // lblClient
            // 
            resources.ApplyResources(this.lblClient, "lblClient");
            this.lblClient.Name = "lblClient";
            // 
            // txtUserId
            // 
            resources.ApplyResources(this.txtUserId, "txtUserId");
            this.txtUserId.Name = "txtUserId";
            // 
            // txtFirstName
            // 
            this.txtFirstName.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.Name = "txtFirstName";
            // 
            // lblClientName
            // 
            resources.ApplyResources(this.lblClientName, "lblClientName");
            this.lblClientName.Name = "lblClientName";
            // 
            // cmdFind
            // 
            resources.ApplyResources(this.cmdFind, "cmdFind");
            this.cmdFind.BackColor = System.Drawing.Color.White;
            this.cmdFind.Name = "cmdFind";
            this.cmdFind.UseVisualStyleBackColor = false;
            this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
            // 
            // pnlUserDetails
            // 
            this.pnlUserDetails.Controls.Add(this.chkOtherOffice);
            this.pnlUserDetails.Controls.Add(this.lblDisplayOffice);
            this.pnlUserDetails.Controls.Add(this.lblOfficeName);
            this.pnlUserDetails.Controls.Add(this.txtOfficeName);
            this.pnlUserDetails.Controls.Add(this.lblClientName);
            this.pnlUserDetails.Controls.Add(this.cmdFind);
            this.pnlUserDetails.Controls.Add(this.lblClient);
            this.pnlUserDetails.Controls.Add(this.txtUserId);
            this.pnlUserDetails.Controls.Add(this.txtFirstName);
            resources.ApplyResources(this.pnlUserDetails, "pnlUserDetails");
            this.pnlUserDetails.Name = "pnlUserDetails";
            // 
            // chkOtherOffice
            // 
            resources.ApplyResources(this.chkOtherOffice, "chkOtherOffice");
            this.chkOtherOffice.Name = "chkOtherOffice";
            this.chkOtherOffice.UseVisualStyleBackColor = true;
            // 
            // lblDisplayOffice
            // 
            resources.ApplyResources(this.lblDisplayOffice, "lblDisplayOffice");
            this.lblDisplayOffice.Name = "lblDisplayOffice";
            // 
            // lblOfficeName
            // 
            resources.ApplyResources(this.lblOfficeName, "lblOfficeName");
            this.lblOfficeName.Name = "lblOfficeName";
            // 
            // txtOfficeName
            // 
            resources.ApplyResources(this.txtOfficeName, "txtOfficeName");
            this.txtOfficeName.Name = "txtOfficeName";
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Name = "pnlContainer";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.userListGrid);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            // 
            // lblNote
            // 
            this.lblNote.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // UserPickup
            // 
            this.AcceptButton = this.cmdOk;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlUserDetails);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.lblStatus);
            this.Name = "UserPickup";
            this.Load += new System.EventHandler(this.UserList_Load);
            this.Controls.SetChildIndex(this.lblStatus, 0);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.Controls.SetChildIndex(this.pnlUserDetails, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userListGridView)).EndInit();
            this.pnlUserDetails.ResumeLayout(false);
            this.pnlUserDetails.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private Label lblClient;
        /// <summary>
        /// txtUserId, txtFirstName and txtOfficeName supply the trimmed filter values that
        /// FillUserList passes to the service.
        /// </summary>
        private TextBox txtUserId;
        private TextBox txtFirstName;
        private Label lblClientName;
        private Button cmdFind;
    }
}
