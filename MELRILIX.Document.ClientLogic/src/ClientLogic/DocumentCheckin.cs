/*
 * Checks in one or more checked-out documents through a dialog. On load it fetches local metadata
 * for the first document and fills the read-only labels and input fields. On Check In, it loops
 * over every document: it fetches the document's metadata, builds the checked-out file path and
 * calls CheckInDocument with the shared comment, e-mail list and local-copy flag. It then copies
 * the returned metadata into that document's entity and marks it offline or online. Failures are
 * collected per document and shown in one message before the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.PfxDocument;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Utility;

namespace MELRILIX.Document.ClientLogic
{
	/// <summary>
	/// Summary description for DocumentCheckin.
	/// </summary>
	public sealed class DocumentCheckin : UIDialogBase
	{
		/// <summary>
		/// Shared by the load and click handlers and overwritten for each document in the loop; the
		/// catch blocks read its DisplayName to name the failed document.
		/// </summary>
		Services.Entity.MetadataEntity _metaDataEntity = null;
		#region Local Member Variables
		string _filePath = string.Empty;
		private System.Windows.Forms.CheckBox chkSaveLocalCopy;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Entities passed in by the caller; the load handler reads element 0, so at least one is
		/// expected, and cmdOk_Click updates each one in place.
		/// </summary>
		DocumentEntity[] _document = null;
		private System.Windows.Forms.Label lblDocName;
		private System.Windows.Forms.TextBox lblFileName;
		private System.Windows.Forms.Label lblVer;
		private System.Windows.Forms.Label lblCrby;
		private System.Windows.Forms.Label lblchkoutby;
		private System.Windows.Forms.Label lblchkouton;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCreatedBy;
		private System.Windows.Forms.Label lblCheckedOutBy;
		private System.Windows.Forms.Label lblCheckedOutOn;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmaidID;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Panel pnlLogo;
		private System.Windows.Forms.Label lblComments;
		#endregion //Local Member Variables
		/// <summary>
		/// Default Constructor
		/// </summary>
		public DocumentCheckin(DocumentEntity [] document)
		{
			InitializeComponent();
			_document=	document;
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocumentCheckin));
			this.pnlLogo = new System.Windows.Forms.Panel();
			this.lblDocName = new System.Windows.Forms.Label();
			this.lblFileName = new System.Windows.Forms.TextBox();
			this.lblVer = new System.Windows.Forms.Label();
			this.lblCrby = new System.Windows.Forms.Label();
			this.lblchkoutby = new System.Windows.Forms.Label();
			this.lblchkouton = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCreatedBy = new System.Windows.Forms.Label();
			this.lblCheckedOutBy = new System.Windows.Forms.Label();
			this.lblCheckedOutOn = new System.Windows.Forms.Label();
			this.lblComments = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmaidID = new System.Windows.Forms.TextBox();
			this.chkSaveLocalCopy = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(365, 7);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 1;
			// 
			// lblLoggedUser
			// 
			this.lblLoggedUser.Location = new System.Drawing.Point(260, 88);
			this.lblLoggedUser.Name = "lblLoggedUser";
			// 
			// pnlTopContainer
			// 
			this.pnlTopContainer.Location = new System.Drawing.Point(0, -64);
			this.pnlTopContainer.Name = "pnlTopContainer";
			this.pnlTopContainer.Size = new System.Drawing.Size(552, 136);
			// 
			// pbUser
			// 
			this.pbUser.Location = new System.Drawing.Point(432, 80);
			this.pbUser.Name = "pbUser";
			// 
			// lblSubTitle
			// 
			this.lblSubTitle.Name = "lblSubTitle";
			this.lblSubTitle.Text = "Check In Document";
			// 
			// pnlTopBorder
			// 
			this.pnlTopBorder.Name = "pnlTopBorder";
			this.pnlTopBorder.Size = new System.Drawing.Size(552, 12);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(253, 7);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "C&heck In";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Location = new System.Drawing.Point(-14, 368);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.TabIndex = 4;
			// 
			// pbImage
			// 
			this.pbImage.Name = "pbImage";
			// 
			// pnlLogo
			// 
			this.pnlLogo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(54)), ((System.Byte)(106)), ((System.Byte)(179)));
			this.pnlLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLogo.BackgroundImage")));
			this.pnlLogo.Location = new System.Drawing.Point(0, 0);
			this.pnlLogo.Name = "pnlLogo";
			this.pnlLogo.Size = new System.Drawing.Size(576, 12);
			this.pnlLogo.TabIndex = 18;
			// 
			// lblDocName
			// 
			this.lblDocName.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblDocName.Location = new System.Drawing.Point(9, 87);
			this.lblDocName.Name = "lblDocName";
			this.lblDocName.Size = new System.Drawing.Size(101, 16);
			this.lblDocName.TabIndex = 19;
			this.lblDocName.Text = "Document Name";
			// 
			// lblFileName
			// 
			this.lblFileName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(254)));
			this.lblFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblFileName.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblFileName.Location = new System.Drawing.Point(114, 86);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.ReadOnly = true;
			this.lblFileName.Size = new System.Drawing.Size(328, 13);
			this.lblFileName.TabIndex = 19;
			this.lblFileName.Text = "";
			// 
			// lblVer
			// 
			this.lblVer.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblVer.Location = new System.Drawing.Point(9, 112);
			this.lblVer.Name = "lblVer";
			this.lblVer.Size = new System.Drawing.Size(101, 16);
			this.lblVer.TabIndex = 19;
			this.lblVer.Text = "Version";
			// 
			// lblCrby
			// 
			this.lblCrby.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblCrby.Location = new System.Drawing.Point(9, 135);
			this.lblCrby.Name = "lblCrby";
			this.lblCrby.Size = new System.Drawing.Size(101, 16);
			this.lblCrby.TabIndex = 19;
			this.lblCrby.Text = "Created By";
			// 
			// lblchkoutby
			// 
			this.lblchkoutby.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblchkoutby.Location = new System.Drawing.Point(9, 184);
			this.lblchkoutby.Name = "lblchkoutby";
			this.lblchkoutby.Size = new System.Drawing.Size(101, 16);
			this.lblchkoutby.TabIndex = 19;
			this.lblchkoutby.Text = "Checked Out By";
			// 
			// lblchkouton
			// 
			this.lblchkouton.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblchkouton.Location = new System.Drawing.Point(9, 160);
			this.lblchkouton.Name = "lblchkouton";
			this.lblchkouton.Size = new System.Drawing.Size(101, 16);
			this.lblchkouton.TabIndex = 19;
			this.lblchkouton.Text = "Checked Out On";
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblVersion.Location = new System.Drawing.Point(114, 112);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(318, 16);
			this.lblVersion.TabIndex = 19;
			// 
			// lblCreatedBy
			// 
			this.lblCreatedBy.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblCreatedBy.Location = new System.Drawing.Point(114, 135);
			this.lblCreatedBy.Name = "lblCreatedBy";
			this.lblCreatedBy.Size = new System.Drawing.Size(318, 16);
			this.lblCreatedBy.TabIndex = 19;
			// 
			// lblCheckedOutBy
			// 
			this.lblCheckedOutBy.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblCheckedOutBy.Location = new System.Drawing.Point(114, 184);
			this.lblCheckedOutBy.Name = "lblCheckedOutBy";
			this.lblCheckedOutBy.Size = new System.Drawing.Size(318, 16);
			this.lblCheckedOutBy.TabIndex = 19;
			// 
			// lblCheckedOutOn
			// 
			this.lblCheckedOutOn.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblCheckedOutOn.Location = new System.Drawing.Point(114, 160);
			this.lblCheckedOutOn.Name = "lblCheckedOutOn";
			this.lblCheckedOutOn.Size = new System.Drawing.Size(318, 16);
			this.lblCheckedOutOn.TabIndex = 20;
			// 
			// lblComments
			// 
			this.lblComments.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblComments.Location = new System.Drawing.Point(9, 208);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(101, 16);
			this.lblComments.TabIndex = 0;
			this.lblComments.Text = "Co&mments";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(114, 208);
			this.txtDescription.MaxLength = 200;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(328, 48);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.Text = "";
			// 
			// lblEmail
			// 
			this.lblEmail.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.lblEmail.Location = new System.Drawing.Point(9, 263);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(53, 16);
			this.lblEmail.TabIndex = 2;
			this.lblEmail.Text = "&E-mail";
			// 
			// txtEmaidID
			// 
			this.txtEmaidID.Location = new System.Drawing.Point(114, 263);
			this.txtEmaidID.MaxLength = 200;
			this.txtEmaidID.Multiline = true;
			this.txtEmaidID.Name = "txtEmaidID";
			this.txtEmaidID.Size = new System.Drawing.Size(328, 48);
			this.txtEmaidID.TabIndex = 3;
			this.txtEmaidID.Text = "";
			// 
			// chkSaveLocalCopy
			// 
			this.chkSaveLocalCopy.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkSaveLocalCopy.Location = new System.Drawing.Point(114, 335);
			this.chkSaveLocalCopy.Name = "chkSaveLocalCopy";
			this.chkSaveLocalCopy.Size = new System.Drawing.Size(125, 16);
			this.chkSaveLocalCopy.TabIndex = 4;
			this.chkSaveLocalCopy.Text = "&Save Local Copy";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Bitstream Vera Sans", 8F);
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(115, 314);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Specify additional email with semicolon (;) as delimiter";
			// 
			// DocumentCheckin
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(251)), ((System.Byte)(254)));
			this.ClientSize = new System.Drawing.Size(464, 403);
			this.Controls.Add(this.chkSaveLocalCopy);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblCheckedOutOn);
			this.Controls.Add(this.lblDocName);
			this.Controls.Add(this.pnlLogo);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.lblVer);
			this.Controls.Add(this.lblCrby);
			this.Controls.Add(this.lblchkoutby);
			this.Controls.Add(this.lblchkouton);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblCreatedBy);
			this.Controls.Add(this.lblCheckedOutBy);
			this.Controls.Add(this.lblComments);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.txtEmaidID);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DocumentCheckin";
			this.Text = "Check In Document";
			this.Load += new System.EventHandler(this.DocumentCheckin_Load);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.txtEmaidID, 0);
			this.Controls.SetChildIndex(this.lblEmail, 0);
			this.Controls.SetChildIndex(this.lblComments, 0);
			this.Controls.SetChildIndex(this.lblCheckedOutBy, 0);
			this.Controls.SetChildIndex(this.lblCreatedBy, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.lblchkouton, 0);
			this.Controls.SetChildIndex(this.lblchkoutby, 0);
			this.Controls.SetChildIndex(this.lblCrby, 0);
			this.Controls.SetChildIndex(this.lblVer, 0);
			this.Controls.SetChildIndex(this.lblFileName, 0);
			this.Controls.SetChildIndex(this.pnlLogo, 0);
			this.Controls.SetChildIndex(this.lblDocName, 0);
			this.Controls.SetChildIndex(this.lblCheckedOutOn, 0);
			this.Controls.SetChildIndex(this.txtDescription, 0);
			this.Controls.SetChildIndex(this.pnlTopContainer, 0);
			this.Controls.SetChildIndex(this.pnlBottom, 0);
			this.Controls.SetChildIndex(this.chkSaveLocalCopy, 0);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Inherit the Disposing event
		/// </summary>
		/// <param name="disposing"></param>
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Fill the controls with the metadata of the document.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DocumentCheckin_Load(object sender, System.EventArgs e)
		{
			try
			{
				_metaDataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadataLocal(_document[0].OfficeId, _document[0].DocumentGuid);
				// With several documents, one comment, e-mail list and local-copy flag apply to
				// all of them, so the per-document fields are blanked; Checked Out By still shows
				// the first document's user.
				if(_document.Length > 1)
				{
					lblFileName.Text = string.Empty;
					lblVersion.Text =string.Empty;
					lblCreatedBy.Text =string.Empty;
					lblCheckedOutOn.Text = string.Empty;
					
					txtDescription.Text = string.Empty;
					txtEmaidID.Text = string.Empty;
					chkSaveLocalCopy.Checked = false;
				}
				else
				{	lblFileName.Text = _metaDataEntity.DisplayName;
					lblVersion.Text = _metaDataEntity.Version.ToString();
					lblCreatedBy.Text = _metaDataEntity.ModifiedUser;
					lblCheckedOutOn.Text = _metaDataEntity.CheckedoutDate.ToString("g");
					
					txtDescription.Text = string.Empty;
					txtEmaidID.Text = _metaDataEntity.Emails;
					// The box is ticked only when the SaveLocalCopy bit is set in State.
					chkSaveLocalCopy.Checked =((_metaDataEntity.State & DocumentState.SaveLocalCopy)== DocumentState.SaveLocalCopy) ? true :false;
				}
				
				lblCheckedOutBy.Text = _metaDataEntity.CheckedoutUser;
				
				// Set the cursor to the comments field
				txtDescription.Select();	
			}
			catch(Exception ex)
			{
				// A load failure is only logged, so the dialog still opens with whatever fields
				// were already filled.
				LogFunctions.WriteLog(ex);
			}	
		}
		/// <summary>
		/// Checkin the document and update the metadata accordingly
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			string documentsCannotCheckin = string.Empty;
			
			try
			{
					
				GeneralFunctions generalfunctions = new GeneralFunctions();
				for(int ctr=0; ctr<_document.Length; ctr++)
				{
					try
					{
						_metaDataEntity = UserSessionManager.CurrentInstance.DocService.GetMetadataLocal(_document[ctr].OfficeId, _document[ctr].DocumentGuid);
						// The file sent for check-in is located from the user's checkout folder,
						// the document GUID and its display name.
						string filePath =GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath,_metaDataEntity.DocumentGuid,_metaDataEntity.DisplayName); 
						
						// The metadata returned by the service replaces the fetched copy and is
						// what gets written back to the entity.
						_metaDataEntity = UserSessionManager.CurrentInstance.DocService.CheckInDocument(_metaDataEntity.OfficeId,_metaDataEntity.DocumentGuid, txtDescription.Text.Trim(), txtEmaidID.Text.Trim(), filePath, chkSaveLocalCopy.Checked,false);
						// Size is divided by 1024 and rounded up before it is copied, so 1500
						// becomes 2 and 1024 stays 1.
						_metaDataEntity.Size= Convert.ToInt32(Math.Ceiling(_metaDataEntity.Size / 1024.0));
						GeneralFunctions.CreateDocumentEntity(_metaDataEntity, _document[ctr]);
						
						// The document stays offline when a local copy is kept or when the service
						// is disconnected.
						if (chkSaveLocalCopy.Checked || UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Disconnected)
						{
							_document[ctr].DocumentMode = DocumentMode.Offline;
						}
						else
						{
							_document[ctr].DocumentMode = DocumentMode.Online;
						}
					}
					catch(ApplicationException appEx)
					{
						// An ApplicationException adds both the document name and its message; any
						// other exception adds only the name.
						documentsCannotCheckin = documentsCannotCheckin + "\n\t- "+_metaDataEntity.DisplayName;
						documentsCannotCheckin = documentsCannotCheckin +"\n " +  appEx.Message + "\n";
						LogFunctions.WriteLog(appEx,false);
					}
					catch(Exception ex)
					{
						documentsCannotCheckin = documentsCannotCheckin + "\n\t- "+_metaDataEntity.DisplayName;
						LogFunctions.WriteLog(ex,false);
					}
				}
				// Failed documents do not stop the loop; they are listed together and the dialog
				// closes either way.
				if(documentsCannotCheckin!=string.Empty)
				{
					MessageBox.Show("The following documents cannot be Checked In:"+"\n"+documentsCannotCheckin,"Document Check In",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				}
				Close();
			}
			catch(Exception ex)
			{
				LogFunctions.WriteLog(ex,false);
				if(ex.InnerException != null)
				{
					MessageBox.Show(ex.InnerException.Message,"Document Check In",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				}
				// Setting DialogResult to None keeps the dialog open after an unexpected failure;
				// the inner exception's message is shown only when one exists.
				DialogResult = DialogResult.None;
			}
		}
		/// <summary>
		/// Check its is Escape if but close the dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DocumentCheckin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape closes the dialog without checking anything in.
			if(e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}
	}
}
