/*
 * A modal login dialog that is filled in from the constructor and read back through UserName
 * (trimmed) and Password. The OK click only checks that the user id is not blank, then sets
 * DialogResult.OK, which closes the modal form. CloseEnabled keeps three things in step: the
 * _closeEnabled flag, the close box and the Cancel button. OnFormClosing then uses the flag to
 * refuse closes the user starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MELRILIX.Document.PfxDocument.Forms
{
    /// <summary>
    /// Login dialog: user id and password, OK and Cancel. OK is accepted only with a user id; the
    /// caller checks the credentials and shows the dialog again when they fail.
    /// </summary>
    internal class LoginForm : LoginBase
    {
        #region Controls
        protected System.Windows.Forms.Label lblTitle;
        protected System.Windows.Forms.Label lblUserId;
        protected System.Windows.Forms.TextBox txtUserId;
        protected System.Windows.Forms.Label lblPassword;
        protected System.Windows.Forms.TextBox txtPassword;
        protected System.Windows.Forms.Label lblStatus;
        protected System.Windows.Forms.Button cmdOk;
        protected System.Windows.Forms.Button cmdCancel;
        #endregion

        /// <summary>
        /// Starts true to match the designer defaults, where the close box shows and Cancel is
        /// enabled. OnFormClosing reads this flag, not ControlBox.
        /// </summary>
        private bool _closeEnabled = true;

        /// <summary>
        /// Opens with the given user id and password filled in; focus goes to the first empty one.
        /// </summary>
        public LoginForm(string userId, string password)
        {
            InitializeComponent();
            // Null becomes empty so that the Length test in OnShown and the Trim in UserName never
            // meet a null.
            txtUserId.Text = userId ?? string.Empty;
            txtPassword.Text = password ?? string.Empty;
        }

        #region LoginBase Members
        /// <summary>
        /// False removes the close box and the Cancel button, so the dialog ends only by logging in.
        /// </summary>
        public override bool CloseEnabled
        {
            get { return _closeEnabled; }
            set
            {
                _closeEnabled = value;
                // Hiding the close box and disabling Cancel removes the visible ways out. Any user
                // close that still reaches the form is cancelled in OnFormClosing.
                this.ControlBox = value;
                cmdCancel.Enabled = value;
            }
        }

        public override string Password
        {
            // Returned exactly as typed, with no trimming, whereas UserName trims.
            get { return txtPassword.Text; }
        }

        public override string UserName
        {
            // Trimming makes "  bob " give "bob". An id made only of spaces gives an empty string,
            // which cmdOk_Click rejects.
            get { return txtUserId.Text.Trim(); }
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblUserId = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(106)), ((System.Byte)(179)));
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(330, 40);
            this.lblTitle.Text = "Document Login";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUserId
            // 
            this.lblUserId.Location = new System.Drawing.Point(16, 58);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(80, 16);
            this.lblUserId.TabIndex = 0;
            this.lblUserId.Text = "&User ID";
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new System.Drawing.Point(104, 56);
            this.txtUserId.MaxLength = 100;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(208, 20);
            this.txtUserId.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(16, 88);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(80, 16);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "&Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(104, 86);
            this.txtPassword.MaxLength = 100;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(208, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblStatus.Location = new System.Drawing.Point(16, 114);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(296, 16);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(136, 138);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(85, 24);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "&OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(227, 138);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(85, 24);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "&Cancel";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(330, 176);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUserId);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus is set once the form is shown. With id "bob" and the password box enabled,
            // focus goes to the password. With an empty id, or a password box a subclass has
            // disabled, focus goes to the user id.
            if (txtUserId.Text.Length == 0 || !txtPassword.Enabled)
            {
                txtUserId.Focus();
            }
            else
            {
                txtPassword.Focus();
            }
        }

        /// <summary>
        /// While close is disabled only a successful OK ends the dialog.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A close is blocked only when all three hold. OK from cmdOk_Click lets it through,
            // and closes not started by the user, such as a Windows shutdown, are never blocked.
            if (!_closeEnabled && this.DialogResult != DialogResult.OK && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Only the trimmed user id is checked, so an empty password is accepted. Returning
            // without setting DialogResult keeps the dialog open.
            if (this.UserName == string.Empty)
            {
                MessageBox.Show("Enter your User ID.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtUserId.Focus();
                return;
            }
            // Setting DialogResult on a modal form closes it. cmdOk has no DialogResult of its
            // own, so the check above always runs first.
            this.DialogResult = DialogResult.OK;
        }
    }
}
