/*
 * Supplies the frame every document dialog inherits: a white banner with icon, subtitle and user
 * name, and a coloured bottom band holding OK and Cancel, which are wired as the form's Enter and
 * Esc buttons. Derived designers retitle these protected controls, move the band and rewire OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic
{
	/// <summary>
	/// Base of the document dialogs: a title banner with the signed-in user on top, and a bottom
	/// band with the OK and Cancel buttons. The derived dialogs place their own controls between
	/// the two and move or relabel the inherited ones in their designer code.
	/// </summary>
	public class UIDialogBase : Form
	{
		#region Inherited Controls
		protected System.Windows.Forms.Panel pnlTopContainer;
		protected System.Windows.Forms.Panel pnlTopBorder;
		protected System.Windows.Forms.Label lblSubTitle;
		protected System.Windows.Forms.Label lblLoggedUser;
		protected System.Windows.Forms.PictureBox pbUser;
		protected System.Windows.Forms.PictureBox pbImage;
		protected System.Windows.Forms.Panel pnlBottom;
		protected System.Windows.Forms.Button cmdOk;
		protected System.Windows.Forms.Button cmdCancel;
		#endregion

		/// <summary>
		/// Default Constructor
		/// </summary>
		public UIDialogBase()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pnlTopContainer = new System.Windows.Forms.Panel();
			this.pnlTopBorder = new System.Windows.Forms.Panel();
			this.lblSubTitle = new System.Windows.Forms.Label();
			this.lblLoggedUser = new System.Windows.Forms.Label();
			this.pbUser = new System.Windows.Forms.PictureBox();
			this.pbImage = new System.Windows.Forms.PictureBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.pnlTopContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTopContainer
			// 
			// The banner starts 64 pixels above the form, so only its lower 72 pixels show; the
			// derived designers place their controls in those coordinates.
			this.pnlTopContainer.BackColor = System.Drawing.Color.White;
			this.pnlTopContainer.Controls.Add(this.pbImage);
			this.pnlTopContainer.Controls.Add(this.lblSubTitle);
			this.pnlTopContainer.Controls.Add(this.lblLoggedUser);
			this.pnlTopContainer.Controls.Add(this.pbUser);
			this.pnlTopContainer.Controls.Add(this.pnlTopBorder);
			this.pnlTopContainer.Location = new System.Drawing.Point(0, -64);
			this.pnlTopContainer.Name = "pnlTopContainer";
			this.pnlTopContainer.Size = new System.Drawing.Size(552, 136);
			this.pnlTopContainer.TabIndex = 2;
			// 
			// pnlTopBorder
			// 
			this.pnlTopBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(106)), ((System.Byte)(179)));
			this.pnlTopBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTopBorder.Location = new System.Drawing.Point(0, 124);
			this.pnlTopBorder.Name = "pnlTopBorder";
			this.pnlTopBorder.Size = new System.Drawing.Size(552, 12);
			this.pnlTopBorder.TabIndex = 0;
			// 
			// pbImage
			// 
			this.pbImage.Location = new System.Drawing.Point(8, 72);
			this.pbImage.Name = "pbImage";
			this.pbImage.Size = new System.Drawing.Size(40, 40);
			this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbImage.TabIndex = 1;
			this.pbImage.TabStop = false;
			// 
			// lblSubTitle
			// 
			this.lblSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblSubTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(106)), ((System.Byte)(179)));
			this.lblSubTitle.Location = new System.Drawing.Point(56, 72);
			this.lblSubTitle.Name = "lblSubTitle";
			this.lblSubTitle.Size = new System.Drawing.Size(360, 22);
			this.lblSubTitle.TabIndex = 2;
			// 
			// lblLoggedUser
			// 
			this.lblLoggedUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.lblLoggedUser.Location = new System.Drawing.Point(256, 98);
			this.lblLoggedUser.Name = "lblLoggedUser";
			this.lblLoggedUser.Size = new System.Drawing.Size(168, 16);
			this.lblLoggedUser.TabIndex = 3;
			this.lblLoggedUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbUser
			// 
			this.pbUser.Location = new System.Drawing.Point(432, 90);
			this.pbUser.Name = "pbUser";
			this.pbUser.Size = new System.Drawing.Size(24, 24);
			this.pbUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbUser.TabIndex = 4;
			this.pbUser.TabStop = false;
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(106)), ((System.Byte)(179)));
			this.pnlBottom.Controls.Add(this.cmdOk);
			this.pnlBottom.Controls.Add(this.cmdCancel);
			this.pnlBottom.Location = new System.Drawing.Point(-14, 368);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(552, 36);
			this.pnlBottom.TabIndex = 3;
			// 
			// cmdOk
			// 
			this.cmdOk.BackColor = System.Drawing.Color.White;
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdOk.Location = new System.Drawing.Point(253, 7);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(95, 24);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "&OK";
			this.cmdOk.UseVisualStyleBackColor = false;
			// 
			// cmdCancel
			// 
			this.cmdCancel.BackColor = System.Drawing.Color.White;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancel.Location = new System.Drawing.Point(365, 7);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(95, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.UseVisualStyleBackColor = false;
			// 
			// UIDialogBase
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(254)));
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(464, 403);
			this.Controls.Add(this.pnlTopContainer);
			this.Controls.Add(this.pnlBottom);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UIDialogBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.pnlTopContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Shows the signed-in user in the banner. Without a session (design time, or before
		/// login) the label stays as the derived designer left it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// Skipped in the designer, where no session exists.
			if (!this.DesignMode)
			{
				try
				{
					if (UserSessionManager.CurrentInstance.DocService.CurrentUser != null)
					{
						this.lblLoggedUser.Text = UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId;
					}
				}
				catch (Exception ex)
				{
					LogFunctions.WriteLog(ex, false);
				}
			}
			// Raising Load last means derived Load handlers run after the user name is set.
			base.OnLoad(e);
		}
	}
}
