using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.RichClient
{
  /// <summary>
  /// COM clients receive the events through ICheckInComEventSource. ClassInterfaceType.None exposes
  /// only the ICheckIn interface to COM, so nothing beyond ICheckIn is callable from COM.
  /// </summary>
  [ComSourceInterfaces(typeof(ICheckInComEventSource)),
  ClassInterface(ClassInterfaceType.None)]
  public class RichClientCheckInCtrl : System.Windows.Forms.UserControl, ICheckIn 
      {

        #region Email
        /// <summary>
        /// These tag names are used both as request header names and as the response header that
        /// carries the server's Base64 XML reply. Both sides must agree on them.
        /// </summary>
        private const string TagDocumentMetaData = "metadata";
        private const string TagIsServicesEntity = "servicesentity";
        private const string TagIsCompressed = "iscompressed";
        private const string TagShouldCompress = "compress";
        private const string TagDocumentStatus = "documentstatus";

        //These 3 fields are added for email functionality.
        private const string TagSendAsAttachment = "sendasattachment";
        private const string TagToMailAddress = "tomailaddress";
        private const string TagCCMailAddress = "ccmailaddress";
        #endregion
        private const string TagKeepCheckedOut = "keepcheckedout";
        private const string TagFlags = "flags";

        private Button btnBrowse;
        private OpenFileDialog openFileDialog1;
        private TextBox txtFileName;
        private Label label1;
        private Label label2;
        private System.ComponentModel.Container components = null;

        #region Private Members        
        private string _errMsg_InvalidUploadHandlerUrl = "Invalid upload handler url.";
        private string _errMsg_InvalidDocumentPath = "Document not found in the specified path.";
        private string _errMsg_DocumentUploadFailed = "Document check in failed.";
        private string _InfoMsg_DocumentUploaded = "Document checked in successfully.";
        private string _errMsg_InvalidDocuments = "Invalid document information.";

        private string _uploadFileName = string.Empty;
        private string _fileUploadURL = string.Empty;
        private string _cookie_BROWID_Value = string.Empty;
        private string _cookie_BROWID_Path = string.Empty;
        private string _cookie_SecureAuth2_Value = string.Empty;
        private string _cookie_SecureAuth2_Path = string.Empty;
        private string _XMLDocumentInfo = string.Empty;
        private string _comments = string.Empty;

        private bool _uploadStatus = false;
        private string _uploadStatusMessage = string.Empty;

        //email properties
        private string _emailToAddress = string.Empty;
        private string _emailCCAddress = string.Empty;
        private bool _isAttachment = false;
        private bool _needCookies = false;
        private int _officeId = 0;
        /// <summary>
        /// The read buffer is allocated at this size for every check-in. A value of zero or less
        /// makes the buffer allocation or the read loop fail.
        /// </summary>
        private int _fileChunkSize = 10485760; // Default 10 MB  
        /// <summary>
        /// Nothing in this control reads the threshold. Changing it has no effect on how a file is
        /// uploaded here.
        /// </summary>
        private int _fileSizeThreshold = 20971520; // Default 20MB
        private int _fileSize = 0;
        private int _checkInType = 0;
        #endregion

        #region  Public Constructor
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public RichClientCheckInCtrl()
        {
          //Enable logging by default.
          LogErrors = true;
          //Initializes the control.
          InitializeComponent();
        }
        #endregion

        #region  Public Methods
        /// <summary>
        /// Dispose resources/memory allocated for this custom control.
        /// </summary>
        /// <param name="disposing">Specifies whether the object calling from 
        /// managed code or unmanaged code.</param>
        protected override void Dispose(bool disposing)
        {
          //If called by managed code
          if (disposing)
          {
            //If components contains child controls
            if (components != null)
              components.Dispose();
          }
          base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RichClientCheckInCtrl));
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFileName.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileName.Location = new System.Drawing.Point(1, 7);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(424, 13);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.Text = "";
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowse.BackgroundImage")));
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(432, 2);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(65, 22);
            this.btnBrowse.TabIndex = 23;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((byte)(127)), ((byte)(157)), ((byte)(185)));
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(426, 22);
            this.label1.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(1, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(424, 20);
            this.label2.TabIndex = 25;
            // 
            // RichClientCheckInCtrl
            // 
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "RichClientCheckInCtrl";
            this.Size = new System.Drawing.Size(504, 32);
            this.ResumeLayout(false);

        }
        #region Public Properties
        /// <summary>
        /// Enable/disable error logging to Event Logs.
        /// By Default error is log to event log. 
        /// Set this property to false, to disable error logging features.
        /// </summary>
        public bool LogErrors
        {
          get { return Utility.LogErrors; }
          set { Utility.LogErrors = value; }
        }

        /// <summary>
        /// Absolute document name including path to upload.
        /// </summary>
        public string UploadFileName
        {
          // Reading this property always returns the text box content, trimmed, and overwrites
          // whatever the setter stored. A value set from code is lost on the next read.
          get
          {
            _uploadFileName = txtFileName.Text.Trim();
            return _uploadFileName;
          }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _uploadFileName = string.Empty;
            else
              _uploadFileName = value.ToString();
          }
        }


        /// <summary>
        /// XML encoded document information.
        /// </summary>
        public string XMLDocumentInfo
        {
          get { return _XMLDocumentInfo; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _XMLDocumentInfo = string.Empty;
            else
              _XMLDocumentInfo = value.ToString();
          }
        }

        /// <summary>
        /// Gets or set Need cookies.
        /// </summary>
        public bool NeedCookies
        {
          get { return _needCookies; }
          set { _needCookies = value; }
        }

        /// <summary>
        /// Gets or sets cookie's BROWID value.
        /// </summary>
        public string Cookie_BROWID_Value
        {
          get { return _cookie_BROWID_Value; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _cookie_BROWID_Value = string.Empty;
            else
              _cookie_BROWID_Value = value.ToString();
          }
        }

        /// <summary>
        /// Gets or sets cookie's BROWID path.
        /// </summary>
        public string Cookie_BROWID_Path
        {
          get { return _cookie_BROWID_Path; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _cookie_BROWID_Path = string.Empty;
            else
              _cookie_BROWID_Path = value.ToString();
          }
        }

        /// <summary>
        /// Gets or sets cookie's SecureAuth2 value.
        /// </summary>
        public string Cookie_SecureAuth2_Value
        {
          get { return _cookie_SecureAuth2_Value; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _cookie_SecureAuth2_Value = string.Empty;
            else
              _cookie_SecureAuth2_Value = value.ToString();
          }
        }
        /// <summary>
        /// Gets or sets cookie's SecureAuth2 path.
        /// </summary>
        public string Cookie_SecureAuth2_Path
        {
          get { return _cookie_SecureAuth2_Path; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _cookie_SecureAuth2_Path = string.Empty;
            else
              _cookie_SecureAuth2_Path = value.ToString();
          }
        }

        /// <summary>
        /// Gets or sets upload url (Active Server Page Name to Upload).
        /// </summary>
        public string FileUploadHandlerURL
        {
          get
          {
            return _fileUploadURL;
          }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _fileUploadURL = string.Empty;
            else
              _fileUploadURL = value.ToString();
          }
        }
        public string Comments
        {
          get
          {
            return _comments;
          }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _comments = string.Empty;
            else
              _comments = value.ToString();
          }
        }
        /// <summary>
        /// Upload status.
        /// </summary>
        public bool UploadStatus
        {
          get { return _uploadStatus; }
          set { _uploadStatus = value; }
        }
        /// <summary>
        /// Upload status message.
        /// </summary>
        public string UploadStatusMessage
        {
          get { return _uploadStatusMessage; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _uploadStatusMessage = string.Empty;
            else
              _uploadStatusMessage = value.ToString();
          }
        }
        /// <summary>
        /// Gets or Sets OfficeId for the user.
        /// </summary>
        public int OfficeId
        {
          get { return _officeId; }
          set { _officeId = value; }
        }
        /// <summary>
        /// Gets or Sets Document File Chunk size.
        /// </summary>
        public int FileChunkSize
        {
          get { return _fileChunkSize; }
          set { _fileChunkSize = value; }
        }
        /// <summary>
        /// Gets or Sets Document File Threshold size.
        /// </summary>
        public int FileSizeThreshold
        {
          get { return _fileSizeThreshold; }
          set { _fileSizeThreshold = value; }
        }
        /// <summary>
        /// Gets or Sets DocumentSize.
        /// </summary>
        public int FileSize
        {
          get { return _fileSize; }
          set { _fileSize = value; }
        }
        /// <summary>
        /// Gets or Sets Check In Type.
        /// </summary>
        public int CheckInType
        {
          get { return _checkInType; }
          set { _checkInType = value; }
        }

        public string EmailToAddress
        {
          get { return _emailToAddress; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _emailToAddress = string.Empty;
            else
              _emailToAddress = value.ToString();
          }

        }
        public string EmailCCAddress
        {
          get { return _emailCCAddress; }
          set
          {
            //If not specified / null.
            if (value == null)
              //Uses empty string.
              _emailCCAddress = string.Empty;
            else
              _emailCCAddress = value.ToString();
          }
        }
        public bool IsAttachment
        {
          get { return _isAttachment; }
          set { _isAttachment = value; }
        }
        #endregion
      

        #region Private Methods
        /// <summary>
        /// Show file open dialog and gets the user selected file name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
          // Errors from the dialog are shown to the user and not logged, so a failed browse leaves
          // the previous file name in place.
          try
          {
            //Display OpenFileDialog by calling ShowDialog method 
            DialogResult result = openFileDialog1.ShowDialog();

            //Test result.
            if (result == DialogResult.OK)
              //Set the selected file name to txtFileName textbox
              txtFileName.Text = openFileDialog1.FileNames[0];
            else if (result == DialogResult.Cancel)
              txtFileName.Text = "";

            UploadFileName = txtFileName.Text;
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.Message);
          }
        }
        /// <summary>
        /// Validates the document/file name with the passed in file size.
        /// </summary>
        /// <param name="inputFileName">Metadata Document Name</param>
        /// <param name="actualFileName">Actual Doment Name</param>
        /// <param name="inputFileSize">Metadata Document Size</param>
        /// <returns></returns>
        private bool ValidateFile(string inputFileName,string actualFileName ,int inputFileSize)
        {
          // Throws ApplicationException, so UploadFile shows the message to the user instead of
          // the generic failure text.
          if ((inputFileName == null) || (inputFileName.Trim() == string.Empty))
          {
            throw new ApplicationException("Document name not specified.");
          }
          // Dots are removed from both names before comparing. For example, "Report.v2.docx" and
          // "Reportv2docx" count as the same name. The comparison ignores case.
          inputFileName = inputFileName.Replace(".", "");
          actualFileName = actualFileName.Replace(".", "");
          if (System.IO.Path.GetFileName(inputFileName.Trim()).ToUpper() != actualFileName.Trim().ToUpper())
          {
            throw new ApplicationException("New document name conflicts with existing document name.");
          }
          // FileSize is set from the real file length before this check runs. A zero-byte file is
          // therefore always rejected here.
          if (inputFileSize <= 0)
          {
            throw new ApplicationException("Empty document could not be checked in.");
          }
          return true;
        }
        /// <summary>
        /// Contructs Metadata Xml.
        /// </summary>
        /// <param name="documentMetaDataXML"></param>
        /// <returns></returns>
        private string ConstructMetaData(string documentMetaDataXML, ref bool isUnamanaged, ref int docOfficeId, ref string destDocPath)
        {
          // Malformed metadata throws XmlException. UploadFile reports that as the generic failure
          // and logs it.
          XmlDocument docMetaDataXML = new XmlDocument();
          docMetaDataXML.LoadXml(documentMetaDataXML);
          XmlNode     xmlNode;

          string actualFileName = string.Empty;

          xmlNode = docMetaDataXML.SelectSingleNode("//doc_metadata/do_title");
          if (xmlNode != null)
            actualFileName = xmlNode.InnerText;
          // ValidateFile either returns true or throws. The branch below therefore always runs
          // when validation passes.
          if (ValidateFile(UploadFileName, actualFileName, FileSize))
          {
            xmlNode = docMetaDataXML.SelectSingleNode("//doc_metadata/do_filesize");
            if (xmlNode != null)
              xmlNode.InnerText = FileSize.ToString();

            xmlNode = docMetaDataXML.SelectSingleNode("//doc_metadata/do_status");
            if (xmlNode != null)
            {
              // The server reads "O" as kept checked out and "I" as checked in. This must agree
              // with the keepcheckedout header in CreateWebRequest.
              if (CheckInType == (int)CheckInStatus.CheckedInCheckedOut)
                xmlNode.InnerText = "O";
              else
                xmlNode.InnerText = "I";
            }

            xmlNode = docMetaDataXML.SelectSingleNode("//doc_metadata/do_description");
            if (xmlNode != null)
              xmlNode.InnerText = Comments;

            //Set the unmanaged flag 
            xmlNode = docMetaDataXML.SelectSingleNode("//doc_metadata/do_caseware");
            if (xmlNode != null)
            {
              // Any text other than "true", in any case, clears the flag. When the node is absent,
              // the caller's value stays unchanged.
              if (xmlNode.InnerText.ToLower() == "true")
              {
                isUnamanaged = true;
              }
              else
              {
                isUnamanaged = false;
              }
            }

            xmlNode = docMetaDataXML.SelectSingleNode("//doc_metadata/do_officeid");
            if (xmlNode != null)
              docOfficeId = int.Parse(xmlNode.InnerText);

            xmlNode = docMetaDataXML.SelectSingleNode("//doc_metadata/do_staticpath");
            if (xmlNode != null)
              destDocPath = xmlNode.InnerText;
          }
          // The XML is returned with its edits even when a node was missing. Absent nodes are
          // simply not added.
          return docMetaDataXML.OuterXml;
        }
        /// <summary>
        /// Constructs HTTP Web Request.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        private HttpWebRequest CreateWebRequest(string url, string metadata)
        {
          // Sets the application virtual path to root for this AppDomain. This runs before every
          // request is built.
          AppDomain.CurrentDomain.SetData(".appVPath", "/");
          HttpWebRequest request = null;
          request = (HttpWebRequest)HttpWebRequest.Create(url);

          request.Headers.Add(TagDocumentMetaData, metadata);
          request.Headers.Add(TagIsServicesEntity, "False");

          //Always Check In File.
          request.Headers.Add(TagDocumentStatus, "C");
          request.Headers.Add(TagShouldCompress, "False");

          if (CheckInType == (int)CheckInStatus.CheckedInCheckedOut)
            request.Headers.Add(TagKeepCheckedOut, "True");
          else
            request.Headers.Add(TagKeepCheckedOut, "False");
          //Header for Email functionality.
          request.Headers.Add(TagSendAsAttachment, IsAttachment.ToString());
          // The addresses are Base64 encoded because raw UTF-8 or separator characters are not
          // valid in header values. An empty address becomes an empty header.
          request.Headers.Add(TagToMailAddress, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(EmailToAddress)));
          request.Headers.Add(TagCCMailAddress, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(EmailCCAddress)));

          request.Method = "POST";
          if (NeedCookies)
          {
            // Cookies and default Windows credentials are only attached when NeedCookies is true.
            // Both cookies are scoped to the upload URL's host.
            request.Credentials = CredentialCache.DefaultCredentials;
            CookieContainer cookieContainer = new CookieContainer();
            cookieContainer.Add(new Cookie("BROWID", Cookie_BROWID_Value, Cookie_BROWID_Path, request.RequestUri.Host));
            cookieContainer.Add(new Cookie("SecureAuth2", Cookie_SecureAuth2_Value, Cookie_SecureAuth2_Path, request.RequestUri.Host));
            request.CookieContainer = cookieContainer;

          }
          return request;
        }
        #endregion

        #region ICheckInEvents Members
        /// <summary>
        /// Custom Event that Fires when the upload is completed
        /// </summary>
        public event UploadCompletedHandler UploadCompleted;

        public event BeginUploadHandler UploadStarted;

        public event ShowUploadStatusHandler ShowUploadStatus;

        /// <summary>
        /// Fires custom event UploadTarted before uploading file
        /// and UploadCompleted event after completing the upload.
        /// </summary>
        public void CheckIn()
        {
          // The handlers run on the caller's thread. UploadCompleted always fires, even on
          // failure, so listeners must check UploadStatus.
          if (UploadStarted != null)
            UploadStarted();
          //Set the messages for post checkin
          if (this.CheckInType == (int)CheckInStatus.CheckedInCheckedOut)
          {
            // These messages are overwritten for the life of the control. A later plain check-in
            // on the same instance keeps the check-out wording.
            _InfoMsg_DocumentUploaded = "Document checked in checked out successfully.";
            _errMsg_DocumentUploadFailed = "Document check in check out failed.";
          }          
          UploadFile(FileUploadHandlerURL);
          if (UploadCompleted != null)
            UploadCompleted();
        }
        #endregion
        #region File Upload Methods
        /// <summary>
        /// Validates data and upload the send message back.
        /// </summary>
        /// <param name="fileUploadHandlerURL">
        /// Upload Handler URL
        /// </param>
        private void UploadFile(string fileUploadHandlerURL)
        {
          string strErrMsg = "";
          try
          {
            //Check the file checkin URL
            if ((fileUploadHandlerURL == null) || (fileUploadHandlerURL.Trim().Length == 0)) throw new ApplicationException(_errMsg_InvalidUploadHandlerUrl);

            fileUploadHandlerURL = fileUploadHandlerURL.Trim();

            //Check the Document info
            if ((XMLDocumentInfo == null) || (XMLDocumentInfo.Trim().Length == 0))
              throw new ApplicationException(_errMsg_InvalidDocuments);
            else if ((UploadFileName == null) || (XMLDocumentInfo.Trim().Length == 0) 
              || (File.Exists(UploadFileName) == false))
              throw new ApplicationException(_errMsg_InvalidDocumentPath);
            else
              XMLDocumentInfo = XMLDocumentInfo.Trim();
            
            //Reset the upload status.
            UploadStatus = false;
            UploadStatusMessage = string.Empty;

            try
            {
              //Upload File
              CheckInDocument(UploadFileName, fileUploadHandlerURL, XMLDocumentInfo);

              //If every thing goes well uploadStatus will be true.
              UploadStatus = true;
              UploadStatusMessage = _InfoMsg_DocumentUploaded;
            }
            catch (ApplicationException ex)
            {
              UploadStatus = false;
              // ApplicationException messages are meant for the user and are shown as-is without
              // logging. Any other exception gets the generic text and is logged.
              UploadStatusMessage = ex.Message;
            }
            catch (Exception ex)
            {
              UploadStatus = false;
              UploadStatusMessage = _errMsg_DocumentUploadFailed;
              //Log the message.
              Utility.LogInfo(ex.ToString(), true);
            }
          }
          catch (ApplicationException ex)
          {
            UploadStatus = false;
            UploadStatusMessage = ex.Message;
          }
          catch (Exception ex)
          {
            UploadStatus = false;
            UploadStatusMessage = _errMsg_DocumentUploadFailed;
            //Log the message.
            Utility.LogInfo(ex.ToString(), true);
          }
          finally
          {
          }
        }

        /// <summary>
        /// Sends file to upload handler to save.
        /// </summary>
        /// <param name="documentName"></param>
        /// <param name="fileUploadHandlerURL"></param>
        /// <param name="documentMetaDataXml"></param>
        private void CheckInDocument(string documentName, string fileUploadHandlerURL, string documentMetaDataXml)
        {
          // The upload is three POSTs to the same URL. Flags "100" sends metadata only, "010"
          // streams the file bytes, and "001" confirms completion. The server links them through
          // the metadata header it returns from the first call.
          HttpWebRequest request = null;
          HttpWebResponse response = null;
          Stream stream = null;
          System.IO.FileStream fileStream = null;
          FileInfo fi;
          string metadataHeader = string.Empty;
          string metadataReturnHeader = string.Empty;
          byte[] buffer = null;     //Buffer
          int readBytes = 0;        //Length of data read
          int fileSize = 0;         //Actual file size
          long totalfileSize = 0;   //Total file size

          string destDocPath = string.Empty;
          int docOfficeId = 0;
          bool isUnmanagedDoc = false;
          bool isSuccess;
          string message;

          try
          {
            fi = new FileInfo(documentName);
            
            //Get the Document Size
            fileSize = (int)fi.Length;

            //Document file size.
            FileSize = fileSize;

            //Set the buffer byte size.
            buffer = new Byte[FileChunkSize];                   
            //Construct the meta data.
            documentMetaDataXml = ConstructMetaData(documentMetaDataXml, ref isUnmanagedDoc, ref docOfficeId, ref destDocPath);

            //Create the request.
            request = CreateWebRequest(fileUploadHandlerURL, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(documentMetaDataXml)));

            // This second request replaces the one built just above, so only this one is sent.
            request = CreateWebRequest(fileUploadHandlerURL, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(documentMetaDataXml.ToString())));
            request.Headers.Add(TagFlags, "100");

            //Send zero content length while init -- in case of continuous streaming
            request.ContentLength = 0;

            //Send metadata and gets the metadata return packet from serevr for initial request.
            response = (HttpWebResponse)request.GetResponse();
            //Test the success/failure value.
            message = GetStatusMessage(response.Headers[TagDocumentMetaData], out isSuccess);
            //Get the Upload status from metadata respons header
            if (isSuccess == true)
            {
              //Metadata return header.
              metadataReturnHeader = response.Headers[TagDocumentMetaData];
            }
            //Close the web request
            response.Close();

            //Open the document.
            fileStream = fi.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

            request = CreateWebRequest(fileUploadHandlerURL, metadataReturnHeader);
            
            //Need not buffer the content.
            request.AllowWriteStreamBuffering = false;
            // Write buffering is off and ContentLength is set to the exact file length. The bytes
            // go straight to the network, and writing more or fewer bytes than declared fails the
            // request.
            request.Headers.Add(TagFlags, "010");

            //Send no of bytes to server to upload.
            request.ContentLength = fileStream.Length;
            //Creates a request stream to write the bytes
            stream = request.GetRequestStream();

            //Total file size
            totalfileSize = fileStream.Length;
            long uploadSize = 0;
            //Read 
            while ((readBytes = fileStream.Read(buffer, 0, FileChunkSize)) != 0)
            {
              uploadSize += readBytes;
              //Custom event to see the Upload status.
              if (ShowUploadStatus != null)
                ShowUploadStatus(totalfileSize.ToString(), uploadSize.ToString());
              stream.Write(buffer, 0, readBytes);
            }

            stream.Close();

            // The response to the data POST is not checked. Only the final "001" reply decides
            // success.
            response = (HttpWebResponse)request.GetResponse();
            response.Close();
            
            request = CreateWebRequest(fileUploadHandlerURL, metadataReturnHeader);
            request.Headers.Add(TagFlags, "001");

            //Send zero, since its complete.
            request.ContentLength = 0;
            response = (HttpWebResponse)request.GetResponse();
            //Test the success/failure value.
            message = GetStatusMessage(response.Headers[TagDocumentMetaData], out isSuccess);
            //Close the web request
            response.Close();
          }
          finally
          {
            if (response != null)
              response.Close();
            if (stream != null)
              stream.Close();
            if (fileStream != null)
              fileStream.Close();
              // These statements are outside the if, so they always run. The indentation suggests
              // otherwise.
              buffer = null;
              fi=null;
          }

        }

        private string GetStatusMessage(string metadataHeader, out bool isSuccess)
        {
          string statusMessage;
          // A missing status header means the server sent no reply packet, and that is treated as
          // failure.
          if (metadataHeader == null)
            throw new ApplicationException("Document upload failed.");

          XmlDocument docMetaData = new XmlDocument();
          string metadataHeaderXML = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(metadataHeader));
          docMetaData.LoadXml(metadataHeaderXML);
          // UploadStatus and do_description must both exist under the root element, or a
          // NullReferenceException is raised instead of a user-facing message.
          isSuccess = System.Convert.ToBoolean(docMetaData.DocumentElement["UploadStatus"].InnerText);
          
          statusMessage = System.Convert.ToString(docMetaData.DocumentElement["do_description"].InnerText);

          if (isSuccess == true)
          {
            statusMessage = "Document uploaded successfully.";
          }
          else
          {
            // The server's description becomes the user-visible message through UploadFile's
            // ApplicationException handler.
            throw new ApplicationException( statusMessage );

          }

          return statusMessage;
        }

        public delegate void BeginUploadHandler();
        public delegate void ShowUploadStatusHandler(string totalfileSize, string uploadedFileSize);
        public delegate void UploadCompletedHandler();
        #endregion

    }
  internal static class Utility
  {
    public static bool LogErrors;

    private const string RichClientLog = "RichClientUpload";

    /// <summary>
    /// Logs to the event log.
    /// </summary>
    /// <param name="infoMsg"></param>
    public static void LogInfo(string infoMsg, bool logException)
    {
      // When LogErrors is false, logging is skipped entirely. EventLog.WriteEntry can throw if the
      // source cannot be created under the current rights; logging is then skipped, so a caller's
      // error handling goes on.
      if (!LogErrors) return;

      try
      {
        if (logException)
          EventLog.WriteEntry(RichClientLog, infoMsg, EventLogEntryType.Error);
        else
          EventLog.WriteEntry(RichClientLog, infoMsg, EventLogEntryType.Information);
      }
      catch (Exception)
      {
      }

    }

    /// <summary>
    /// Replaces special characters with XML entities.
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string ReplaceSpecialChars(string str)
    {
      // The ampersand must be replaced first. Otherwise the "&" inside the entities added later
      // would be escaped again.
      str = str.Replace("&", "&amp;");
      str = str.Replace("<", "&lt;");
      str = str.Replace(">", "&gt;");
      str = str.Replace("\"", "&quot;");
      return str;
    }
  }
}
