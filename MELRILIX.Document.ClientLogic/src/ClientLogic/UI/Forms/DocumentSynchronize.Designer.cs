namespace MELRILIX.Document.ClientLogic.UI.Forms
{
    sealed partial class DocumentSynchronize
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentSynchronize));
            this.grdDocument = new DevExpress.XtraGrid.GridControl();
            this.dsDocumentData1 = new MELRILIX.Document.ClientLogic.DataSets.dsDocumentData();
            this.grdView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUploadFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocumentGuid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pnlTopContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDocumentData1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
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
            // 
            // grdDocument
            // 
            resources.ApplyResources(this.grdDocument, "grdDocument");
            this.grdDocument.DataSource = this.dsDocumentData1;
            // 
            // grdDocument.EmbeddedNavigator
            // 
            this.grdDocument.EmbeddedNavigator.Name = "";
            this.grdDocument.MainView = this.grdView1;
            this.grdDocument.Name = "grdDocument";
            this.grdDocument.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHyperLinkEdit1});
            this.grdDocument.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdView1});
            // 
            // dsDocumentData1
            // 
            this.dsDocumentData1.DataSetName = "dsDocumentData";
            this.dsDocumentData1.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsDocumentData1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grdView1
            // 
            this.grdView1.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.grdView1.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.grdView1.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.grdView1.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.ColumnFilterButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdView1.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.grdView1.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.grdView1.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.grdView1.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.grdView1.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(190)))), ((int)(((byte)(243)))));
            this.grdView1.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.grdView1.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.ColumnFilterButtonActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.grdView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.grdView1.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.grdView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.grdView1.Appearance.Empty.Options.UseBackColor = true;
            this.grdView1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(254)))));
            this.grdView1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.grdView1.Appearance.EvenRow.Options.UseForeColor = true;
            this.grdView1.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.grdView1.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.grdView1.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.grdView1.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.grdView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.grdView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.grdView1.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.grdView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.grdView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            this.grdView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.grdView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdView1.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.grdView1.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.grdView1.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.grdView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdView1.Appearance.FooterPanel.Options.UseBackColor = true;
            this.grdView1.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.grdView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.grdView1.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.grdView1.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.grdView1.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.GroupButton.Options.UseBackColor = true;
            this.grdView1.Appearance.GroupButton.Options.UseBorderColor = true;
            this.grdView1.Appearance.GroupButton.Options.UseForeColor = true;
            this.grdView1.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.grdView1.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.grdView1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.GroupFooter.Options.UseBackColor = true;
            this.grdView1.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.grdView1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.grdView1.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.grdView1.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.grdView1.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.grdView1.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.grdView1.Appearance.GroupRow.Options.UseBorderColor = true;
            this.grdView1.Appearance.GroupRow.Options.UseFont = true;
            this.grdView1.Appearance.GroupRow.Options.UseForeColor = true;
            this.grdView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(153)))), ((int)(((byte)(228)))));
            this.grdView1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(251)))));
            this.grdView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdView1.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.grdView1.Appearance.HorzLine.Options.UseBackColor = true;
            this.grdView1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.grdView1.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.OddRow.Options.UseBackColor = true;
            this.grdView1.Appearance.OddRow.Options.UseForeColor = true;
            this.grdView1.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.grdView1.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(129)))), ((int)(((byte)(185)))));
            this.grdView1.Appearance.Preview.Options.UseBackColor = true;
            this.grdView1.Appearance.Preview.Options.UseForeColor = true;
            this.grdView1.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.grdView1.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.grdView1.Appearance.Row.Options.UseBackColor = true;
            this.grdView1.Appearance.Row.Options.UseForeColor = true;
            this.grdView1.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.grdView1.Appearance.RowSeparator.Options.UseBackColor = true;
            this.grdView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(126)))), ((int)(((byte)(217)))));
            this.grdView1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.grdView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdView1.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.grdView1.Appearance.VertLine.Options.UseBackColor = true;
            this.grdView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.grdView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUploadFlag,
            this.colClientId,
            this.colClientName,
            this.colDisplayName,
            this.colErrorMessage,
            this.colDocumentGuid});
            this.grdView1.GridControl = this.grdDocument;
            this.grdView1.Images = this.imgList;
            this.grdView1.Name = "grdView1";
            this.grdView1.OptionsCustomization.AllowColumnMoving = false;
            this.grdView1.OptionsCustomization.AllowFilter = false;
            this.grdView1.OptionsMenu.EnableColumnMenu = false;
            this.grdView1.OptionsMenu.EnableFooterMenu = false;
            this.grdView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.grdView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.grdView1.OptionsSelection.MultiSelect = true;
            this.grdView1.OptionsView.ShowFilterPanel = false;
            this.grdView1.OptionsView.ShowFooter = true;
            this.grdView1.OptionsView.ShowGroupPanel = false;
            this.grdView1.PaintStyleName = "Office2003";
            // 
            // colUploadFlag
            // 
            this.colUploadFlag.FieldName = "UploadFlag";
            resources.ApplyResources(this.colUploadFlag, "colUploadFlag");
            this.colUploadFlag.Name = "colUploadFlag";
            // 
            // colClientId
            // 
            resources.ApplyResources(this.colClientId, "colClientId");
            this.colClientId.FieldName = "ClientId";
            this.colClientId.Name = "colClientId";
            this.colClientId.OptionsColumn.AllowEdit = false;
            // 
            // colClientName
            // 
            resources.ApplyResources(this.colClientName, "colClientName");
            this.colClientName.FieldName = "ClientName";
            this.colClientName.Name = "colClientName";
            this.colClientName.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayName
            // 
            resources.ApplyResources(this.colDisplayName, "colDisplayName");
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.OptionsColumn.AllowEdit = false;
            // 
            // colErrorMessage
            // 
            resources.ApplyResources(this.colErrorMessage, "colErrorMessage");
            this.colErrorMessage.FieldName = "ErrorMessage";
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.OptionsColumn.AllowEdit = false;
            // 
            // colDocumentGuid
            // 
            resources.ApplyResources(this.colDocumentGuid, "colDocumentGuid");
            this.colDocumentGuid.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.colDocumentGuid.FieldName = "DocumentGuid";
            this.colDocumentGuid.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colDocumentGuid.Name = "colDocumentGuid";
            this.colDocumentGuid.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.Caption = "Edit";
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.Click += new System.EventHandler(this.repositoryItemHyperLinkEdit1_Click);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            // 
            // DocumentSynchronize
            // 
            this.AcceptButton = this.cmdOk;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grdDocument);
            this.Name = "DocumentSynchronize";
            this.Load += new System.EventHandler(this.DocumentSynchronize_Load);
            this.Controls.SetChildIndex(this.pnlTopContainer, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.grdDocument, 0);
            this.pnlTopContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUser)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDocumentData1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl grdDocument;
        private DevExpress.XtraGrid.Views.Grid.GridView grdView1;
        private DataSets.dsDocumentData dsDocumentData1;
        private System.Windows.Forms.ImageList imgList;
        private DevExpress.XtraGrid.Columns.GridColumn colDocumentGuid;
        private DevExpress.XtraGrid.Columns.GridColumn colClientId;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraGrid.Columns.GridColumn colUploadFlag;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
    }
}
