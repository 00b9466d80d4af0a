//****************************************

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;

using MELRILIX.Document.RichClient.Classes;
using MELRILIX.Document.Entity;
using MELRILIX.Document.Entity.Document;

// ****************************************
namespace MELRILIX.Document.RichClient
{
    //****************************************
    [System.Runtime.InteropServices.GuidAttribute("FE2FC382-4A7A-4ad0-88ED-C2F4C6236CF9"),
    System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
    System.Runtime.InteropServices.ComSourceInterfaces(typeof(IUploadComEventSource))]

    public class RichClientUpload : System.Windows.Forms.UserControl, IUpload, IObjectSafety
    {
        // ASP.NET normalizes headers before passing them to the application. Hence
        // the use of all lower case for header names
        private const string TagDocumentMetaData = "metadata";
        private const string TagIsServicesEntity = "servicesentity";
        private const string TagDocumentStatus = "documentstatus";
        private const string TagIsCompressed = "iscompressed";
        private const string TagFlags = "flags";

        private const string TagUserId = "UserId";
        
        //**************************
        private enum metadataposition
        {
            POSKeyword = 0,
            POSClassName,
            POSClassCode,
            POSSubClassCode,
            POSSubClassName,
            POSProjectGUID,
            POSPerm,
            POSPublish,            
            POSExpiryDate,
            POSCaseware,
            POSYear
        }

        //**************************
        private enum CPMetadataPosition
        {
            POSKeyword = 0,
            POSCabinetName,
            POSCabinetCode,
            POSFolderCode,
            POSFolderName,            
        }

        #region Private Declarations
        System.Windows.Forms.Button btnFileSelect;
        private bool _needCookies;
        private List<string> _selectedFiles = new List<string>();
        private DocumentInfo _docInfo;
        private PortalDocumentInfo _portalDocInfo;
        private CookieInfo _cookieInfo;

        /// <summary>
        /// _addToPortal - bool value to set to decide the upload is for clientArea or Collaboration 
        /// area.
        /// </summary>
        private bool _addToPortal;

        /// <summary>
        /// File seperator
        /// </summary>
        private readonly char fileNameSeperator = '>';

        /// <summary>
        /// _metaData - '*' separated metadata of the file being uploaded
        /// </summary>
        private string _metaData = string.Empty;

        /// <summary>
        /// _uploadStatusDetail - private string to hold the upload status
        /// </summary>
        private string _uploadStatusDetail = string.Empty;
        #endregion Private Declarations

        /// <summary>
        /// statusMsgSeperator - statusMessage separator which is set  statically
        /// </summary>
        private string statusMsgSeperator = "#*#";
        
        /// <summary>
        /// file delimiter which is used to split the file metadata. which is used to identify 
        /// case ware and publish
        /// </summary>
        private char[] fileDelimiter = new Char[] { '*' };

        /// <summary>
        /// class level declaration for Comma seperated file names 
        /// </summary>
        public string SelectedFiles = string.Empty;
        #region Constructor

        ///****************************************
        /// <summary>
        /// Constructor
        /// </summary>
        ///****************************************
        public RichClientUpload()
        {
            LogErrors = true;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        //****************************************
        ///<summary>
        /// Initialization of component placing the Browse button
        /// </summary>
        //****************************************
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RichClientUpload));
            this.btnFileSelect = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // 
            // btnFileSelect
            // 
            this.btnFileSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnFileSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFileSelect.BackgroundImage")));
            this.btnFileSelect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFileSelect.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnFileSelect.Location = new System.Drawing.Point(0, 0);
            this.btnFileSelect.Name = "btnFileSelect";
            this.btnFileSelect.Size = new System.Drawing.Size(65, 22);
            this.btnFileSelect.TabIndex = 23;
            this.btnFileSelect.Text = "Browse";
            this.btnFileSelect.UseVisualStyleBackColor = false;
            this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);

            // 
            // RichClientUpload
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnFileSelect);
            this.Name = "RichClientUpload";
            this.Size = new System.Drawing.Size(79, 30);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Properties

        ///<summary>
        /// Gets and sets the MetaData
        /// </summary>
        public string MetaData
        {
            get { return _metaData; }
            set { _metaData = value; }
        }

        /// <summary>
        /// Gets or sets the LogError
        /// </summary>
        public bool LogErrors
        {
            get { return Utility.LogErrors; }
            set { Utility.LogErrors = value; }
        }

        /// <summary>
        /// Gets or sets NeedCookies
        /// </summary>
        public bool NeedCookies
        {
            get { return _needCookies; }
            set { _needCookies = value; }
        }

        /// <summary>
        /// Gets or sets the FileUploadStatus
        /// </summary>
        public string FileUploadStatus
        {
            get { return _uploadStatusDetail; }
            set { _uploadStatusDetail = value; }
        }
        #endregion Public Properties

        #region Events

        /// <summary>
        /// Delegate for event FileSelected
        /// </summary>
        /// <param name="filePath">Path of the file selected by user</param>
        /// <param name="fileName">Name of the file to disaplyed</param>
        public delegate void FileSelectHandler(string filePath, string fileName);

        /// <summary>
        /// File select event to notify that file is selected
        /// </summary>
        public event FileSelectHandler FileSelected;

        /// <summary>
        /// Delegate for event UploadStarted
        /// </summary>
        public delegate void BeginUploadHandler();

        /// <summary>
        /// Notify event that Uploading is started
        /// </summary>
        public event BeginUploadHandler UploadStarted;  //Notify event that Uploading is started

        /// <summary>
        /// Delegate for Metadata
        /// </summary>
        /// <param name="fileIndex">File Index of the selected file on which the metadata is set</param>
        /// <param name="filePath">File path</param>
        public delegate void MetaDataHandler(int fileIndex, string filePath);    // Notify event that Metadata is added for the particular file

        /// <summary>
        /// GetMetaData event is used to add additional metaData before uploading the file
        /// </summary>
        public event MetaDataHandler GetMetaData;

        /// <summary>
        /// Delegate for event ShowUploadStatus
        /// </summary>
        /// <param name="totalFileCount">Total count of the file </param>
        /// <param name="currentFileIndex">Current file index</param>
        /// <param name="totalfileSize">Total file size</param>
        /// <param name="uploadedFileSize">Size of the file being uploaded</param>
        public delegate void ShowUploadStatusHandler(int totalFileCount, int currentFileIndex, string totalfileSize, string uploadedFileSize);

        /// <summary>
        /// Notify event that 1 uploading chunk is completed in case of large file
        /// </summary>
        public event ShowUploadStatusHandler ShowUploadStatus; //Notify event that 1 uploading chunk is completed in case of large file

        /// <summary>
        /// Delegate for event UploadComplete
        /// </summary>
        public delegate void UploadCompleteHandler();

        /// <summary>
        /// Notify event that The Control has uploaded all the files selected by the user
        /// or the operation uploded has been completed
        /// </summary>
        public event UploadCompleteHandler UploadCompleted; //Notify event that all Uploading is completed

        #endregion Events

        #region Upload

        //****************************************
        /// <summary>
        /// Event handler for File Selection Button In Rich Client Upload User Control
        /// This method do the following
        /// 1) Invokes the Open File Dialog with Multi-Select property enabled to allow the user to select files
        /// 2) Adds the file name to a private arraylist that holds the selected file name if it is not already available
        /// 3) Raises the Custom Event for Control - FileSelect
        /// </summary>
        /// <param name="sender">Sender object of the Control</param>
        /// <param name="e">Event Arguments</param>
        //****************************************
        private void btnFileSelect_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = null;
            try
            {
                openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = true;
                DialogResult result = openFileDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string[] selectedFileNames = openFileDialog.FileNames;
                    foreach (string fileName in selectedFileNames)
                    {
                        if (!_selectedFiles.Contains(fileName))
                        {
                            _selectedFiles.Add(fileName);
                            if (FileSelected != null)
                                FileSelected(fileName, Path.GetFileName(fileName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.LogInfo(ex.ToString(), logException: true);
            }
            finally
            {
                if (openFileDialog != null)
                    openFileDialog.Dispose();
            }
        }

        //****************************************
        /// <summary>
        /// Delete Selected Files from FilePath List.
        /// FilePath Value is '>' seperated files
        /// </summary>
        //****************************************
        public void DeleteFiles(string filePaths)
        {
            if ((filePaths != null))
            {
                try
                {
                    filePaths = filePaths.Trim(fileNameSeperator);
                    string[] files = Regex.Split(filePaths, ">>");
                    foreach (string filename in files)
                    {
                        if (_selectedFiles.Contains(filename))
                        {
                            _selectedFiles.Remove(filename);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.LogInfo(ex.ToString(), logException: true);
                }
            }
        }

        //****************************************
        /// <summary>
        /// Invoked when the consumer wants to Upload the selected files to Folio
        /// Contains the logic to iterate through the selected files and upload each file to Folio
        /// This method do the following
        /// 1) Raises Upload Started Event 
        /// 2) Determines the length of buffer to be used
        /// 3) Iterates through the user selected files from Open File Dialog
        /// 4) Raises GetMetaData Event
        /// 5) Invokes SplitAndUploadFile method by passing the relevant variables
        /// 6) Concatenates the output string received from SplitAndUploadFile method to FileUploadStatus
        /// </summary>
        /// <param name="handlerURL">URL of the file upload hanlder</param>
        /// <param name="chunkSize">Chunk size</param>
        /// 
        //****************************************
        public void UploadFiles(string handlerURL, int chunkSize)
        {
            string fileName = string.Empty;
            string metaDataXml = string.Empty;
            string uploadStatus = string.Empty;
            FileInfo fi = null;
            Byte[] contentsRead = null;
            bool isPublished = false;
            _addToPortal = false;

            //Notify that Uploading process has begun
            if (UploadStarted != null)
                UploadStarted();

            contentsRead = new byte[chunkSize]; //Determine the length of buffer to be used

            for (int fileIndex = 0; fileIndex < _selectedFiles.Count; fileIndex++)
            {
                try
                {
                    fileName = _selectedFiles[fileIndex];
                    if (GetMetaData != null)
                        GetMetaData(fileIndex, fileName);
                    fi = new FileInfo(fileName);

                    //Here the metadata xml is generated for each file
                    metaDataXml = ConstructMetadata(fi.Name, fi.Length, MetaData, out isPublished);

                    
                    FileUploadStatus += SplitAndUploadFile(handlerURL, fileIndex, ref contentsRead, chunkSize, fi, metaDataXml, isPublished);


                }
                catch (Exception exp)
                {
                    Utility.LogInfo("Exception Msg.. " + exp.ToString(), logException: true);
                    FileUploadStatus += GetStatusMessage(statusMsgSeperator, "false", Path.GetFileName(fileName), "Document upload failed.", "false", String.Empty);
                }
                finally
                {
                    fi = null;  //To remove the fileinfo object from memory
                }
            }
            contentsRead = null; //To remove the 'contentsRead' object from memory
            //Notify that Uploading is completed
            if (UploadCompleted != null)
                UploadCompleted();
        }
        //****************************************

        //****************************************
        /// <summary>
        /// SetDocumentInfo sets the document information
        /// </summary>
        /// <param name="accountId">Account Id</param>
        /// <param name="officeId">Office Id</param>
        /// <param name="organizationCode">Organization Code</param>
        /// <param name="organizationName">Organization Name</param>
        /// <param name="clientGuid">Client GUID</param>
        /// <param name="clientName">Client Name</param>
        /// <param name="staticPath">Static Path where the document should be uploaded</param>
        /// <param name="folderCode">FolderCode</param>
        /// <param name="userKey">UserKey</param>
        /// <param name="userId">UserId</param>
        public void SetDocumentInfo(int accountId,
                                    int officeId,
                                    string organizationCode,
                                    string organizationName,
                                    string clientGuid,
                                    string clientName,
                                    string staticPath,
                                    string folderCode,
                                    int userKey,
                                    string userId)
        {
            _docInfo = new DocumentInfo();

            _docInfo.accountId = accountId;
            _docInfo.officeId = officeId;
            _docInfo.organizationCode = organizationCode;
            _docInfo.organizationName = organizationName;
            _docInfo.clientGuid = clientGuid;
            _docInfo.clientName = clientName;
            _docInfo.staticPath = staticPath;
            _docInfo.folderCode = folderCode;
            _docInfo.userKey = userKey;
            _docInfo.userId = userId;
        }

        /// <summary>
        /// SetPortalDocumentInfo sets the document information
        /// </summary>
        /// <param name="isClientArea">Is from Client Area or Not</param>
        /// <param name="portalOrganizationCode">Portal Organization Code</param>
        /// <param name="clientId">Client Id</param>
        /// <param name="portalId">Portal Id</param>
        public void SetPortalDocumentInfo(bool isClientArea,
                                        string portalOrganizationCode,
                                        string clientId,
                                        int portalId)
        {
            _portalDocInfo = new PortalDocumentInfo();

            _portalDocInfo.documentInfo = _docInfo;
            _portalDocInfo.portalOrganizationCode = portalOrganizationCode;
            _portalDocInfo.portalId = portalId;
            _portalDocInfo.clientId = clientId;
            _portalDocInfo.isClientArea = isClientArea;
        }

        /// <summary>
        /// SetCookieInfo method is to set the cookiee info.
        /// </summary>
        /// <param name="browIdValue">Brodwser Id value</param>
        /// <param name="browIdPath">BrowserId path</param>
        /// <param name="secureAuth2Value">SecureAuth value</param>
        /// <param name="secureAuth2Path">SecureAuth2 path</param>
        public void SetCookieInfo(string browIdValue,
                                    string browIdPath,
                                    string secureAuth2Value,
                                    string secureAuth2Path)
        {
            _cookieInfo = new CookieInfo();

            _cookieInfo.BROWID_Value = browIdValue;
            _cookieInfo.BROWID_Path = browIdPath;
            _cookieInfo.SecureAuth2_Value = secureAuth2Value;
            _cookieInfo.SecureAuth2_Path = secureAuth2Path;
        }

        //****************************************
        /// <summary>
        /// This method is used to parse the metadata string based on delimiter and assign it to particular xml tags for DMS
        /// </summary>
        /// <returns> Returns the xml generated out of a metadata string</returns>
        /// 
        //****************************************
        private string ConstructMetadata(string fileName,
                                        long fileSize,
                                        string metaData,
                                        out bool isPublished)
        {
            string[] UsrMetaData = null; //Determine the byte size of the content read from the file
            StringBuilder strBuilder = new StringBuilder();
            UsrMetaData = metaData.Split(fileDelimiter);

            //Clearing the year when it is 0
            UsrMetaData[Convert.ToInt32(metadataposition.POSYear)] = UsrMetaData[Convert.ToInt32(metadataposition.POSYear)] == "0" ? "" : UsrMetaData[Convert.ToInt32(metadataposition.POSYear)];

            //Clearing the keyword when it is 0
            UsrMetaData[Convert.ToInt32(metadataposition.POSKeyword)] = UsrMetaData[Convert.ToInt32(metadataposition.POSKeyword)] == "0" ? "" : UsrMetaData[Convert.ToInt32(metadataposition.POSKeyword)];

            //Creating Meta data string
            strBuilder.Append("<?xml version='1.0' encoding='utf-16'?>");
            strBuilder.Append("<doc_metadata xmlns:xsd='http://www.w3.org/2001/XMLSchema' ");
            strBuilder.Append("xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'> ");
            strBuilder.Append("<do_accountid>" + _docInfo.accountId + "</do_accountid> ");
            strBuilder.Append("<do_clientid>" + string.Empty + "</do_clientid> ");
            strBuilder.Append("<do_clientname>" + Utility.ReplaceSpecialChars(_docInfo.clientName) + "</do_clientname> ");
            strBuilder.Append("<do_clientguid>" + _docInfo.clientGuid + "</do_clientguid> ");
            strBuilder.Append("<do_projectguid>" + UsrMetaData[Convert.ToInt32(metadataposition.POSProjectGUID)] + "</do_projectguid> ");
            strBuilder.Append("<do_officeid>" + _docInfo.officeId + "</do_officeid> ");
            strBuilder.Append("<do_organizationcode>" + _docInfo.organizationCode + "</do_organizationcode> ");
            strBuilder.Append("<do_organizationname>" + Utility.ReplaceSpecialChars(_docInfo.organizationName) + "</do_organizationname> ");
            strBuilder.Append("<do_routingslipid>" + 0 + "</do_routingslipid> ");
            strBuilder.Append("<do_documentguid>" + string.Empty + "</do_documentguid> ");
            strBuilder.Append("<do_appid>" + 99 + "</do_appid> ");
            strBuilder.Append("<do_appimagepath>" + string.Empty + "</do_appimagepath> ");
            strBuilder.Append("<do_title>" + string.Empty + "</do_title> ");
            strBuilder.Append("<do_sourcefilename>" + fileName.Replace("&", "&amp;") + "</do_sourcefilename> ");
            strBuilder.Append("<do_description>" + string.Empty + "</do_description> ");
            strBuilder.Append("<do_filename>" + string.Empty + "</do_filename> ");
            strBuilder.Append("<FileNameOld>" + string.Empty + "</FileNameOld> ");
            strBuilder.Append("<do_filesize>" + fileSize + "</do_filesize> ");
            strBuilder.Append("<do_permtype>" + XmlConvert.ToString(Convert.ToBoolean(UsrMetaData[Convert.ToInt32(metadataposition.POSPerm)])) + "</do_permtype> ");
            strBuilder.Append("<do_caseware>" + XmlConvert.ToString(Convert.ToBoolean(UsrMetaData[Convert.ToInt32(metadataposition.POSCaseware)])) + "</do_caseware> ");
            strBuilder.Append("<do_staticpath>" + Utility.ReplaceSpecialChars(_docInfo.staticPath) + "</do_staticpath> ");
            strBuilder.Append("<do_keyword>" + Utility.ReplaceSpecialChars(UsrMetaData[Convert.ToInt32(metadataposition.POSKeyword)]) + "</do_keyword> ");
            strBuilder.Append("<do_classcode>" + Convert.ToInt32(UsrMetaData[Convert.ToInt32(metadataposition.POSClassCode)]) + "</do_classcode> ");
            strBuilder.Append("<do_classname>" + Utility.ReplaceSpecialChars(UsrMetaData[Convert.ToInt32(metadataposition.POSClassName)]) + "</do_classname>  ");
            strBuilder.Append("<do_subclasscode>" + Convert.ToInt32(UsrMetaData[Convert.ToInt32(metadataposition.POSSubClassCode)]) + "</do_subclasscode> ");
            strBuilder.Append("<do_subclassname>" + Utility.ReplaceSpecialChars(UsrMetaData[Convert.ToInt32(metadataposition.POSSubClassName)]) + "</do_subclassname> ");
            strBuilder.Append("<do_checkedoutfrom>" + string.Empty + "</do_checkedoutfrom> ");
            strBuilder.Append("<do_checkoutdate>" + XmlConvert.ToString(new DateTime(1900, 1, 1), XmlDateTimeSerializationMode.Local) + "</do_checkoutdate> ");
            strBuilder.Append("<do_checkoutuser>" + 0 + "</do_checkoutuser> ");
            strBuilder.Append("<do_expectreturn>" + XmlConvert.ToString(new DateTime(1900, 1, 1), XmlDateTimeSerializationMode.Local) + "</do_expectreturn> ");
            strBuilder.Append("<do_expirydate>" + UsrMetaData[Convert.ToInt32(metadataposition.POSExpiryDate)] + "</do_expirydate> ");
            strBuilder.Append("<do_taxyear>" + UsrMetaData[Convert.ToInt32(metadataposition.POSYear)] + "</do_taxyear> ");
            strBuilder.Append("<do_source>A</do_source> ");
            strBuilder.Append("<do_pub_to_extranet>false</do_pub_to_extranet> ");
            strBuilder.Append("<do_version>" + 1 + "</do_version> ");
            strBuilder.Append("<do_status>I</do_status> ");
            strBuilder.Append("<do_statusimagepath>" + string.Empty + "</do_statusimagepath> ");
            strBuilder.Append("<do_discuss_attach>" + string.Empty + "</do_discuss_attach > ");
            strBuilder.Append("<do_permission>false</do_permission> ");
            strBuilder.Append("<do_dircode>" + _docInfo.folderCode + "</do_dircode> ");
            strBuilder.Append("<do_cuser>" + _docInfo.userKey + "</do_cuser> ");
            strBuilder.Append("<do_cuserid>" + _docInfo.userId + "</do_cuserid> ");
            strBuilder.Append("<do_created>" + XmlConvert.ToString(System.DateTime.Now, XmlDateTimeSerializationMode.Local) + "</do_created> ");
            strBuilder.Append("<do_muser>" + _docInfo.userKey + "</do_muser> ");
            strBuilder.Append("<do_muserid>" + _docInfo.userId + "</do_muserid > ");
            strBuilder.Append("<do_modified>" + XmlConvert.ToString(System.DateTime.Now, XmlDateTimeSerializationMode.Local) + "</do_modified> ");
            strBuilder.Append("<UploadStatus>false</UploadStatus> ");
            strBuilder.Append("<RecordMode>" + 0 + "</RecordMode> ");
            strBuilder.Append("<OldClassName>" + string.Empty + "</OldClassName> ");
            strBuilder.Append("<OldClassCode>" + 0 + "</OldClassCode> ");
            strBuilder.Append("<OldTaxYear>" + string.Empty + "</OldTaxYear> ");
            strBuilder.Append("</doc_metadata>");

            isPublished = Convert.ToBoolean(UsrMetaData[Convert.ToInt32(metadataposition.POSPublish)]);

            return strBuilder.ToString();
        }

        /// <summary>
        /// ConstructPortalMetadata method contructs the metadata xml for portal.
        /// </summary>
        /// <param name="fileName"> File Name</param>
        /// <param name="fileSize">File size</param>
        /// <param name="metaData">Metadata</param>
        /// <returns>string which is in xml format. returns the Metadata of the file. </returns>
        private string ConstructPortalMetadata(string fileName,
                                                long fileSize,
                                                string metaData)
        {
            string[] portalMetaData = null;
            StringBuilder strBuilder = new StringBuilder();
            portalMetaData = metaData.Split(fileDelimiter);

            portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)] = portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)] == "0" ? "" : portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)];

            //Creating Meta data string
            strBuilder.Append("<?xml version='1.0' encoding='utf-16'?>");
            strBuilder.Append("<cp_metadata xmlns:xsd='http://www.w3.org/2001/XMLSchema' ");
            strBuilder.Append("xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'> ");
            strBuilder.Append("<do_accountid>" + _portalDocInfo.documentInfo.accountId + "</do_accountid> ");
            strBuilder.Append("<do_organizationcode>" + _portalDocInfo.portalOrganizationCode + "</do_organizationcode> ");
            strBuilder.Append("<do_organizationname>" + Utility.ReplaceSpecialChars(_portalDocInfo.documentInfo.organizationName) + "</do_organizationname> ");
            strBuilder.Append("<do_clientid>" + _portalDocInfo.clientId + "</do_clientid> ");
            strBuilder.Append("<do_clientguid>" + _portalDocInfo.documentInfo.clientGuid + "</do_clientguid> ");
            strBuilder.Append("<do_clientname>" + Utility.ReplaceSpecialChars(_portalDocInfo.documentInfo.clientName) + "</do_clientname> ");
            strBuilder.Append("<do_documentguid>" + string.Empty + "</do_documentguid> ");
            strBuilder.Append("<do_appid>" + 99 + "</do_appid> ");
            strBuilder.Append("<do_title>" + fileName.Replace("&", "&amp;") + "</do_title> ");            
            strBuilder.Append("<do_sourcefilename>" + fileName.Replace("&", "&amp;") + "</do_sourcefilename> ");
            strBuilder.Append("<do_description>" + string.Empty + "</do_description> ");
            strBuilder.Append("<do_filename>" + string.Empty + "</do_filename> ");
            strBuilder.Append("<FileNameOld>" + string.Empty + "</FileNameOld> ");
            strBuilder.Append("<do_filesize>" + fileSize + "</do_filesize> ");            
            strBuilder.Append("<do_staticpath>" + Utility.ReplaceSpecialChars(_docInfo.staticPath) + "</do_staticpath> ");
            strBuilder.Append("<do_keyword>" + Utility.ReplaceSpecialChars(portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)]) + "</do_keyword> ");
            strBuilder.Append("<do_cabinetcode>" + Convert.ToInt32(portalMetaData[Convert.ToInt32(CPMetadataPosition.POSCabinetCode)]) + "</do_cabinetcode> ");
            strBuilder.Append("<do_cabinetname>" + portalMetaData[Convert.ToInt32(CPMetadataPosition.POSCabinetName)] + "</do_cabinetname> ");
            strBuilder.Append("<do_foldercode>" + Convert.ToInt32(portalMetaData[Convert.ToInt32(CPMetadataPosition.POSFolderCode)]) + "</do_foldercode> ");
            strBuilder.Append("<do_foldername>" + portalMetaData[Convert.ToInt32(CPMetadataPosition.POSFolderName)] + "</do_foldername> ");            
            strBuilder.Append("<do_checkoutdate>" + XmlConvert.ToString(new DateTime(1900, 1, 1), XmlDateTimeSerializationMode.Local) + "</do_checkoutdate> ");
            strBuilder.Append("<do_checkoutuser>" + 0 + "</do_checkoutuser> ");
            strBuilder.Append("<do_expectreturn>" + XmlConvert.ToString(new DateTime(1900, 1, 1), XmlDateTimeSerializationMode.Local) + "</do_expectreturn> ");
            strBuilder.Append("<do_source>A</do_source> ");
            strBuilder.Append("<do_version>" + 1 + "</do_version> ");
            strBuilder.Append("<do_status>I</do_status> ");
            strBuilder.Append("<do_discuss_attach>" + string.Empty + "</do_discuss_attach > ");
            strBuilder.Append("<do_permission>false</do_permission> ");            
            strBuilder.Append("<do_cuser>" + _portalDocInfo.documentInfo.userKey + "</do_cuser> ");
            strBuilder.Append("<do_cuserid>" + _portalDocInfo.documentInfo.userId + "</do_cuserid> ");
            strBuilder.Append("<do_created>" + XmlConvert.ToString(System.DateTime.Now, XmlDateTimeSerializationMode.Local) + "</do_created> ");
            strBuilder.Append("<do_muser>" + _portalDocInfo.documentInfo.userKey + "</do_muser> ");
            strBuilder.Append("<do_muserid>" + _portalDocInfo.documentInfo.userId + "</do_muserid > ");
            strBuilder.Append("<do_modified>" + XmlConvert.ToString(System.DateTime.Now, XmlDateTimeSerializationMode.Local) + "</do_modified> ");
            strBuilder.Append("<PublishStatus>false</PublishStatus> ");
            strBuilder.Append("<RecordMode>" + 0 + "</RecordMode> ");
            strBuilder.Append("<OldCabinetCode>" + 0 + "</OldCabinetCode> ");
            strBuilder.Append("</cp_metadata>");

            return strBuilder.ToString();
        }

        /// <summary>
        /// ConstructCollabMetadata gets the portalCheckInDocumentEntity
        /// </summary>
        /// <param name="fileName">file Name</param>
        /// <param name="fileSize">Filesize in Long</param>
        /// <param name="metaData">MetaData</param>
        /// <returns>Returns the PortalCheckInDocumentEntity</returns>
        private PortalCheckInDocumentEntity ConstructCollabMetadata(string fileName,
                                                                    long fileSize,
                                                                    string metaData)
        {
            PortalCheckInDocumentEntity _portalCheckInDocInfo;
            string[] portalMetaData = null;
            portalMetaData = metaData.Split(fileDelimiter);

            portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)] = portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)] == "0" ? "" : portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)];

            //Creating Meta data entity
            _portalCheckInDocInfo = new PortalCheckInDocumentEntity();
            _portalCheckInDocInfo.AccountId = _portalDocInfo.documentInfo.accountId;
            _portalCheckInDocInfo.CabinetCode = Convert.ToInt32(portalMetaData[Convert.ToInt32(CPMetadataPosition.POSCabinetCode)]);
            _portalCheckInDocInfo.CabinetName = portalMetaData[Convert.ToInt32(CPMetadataPosition.POSCabinetName)];
            _portalCheckInDocInfo.ClassCode = 0;
            _portalCheckInDocInfo.ClientGuid = _portalDocInfo.documentInfo.clientGuid;
            _portalCheckInDocInfo.ClientName = _portalDocInfo.documentInfo.clientName;
            _portalCheckInDocInfo.CreatedDate = System.DateTime.Now;
            _portalCheckInDocInfo.CreatedUser = _portalDocInfo.documentInfo.userKey;
            _portalCheckInDocInfo.CreatedUserID = _portalDocInfo.documentInfo.userId;
            _portalCheckInDocInfo.CurrentDocumentName = string.Empty;
            _portalCheckInDocInfo.CurrentDocumentPath = string.Empty;
            _portalCheckInDocInfo.CurrentFileName = string.Empty;
            _portalCheckInDocInfo.DocumentApprovalType = "B";
            _portalCheckInDocInfo.DocumentGuid = Guid.NewGuid().ToString();
            _portalCheckInDocInfo.DocumentStatus = "I";
            _portalCheckInDocInfo.DocumentType = 1;
            _portalCheckInDocInfo.DocumentVersion = 1;
            _portalCheckInDocInfo.FileSize = (int)fileSize;
            _portalCheckInDocInfo.FolderCode = Convert.ToInt32(portalMetaData[Convert.ToInt32(CPMetadataPosition.POSFolderCode)]);
            _portalCheckInDocInfo.FolderName = portalMetaData[Convert.ToInt32(CPMetadataPosition.POSFolderName)];
            _portalCheckInDocInfo.OrganizationCode = _portalDocInfo.documentInfo.organizationCode;
            _portalCheckInDocInfo.PortalCheckInFileName = _portalCheckInDocInfo.DocumentGuid.ToString() + System.IO.Path.GetExtension(fileName);
            _portalCheckInDocInfo.PortalCheckInFilePath = _portalDocInfo.documentInfo.staticPath;
            _portalCheckInDocInfo.PortalCheckInImagePath = string.Empty;
            _portalCheckInDocInfo.PortalCheckInSourceFileName = fileName;
            _portalCheckInDocInfo.PortalComments = portalMetaData[Convert.ToInt32(CPMetadataPosition.POSKeyword)];
            _portalCheckInDocInfo.PortalId = _portalDocInfo.portalId;
            _portalCheckInDocInfo.PortalOrganizationCode = _portalDocInfo.portalOrganizationCode;
            _portalCheckInDocInfo.SubClassCode = 0;            

            return _portalCheckInDocInfo;
        }
        #endregion Upload

        #region Portal

        /// <summary>
        /// Uploads the files to PortalArea
        /// </summary>
        /// <param name="fileIndex">Index of the file to be uploaded</param>
        /// <param name="webServiceURL">URL of the webservice</param>
        /// <param name="chunkSize">Chunk Size</param>
        /// <param name="portalCheckInDocInfo">PortalCheckInDocumentEntity will be passed by wich the 
        /// document information will be loaded</param>
        /// <param name="sourceStream">Source stream from which the file will be uploaded</param>
        /// <param name="userId">User Id </param>
        /// <returns>returns the fileUploadstatus as string</returns>
        private string UploadFileToCollaborationArea(int fileIndex,
                                                    string webServiceURL,
                                                    int chunkSize,
                                                    PortalCheckInDocumentEntity portalCheckInDocInfo,
                                                    FileStream sourceStream,
                                                    string userId)
        {
            int readLength;
            int fileSize, length;
            Byte[] contentsRead = null;

            string fileUploadStatus = string.Empty;
            string filePath = string.Empty;
            string documentGUID = string.Empty;
            PortalWebServiceProxy portalWebServiceProxy = null;

            try
            {
                filePath = Path.Combine(portalCheckInDocInfo.PortalCheckInFilePath, portalCheckInDocInfo.PortalCheckInFileName);

                // Get Authenticated web service reference
                portalWebServiceProxy = new PortalWebServiceProxy(webServiceURL);

                portalWebServiceProxy.ValidateDocument(ref portalCheckInDocInfo, userId);

                if (portalCheckInDocInfo.CurrentDocumentName.Trim().ToLower() == "false")
                {
                    // Send Error
                    fileUploadStatus = GetStatusMessage(statusMsgSeperator,
                                                        "false",
                                                        portalCheckInDocInfo.PortalCheckInSourceFileName,
                                                        portalCheckInDocInfo.CurrentDocumentPath,
                                                        "false",
                                                        portalCheckInDocInfo.DocumentGuid);
                }
                else
                {
                    //Read the source file and write
                    contentsRead = new byte[chunkSize];

                    readLength = sourceStream.Read(contentsRead, 0, chunkSize);
                    fileSize = portalCheckInDocInfo.FileSize;
                    length = 0;

                    while (readLength > 0)
                    {
                        length += readLength;

                        portalWebServiceProxy.UploadFile(contentsRead, readLength, filePath);

                        if (ShowUploadStatus != null)
                            ShowUploadStatus(_selectedFiles.Count, fileIndex, fileSize.ToString(), length.ToString());

                        readLength = sourceStream.Read(contentsRead, 0, chunkSize);
                    }

                    portalWebServiceProxy.AddDocument(ref portalCheckInDocInfo, userId);
                    fileUploadStatus = GetStatusMessage(statusMsgSeperator,
                                                        "true",
                                                        portalCheckInDocInfo.PortalCheckInSourceFileName,
                                                        portalCheckInDocInfo.CurrentDocumentPath,
                                                        "false",
                                                        portalCheckInDocInfo.DocumentGuid);
                }

                return fileUploadStatus;
            }
            finally
            {
                contentsRead = null;
                portalWebServiceProxy = null;
            }
        }

        /// <summary>
        /// AddToClientArea method is to be called when a file is being added from the client Area 
        /// can be called from external.
        /// </summary>
        /// <param name="handlerURL">URL of the handler where the file has to be written</param>
        /// <param name="chunkSize">Chunk size</param>
        public void AddToClientArea(string handlerURL,
                                    int chunkSize)
        {
            string fileName = string.Empty;
            string metaDataXml = string.Empty;
            string uploadStatus = string.Empty;
            FileInfo fi = null;
            Byte[] contentsRead = null;
            bool isPublished = false;

            try
            {
                _addToPortal = true;

                //Notify that Uploading process has begun
                if (UploadStarted != null)
                    UploadStarted();

                contentsRead = new byte[chunkSize]; //Determine the length of buffer to be used

                for (int fileIndex = 0; fileIndex < _selectedFiles.Count; fileIndex++)
                {
                    try
                    {
                        fileName = _selectedFiles[fileIndex];

                        if (GetMetaData != null)
                            GetMetaData(fileIndex, fileName);

                        fi = new FileInfo(fileName);

                        //Here the portal metadata xml is generated for each file
                        metaDataXml = ConstructPortalMetadata(fi.Name, fi.Length, MetaData);

                        FileUploadStatus += SplitAndUploadFile(handlerURL, fileIndex, ref contentsRead, chunkSize, fi, metaDataXml, isPublished);
                    }
                    catch (Exception exp)
                    {
                        Utility.LogInfo("Exception Msg.. " + exp.ToString(), logException: true);
                        FileUploadStatus += GetStatusMessage(statusMsgSeperator, "false", Path.GetFileName(fileName), "Document upload failed.", "false", String.Empty);
                    }
                    finally
                    {
                        fi = null;  //To remove the fileinfo object from memory
                    }
                }
                contentsRead = null; //To remove the 'contentsRead' object from memory

                //Notify that Uploading is completed
                if (UploadCompleted != null)
                    UploadCompleted();
            }
            catch (Exception exp)
            {
                Utility.LogInfo("Exception Msg.. " + exp.ToString(), logException: true);
            }
        }

        /// <summary>
        /// AddToCollaborationArea will do the logic required for uploading the new document to DMS
        /// portal folders.
        /// </summary>
        /// <param name="webServiceURL">Webservice URL of DM on portal</param>
        /// <param name="chunkSize">Chunk Size</param>
        public void AddToCollaborationArea(string webServiceURL,
                                            int chunkSize)
        {
            string fileName = string.Empty;
            string destStr = string.Empty;
            string uploadStatus = string.Empty;
            FileStream sourceStream = null;
            FileInfo sourceFileInfo = null;
            Byte[] contentsRead = null;
            PortalCheckInDocumentEntity portalCheckInDocInfo = null;

            try
            {
                _addToPortal = false;

                //Notify that Uploading process has begun
                if (UploadStarted != null)
                    UploadStarted();

                contentsRead = new byte[chunkSize]; //Determine the length of buffer to be used

                for (int fileIndex = 0; fileIndex < _selectedFiles.Count; fileIndex++)
                {
                    try
                    {
                        fileName = _selectedFiles[fileIndex];
                        if (GetMetaData != null)
                            GetMetaData(fileIndex, fileName);

                        sourceFileInfo = new FileInfo(fileName);

                        // Open source file
                        sourceStream = sourceFileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read);

                        portalCheckInDocInfo = ConstructCollabMetadata(sourceFileInfo.Name, sourceFileInfo.Length, MetaData);

                        FileUploadStatus += UploadFileToCollaborationArea(fileIndex,
                                                                            webServiceURL,
                                                                            chunkSize,
                                                                            portalCheckInDocInfo,
                                                                            sourceStream,
                                                                            _portalDocInfo.documentInfo.userId);

                    }
                    catch (Exception exp)
                    {
                        Utility.LogInfo("Exception Msg.. " + exp.ToString(), logException: true);
                        FileUploadStatus += GetStatusMessage(statusMsgSeperator, "false", Path.GetFileName(fileName), "Document upload failed.", "false", String.Empty);
                    }
                    finally
                    {
                        if (sourceStream != null)
                            sourceStream.Close();

                        sourceFileInfo = null;  //To remove the fileinfo object from memory
                    }
                }

                contentsRead = null; //To remove the 'contentsRead' object from memory

                //Notify that Uploading is completed
                if (UploadCompleted != null)
                    UploadCompleted();
            }
            catch (Exception exp)
            {
                Utility.LogInfo("Exception Msg.. " + exp.ToString(), logException: true);
            }
        }

        #endregion

        /// <summary>
        /// This method is used to read the file and split it in chunks and post them to the handler on the server
        /// </summary>
        /// <param name="handlerURL">URL of the web service, in this case it should be handler.ashx</param>
        /// <param name="fileIndex">Index of the file being uploaded</param>
        /// <param name="contentsRead">The byte array where the file contents will be read</param>
        /// <param name="chunkSize">Chunk Size assocaited with the 'contentsRead' byte array</param>
        /// <param name="uploadFileInfo">The File Info object representing the file being currently uploaded</param>
        /// <param name="documentMetaDataXml">The metadata of the document being uploaded</param>
        /// <param name="isPublished">Publish status of the document</param>
        /// <returns>A Seperated Output String comprising of several tags indicating the status of the upload operation</returns>
        /// 
        private string SplitAndUploadFile(string handlerURL,
                                        int fileIndex,
                                        ref Byte[] contentsRead,
                                        int chunkSize,
                                        FileInfo uploadFileInfo,
                                        string documentMetaDataXml,
                                        bool isPublished)
        {
            string fileUploadStatus = string.Empty;
            string guid = string.Empty;
            string fileName = string.Empty;
            int readLength = 0; //Determine the byte size of the content read from the file
            long fileSize, length;
            bool uploadStatus;
            HttpWebRequest webRequest = null;
            HttpWebResponse response = null;
            Stream webStream = null;
            FileStream inStream = null;
            try
            {
                fileName = uploadFileInfo.Name;

                // Create First Web request
                webRequest = CreateWebRequest(handlerURL, Convert.ToBase64String(Encoding.UTF8.GetBytes(documentMetaDataXml.ToString())));
                webRequest.Headers.Add(TagFlags, @"100");
                webRequest.ContentLength = 0;
                response = (HttpWebResponse)webRequest.GetResponse();
                fileUploadStatus = GetStatusMessage(response.Headers[TagDocumentMetaData], fileName, isPublished, out uploadStatus);

                if (uploadStatus)
                    guid = response.Headers[TagDocumentMetaData];
                else
                {
                    response.Close();
                    return fileUploadStatus;
                }
                response.Close();

                //Open the source file
                inStream = uploadFileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read);

                // Create Web request to pass to implementation to write file
                webRequest = CreateWebRequest(handlerURL, guid);
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.Headers.Add(TagFlags, @"010");
                if (_addToPortal)
                    webRequest.Headers.Add("ChunkSize", chunkSize.ToString());
                webRequest.ContentLength = inStream.Length;

                // Write file
                webStream = webRequest.GetRequestStream();

                fileSize = inStream.Length;
                length = 0;

                while ((readLength = inStream.Read(contentsRead, 0, chunkSize)) != 0)
                {
                    length += readLength;
                    if (ShowUploadStatus != null)
                        ShowUploadStatus(_selectedFiles.Count, fileIndex, fileSize.ToString(), length.ToString());
                    webStream.Write(contentsRead, 0, readLength);
                }
                webStream.Close();
                response = (HttpWebResponse)webRequest.GetResponse();
                response.Close();

                // Create final Web request to update gateway
                webRequest = CreateWebRequest(handlerURL, guid);
                webRequest.Headers.Add(TagFlags, @"001");
                webRequest.ContentLength = 0;

                response = (HttpWebResponse)webRequest.GetResponse();
                fileUploadStatus = GetStatusMessage(response.Headers[TagDocumentMetaData], fileName, isPublished, out uploadStatus);
                response.Close();
            }
            catch (WebException webExp)
            {
                Utility.LogInfo("WebException.. " + webExp.ToString(), logException: true);

                string text = string.Empty;
                StreamReader readstream = new StreamReader(webExp.Response.GetResponseStream());
                text = readstream.ReadToEnd();
                readstream.Close();

                Utility.LogInfo("WebException Msg.. " + text, logException: true);

                fileUploadStatus = GetStatusMessage(statusMsgSeperator, "false", fileName, "Document upload failed.", "false", String.Empty);
            }
            catch (FileNotFoundException fnfExp)
            {
                Utility.LogInfo("FileNotFoundException Msg.. " + fnfExp.ToString(), logException: true);
                fileUploadStatus = GetStatusMessage(statusMsgSeperator, "false", fileName, "Document not found.", "false", String.Empty);
            }
            //Catch exception when Permission is denied for across Domains
            catch (UnauthorizedAccessException unAuthorizedExp)
            {
                Utility.LogInfo("UnauthorizedAccessException Msg.. " + unAuthorizedExp.ToString(), logException: true);
                fileUploadStatus = GetStatusMessage(statusMsgSeperator, "false", fileName, "Document Permission denied.", "false", String.Empty);
            }
            catch (Exception exp)
            {
                Utility.LogInfo("Exception Msg.. " + exp.ToString(), logException: true);
                fileUploadStatus = GetStatusMessage(statusMsgSeperator, "false", fileName, "Document upload failed.", "false", String.Empty);
            }
            finally
            {
                if (inStream != null)
                    inStream.Close();
            }
            return fileUploadStatus;
        }

        #region Helper Methods

        /// <summary>
        /// This method is used to create the WEbRequest object, add headers to pass the metadata to the handler.ashx file 
        /// for performing appropriate logic and set other types such as contentType, method, timeout
        /// </summary>
        /// <param name="url">URL of the service. Ex: http://localhost:901/abc/handler.ashx </param>
        /// <param name="metadata">Metadata information to be added as the header</param>
        /// <returns>HttpWebRequest object</returns>
        /// 
        private HttpWebRequest CreateWebRequest(string url, string metadata)
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Headers.Add(TagDocumentMetaData, metadata);
            if (!_addToPortal)
            {
                webRequest.Headers.Add(TagIsServicesEntity, @"False");
                webRequest.Headers.Add(TagDocumentStatus, @"A");
                webRequest.Headers.Add(TagIsCompressed, @"False");

                if (NeedCookies)
                {
                    webRequest.Credentials = CredentialCache.DefaultCredentials;

                    CookieContainer cc = new CookieContainer();
                    cc.Add(new Cookie("BROWID", _cookieInfo.BROWID_Value, _cookieInfo.BROWID_Path, webRequest.RequestUri.Host));
                    cc.Add(new Cookie("SecureAuth2", _cookieInfo.SecureAuth2_Value, _cookieInfo.SecureAuth2_Path, webRequest.RequestUri.Host));

                    webRequest.CookieContainer = cc;
                }
            }
            else
            {
                webRequest.Headers.Add(TagUserId, _portalDocInfo.documentInfo.userId);
            }

            webRequest.Method = "POST";
            webRequest.Timeout = -1;

            return webRequest;
        }

        /// <summary>
        /// Creates the status message from the Xml metadata returned by the server
        /// </summary>
        /// <param name="metadataHeader">Base64 encoded metadata header of the response</param>
        /// <param name="fileName">Name of the file being uploaded</param>
        /// <param name="publishToPortal">Publish status of the document</param>
        /// <param name="isSuccess">Returns if the operation is successful</param>
        /// <returns>Returns the uploaded status message with the file details</returns>
        private string GetStatusMessage(string metadataHeader, string fileName, bool publishToPortal, out bool isSuccess)
        {
            string fileUploadstatus = string.Empty;
            isSuccess = false;

            //When no metadata header is found
            if (metadataHeader == null)
                fileUploadstatus = GetStatusMessage(statusMsgSeperator, "false", fileName, "Document upload failed.", "false", String.Empty);
            else
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                string DecodedMetaData = Encoding.UTF8.GetString(Convert.FromBase64String(metadataHeader));

                xmldoc.LoadXml(DecodedMetaData);

                if (!_addToPortal)
                    isSuccess = Convert.ToBoolean(xmldoc.DocumentElement["UploadStatus"].InnerText);
                else
                    isSuccess = Convert.ToBoolean(xmldoc.DocumentElement["PublishStatus"].InnerText);

                string department = Convert.ToString(xmldoc.DocumentElement["do_title"].InnerText);

                string comments = Convert.ToString(xmldoc.DocumentElement["do_description"].InnerText);
                bool isPublish = false;
                string documentGuid = Convert.ToString(xmldoc.DocumentElement["do_documentguid"].InnerText);

                if (isSuccess)
                {
                    comments = "Document uploaded successfully.";
                    isPublish = publishToPortal;
                }

                fileUploadstatus = GetStatusMessage(statusMsgSeperator, isSuccess.ToString(), department, comments, isPublish.ToString(), documentGuid);
            }
            return fileUploadstatus;
        }

        /// <summary>
        /// GetStatusMessage method gets the status of the message.
        /// </summary>
        /// <param name="separator"> statusMessage</param>
        /// <param name="uploadStatus">flag to determine succes or false</param>
        /// <param name="displayName">Display name of the file</param>
        /// <param name="comments">Additional comments of the file</param>
        /// <param name="isPublished">Published status of the document</param>
        /// <param name="documentGuid">DocumentGUID of the document</param>
        /// <returns>Returns the uploaded status message with the file details</returns>
        private string GetStatusMessage(string separator,
                                        string uploadStatus,
                                        string displayName,
                                        string comments,
                                        string isPublished,
                                        string documentGuid)
        {
            return string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}", separator, uploadStatus, displayName, comments, isPublished, documentGuid);
        }

        #endregion

        #region IObjectSafety Members

        /// <summary>
        /// Reports the safety options supported and enabled by the control
        /// </summary>
        /// <param name="riid">Interface id</param>
        /// <param name="pdwSupportedOptions">Supported options</param>
        /// <param name="pdwEnabledOptions">Enabled options</param>
        /// <returns>Always 0</returns>
        //****************************************
        int IObjectSafety.GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions = 3;
            pdwEnabledOptions = 3;

            return 0;
        }
        //****************************************
        int IObjectSafety.SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return 0;
        }
        //****************************************
        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        private const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;

        #endregion
    }
}
