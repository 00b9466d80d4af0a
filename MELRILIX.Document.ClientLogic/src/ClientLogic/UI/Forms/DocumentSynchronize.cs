/*
 * Shows documents whose synchronization failed and lets the user edit or reselect them for another
 * attempt. The constructor copies each sync result's metadata, plus its sync message, into a new
 * MetadataEntity table and binds the grid to it. The Edit hyperlink opens DocumentMetadataEdit on
 * the focused row, turns the edited row back into a MetadataEntity with ConvertDatarowToMetaData
 * and saves it locally. The Synchronize button gathers every row whose UploadFlag is checked into
 * UpdatedDocumentList, which the caller reads after the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Forms
{
	/// <summary>
	/// This form is supposed to show all the documents which failed during synchronizing. When the
	/// synchronize button is clicked for the first time, the system tries to synchronize all the
	/// documents. If there are any documents which failed during synchronize, this dialog box is
	/// displayed with all the documents and their corresponding error messages. So that, the user
	/// can re-try to synchronize those documents individually or all at once.
	/// </summary>
    sealed partial class DocumentSynchronize : UIDialogBase
	{
        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent has created the grid
        /// before it is rebound here.
        /// </summary>
        public DocumentSynchronize(SyncDocumentEntityList documentErrorList) :
            this()
        {
            // Any exception is logged and swallowed, so the dialog still opens. In that case the
            // grid keeps the designer-bound dataset, and rows added before the failure are not
            // shown.
            try
            {
                int i;
                // A fresh table is built rather than filling dsDocumentData1, and it replaces the
                // designer data source at the end.
                DataSets.dsDocumentData.MetadataEntityDataTable table = new
                    DataSets.dsDocumentData.MetadataEntityDataTable();

                // An empty list gives an empty grid, and clicking Synchronize then shows the "No
                // Documents found." message.
                for (i = 0; i < documentErrorList.Count; i++)
                {
                    DataSets.dsDocumentData.MetadataEntityRow dataRow = table.NewMetadataEntityRow();

                    MetadataEntity metaEntity =
                        documentErrorList[i].Metadata;

                    dataRow.AccountId = metaEntity.AccountId;
                    dataRow.FirmName = metaEntity.FirmName;
                    // Guids and PublishArea are stored as strings. ConvertDatarowToMetaData parses
                    // them back with new Guid(...) when a row is edited or sent.
                    dataRow.DocumentGuid = metaEntity.DocumentGuid.ToString();
                    dataRow.OfficeId = metaEntity.OfficeId;
                    dataRow.OfficeName = metaEntity.OfficeName;
                    dataRow.OrganizationCode = metaEntity.OrganizationCode;
                    dataRow.OrganizationName = metaEntity.OrganizationName;
                    dataRow.ClientGuid = metaEntity.ClientGuid.ToString();
                    dataRow.ClientId = metaEntity.ClientId;
                    dataRow.ClientName = metaEntity.ClientName;
                    dataRow.HasPortal = metaEntity.HasPortal;
                    dataRow.ProjectGuid = metaEntity.ProjectGuid.ToString();
                    dataRow.ProjectId = metaEntity.ProjectId;
                    dataRow.ProjectName = metaEntity.ProjectName;
                    dataRow.ProjectBudgetEndDate = metaEntity.ProjectBudgetEndDate;
                    dataRow.DocumentPath = metaEntity.DocumentPath;
                    dataRow.FileName = metaEntity.FileName;
                    dataRow.DisplayName = metaEntity.DisplayName;
                    dataRow.Version = metaEntity.Version;
                    dataRow.Emails = metaEntity.Emails;
                    dataRow.ClassCode = metaEntity.ClassCode;
                    dataRow.ClassName = metaEntity.ClassName;
                    dataRow.SubclassCode = metaEntity.SubclassCode;
                    dataRow.SubclassName = metaEntity.SubclassName;
                    dataRow.ExpirationDate = metaEntity.ExpirationDate;
                    dataRow.ExpectedReturn = metaEntity.ExpectedReturn;
                    dataRow.Keywords = metaEntity.Keywords;
                    dataRow.Description = metaEntity.Description;
                    dataRow.Year = metaEntity.Year;
                    // Status and State are stored as ints. ConvertDatarowToMetaData casts them
                    // back to DocumentStatus and DocumentState.
                    dataRow.Status = (int)metaEntity.Status;
                    dataRow.CreatedUser = metaEntity.CreatedUser;
                    dataRow.CreatedDate = metaEntity.CreatedDate;
                    dataRow.ModifiedUser = metaEntity.ModifiedUser;
                    dataRow.LastModified = metaEntity.LastModified;
                    dataRow.CheckedoutUser = metaEntity.CheckedoutUser;
                    dataRow.CheckedoutDate = metaEntity.CheckedoutDate;
                    dataRow.State = (int)metaEntity.State;
                    dataRow.UploadFlag = metaEntity.UploadFlag;
                    dataRow.IsPublished = metaEntity.IsPublished;
                    dataRow.LastDownloaded = metaEntity.LastDownloaded;
                    dataRow.PublishArea = metaEntity.PublishArea.ToString();
                    dataRow.CabinetCode = metaEntity.CabinetCode;
                    dataRow.FolderCode = metaEntity.FolderCode;
                    dataRow.PublishComments = metaEntity.PublishComments;
                    dataRow.Size = metaEntity.Size;
                    dataRow.DirectoryCode = metaEntity.DirectoryCode;
                    // The failure text comes from the sync result, not the metadata, and fills the
                    // grid's ErrorMessage column.
                    dataRow.ErrorMessage = documentErrorList[i].SyncMessage;
                    dataRow.SourceFilename = metaEntity.SourceFileName;
                    table.AddMetadataEntityRow(dataRow);
                }

                // Assigning the table directly swaps out the designer binding. GetDataRow
                // therefore returns rows of this table.
                grdDocument.DataSource = table;
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
        }//constructor

		/// <summary>
		/// Constructor!
		/// </summary>
        public DocumentSynchronize() { InitializeComponent(); }//constructor

		/// <summary>
		/// Stays null until a Synchronize click reaches its final assignment.
		/// </summary>
		private MetadataEntityList _updatedDocumentList = null;
        /// <summary>
        /// The list of documents with updated metadata.
        /// </summary>
        public MetadataEntityList UpdatedDocumentList
        {
            get { return _updatedDocumentList; }
            set { _updatedDocumentList = value; }
        }//UpdatedDocumentList

		/// <summary>
		/// Loads this dialog box and renames the form's controls according to the configuration
		/// file.
		/// </summary>
        private void DocumentSynchronize_Load(object sender, EventArgs e)
        {
            // Fixed positions override the layout applied from resources, placing both buttons on
            // the same row of the bottom panel.
            cmdOk.Location = new Point(560, 7);

            cmdCancel.Location = new Point(696, 7);

            // The leading "&" makes the first character of the configured word an Alt-key shortcut
            // for the button.
            cmdOk.Text = "&" + GeneralFunctions.GetConversionValue("Synchronize");

            this.Text = GeneralFunctions.GetConversionValue("Synchronize");

            lblSubTitle.Text = GeneralFunctions.GetConversionValue("Synchronize") +
                " Documents";
        }//DocumentSynchronize_Load

		/// <summary>
		/// Opens the DocumentMetadataEdit dialog box so the user can update the selected
		/// document's metadata, when the edit hyperlink is clicked.
		/// </summary>
        private void repositoryItemHyperLinkEdit1_Click(object sender, EventArgs e)
        {
            // Exceptions from editing, converting or saving are logged here instead of reaching
            // the grid's event dispatch.
            try
            {
                EditRecord();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
        }//repositoryItemHyperLinkEdit1_Click

        /// <summary>
        /// Opens the DocumentMetadataEdit dialog box so the user can update the selected
        /// document's metadata.
        /// </summary>
        private void EditRecord()
        {
            //This variable is used to save the current name of the document.
            string oldName = string.Empty;
            // Holds the name the user chose while the entity is saved under its old name, so it
            // can be passed to the rename call.
            string oldSelectedName = string.Empty;

            DocumentMetadataEdit dlg = new DocumentMetadataEdit();

            // Only the focused row is edited, even though the grid allows multi-select.
            DataRow drGridCurrent = grdView1.GetDataRow(grdView1.FocusedRowHandle);

            // The name is captured before the dialog runs, so a change can be detected after it
            // closes.
            oldName = drGridCurrent["DisplayName"].ToString();

            dlg.InitData(drGridCurrent);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The edited values come from the dialog's own row. Nothing shown here writes them
                // back into the grid row.
                var updatedRow = dlg.UpdatedRow;

                MetadataEntity eMeta = ConvertDatarowToMetaData(updatedRow);

                // Passed by ref, so the Status and DisplayName checks below read whatever the
                // service leaves in eMeta.
                UserSessionManager.CurrentInstance.DocService.UpdateMetadataLocal(ref eMeta);

                // For a checked-in document whose name changed, the metadata is saved again under
                // the old name and the new name is applied through the rename call. For example,
                // with oldName "Report" and the new name "Report Final": save as "Report Final",
                // save as "Report", then RenameDocumentLocal(..., "Report Final", ...).
                if (eMeta.Status == DocumentStatus.CheckedIn && oldName != eMeta.DisplayName)
                {
                    oldSelectedName = eMeta.DisplayName;
                    eMeta.DisplayName = oldName;

                    UserSessionManager.CurrentInstance.DocService.UpdateMetadataLocal(ref eMeta);

                    UserSessionManager.CurrentInstance.DocService.RenameDocumentLocal(
                        eMeta.OfficeId, eMeta.DocumentGuid, oldSelectedName,
                        eMeta.Description);
                }
            }
		}//EditRecord

        /// <summary>
        /// Rebuilds a MetadataEntity from a grid row, the inverse of the constructor's copy. Value
        /// columns are unboxed with direct casts, so a DBNull or differently typed value throws
        /// InvalidCastException. A guid column that doesn't parse throws FormatException. Both
        /// reach the caller's catch and are logged.
        /// </summary>
        private MetadataEntity ConvertDatarowToMetaData(DataRow dr)
        {
            var eMeta = new MetadataEntity();

            eMeta.AccountId = (int)dr["AccountId"];
            eMeta.FirmName = dr["FirmName"].ToString();
            eMeta.DocumentGuid = new Guid(dr["DocumentGuid"].ToString());
            eMeta.OfficeId = (int)dr["OfficeId"];
            eMeta.OfficeName = dr["OfficeName"].ToString();
            eMeta.OrganizationCode = dr["OrganizationCode"].ToString();
            eMeta.OrganizationName = dr["OrganizationName"].ToString();
            eMeta.ClientGuid = new Guid(dr["ClientGuid"].ToString());
            eMeta.ClientId = dr["ClientId"].ToString();
            eMeta.ClientName = dr["ClientName"].ToString();
            eMeta.HasPortal = (bool)dr["HasPortal"];
            eMeta.ProjectGuid = new Guid(dr["ProjectGuid"].ToString());
            eMeta.ProjectId = dr["ProjectId"].ToString();
            eMeta.ProjectName = dr["ProjectName"].ToString();
            eMeta.ProjectBudgetEndDate = (DateTime)dr["ProjectBudgetEndDate"];
            eMeta.DocumentPath = dr["DocumentPath"].ToString();
            eMeta.FileName = dr["FileName"].ToString();
            eMeta.DisplayName = dr["DisplayName"].ToString();
            eMeta.SourceFileName = dr["SourceFilename"].ToString();
            eMeta.Version = (short)dr["Version"];
            eMeta.Emails = dr["Emails"].ToString();
            eMeta.ClassCode = (int)dr["ClassCode"];
            eMeta.ClassName = dr["ClassName"].ToString();
            eMeta.SubclassCode = (int)dr["SubclassCode"];
            eMeta.SubclassName = dr["SubclassName"].ToString();
            eMeta.ExpirationDate = (DateTime)dr["ExpirationDate"];
            eMeta.ExpectedReturn = (DateTime)dr["ExpectedReturn"];
            eMeta.Keywords = dr["Keywords"].ToString();
            eMeta.Description = dr["Description"].ToString();
            eMeta.Year = dr["Year"].ToString();
            // Works because the constructor stored Status as an int, which unboxes directly to the
            // int-based enum.
            eMeta.Status = (DocumentStatus)dr["Status"];
            eMeta.CreatedUser = dr["CreatedUser"].ToString();
            eMeta.CreatedDate = (DateTime)dr["CreatedDate"];
            eMeta.ModifiedUser = dr["ModifiedUser"].ToString();
            eMeta.LastModified = (DateTime)dr["LastModified"];
            eMeta.CheckedoutUser = dr["CheckedoutUser"].ToString();
            eMeta.CheckedoutDate = (DateTime)dr["CheckedoutDate"];
            eMeta.State = (DocumentState)dr["State"];
            eMeta.UploadFlag = (bool)dr["UploadFlag"];
            eMeta.IsPublished = (bool)dr["IsPublished"];
            eMeta.LastDownloaded = (DateTime)dr["LastDownloaded"];
            eMeta.IsPublished = (bool)dr["IsPublished"];
            eMeta.PublishArea = dr["PublishArea"].ToString();
            eMeta.CabinetCode = (int)dr["CabinetCode"];
            eMeta.FolderCode = (int)dr["FolderCode"];
            eMeta.PublishComments = dr["PublishComments"].ToString();
            eMeta.Size = (int)dr["Size"];
            eMeta.DirectoryCode = (int)dr["DirectoryCode"];

            return eMeta;
        }

        /// <summary>
        /// Builds UpdatedDocumentList from the checked rows. Nothing in this method sets
        /// DialogResult or closes the form.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                MetadataEntityList updatedDocList = new MetadataEntityList();

                // Commits any in-progress cell edit, such as a just-toggled UploadFlag checkbox,
                // so the loop below reads current values.
                grdView1.UpdateCurrentRow();
                grdView1.CloseEditor();

                MetadataEntity metaEntity;
                // Counts only data rows, not group rows. Handles 0 to rowCount - 1 address them in
                // view order.
                int rowCount = grdView1.DataRowCount;

                if (rowCount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No Documents found.",
                        GeneralFunctions.GetConversionValue("Synchronize") + " Documents",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);

                    return;
                }

                for (int i = 0; i < rowCount; i++)
                {
                    metaEntity = new MetadataEntity();

                    // Returns before the final assignment, so UpdatedDocumentList keeps its
                    // previous value.
                    if (grdView1.IsValidRowHandle(i) == false) { return; }

                    DataRow dr = grdView1.GetDataRow(i);

                    // Only rows the user left or marked for upload are converted. With three rows
                    // where only the second is checked, the list holds one entity.
                    if ((bool)(dr["UploadFlag"]) == true)
                    {
                        metaEntity = ConvertDatarowToMetaData(dr);

                        updatedDocList.Add(metaEntity);
                    }
                }

                // Replaces any earlier list rather than adding to it, so the last click wins.
                UpdatedDocumentList = updatedDocList;
            }
            catch (Exception ex)
            {
                // A conversion failure on any checked row skips this assignment, and the error is
                // only logged.
                LogFunctions.WriteLog(ex);
            }
        }
    }//class DocumentSynchronize
}//namespace
