using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.Text;
using System.Runtime.InteropServices;
using MELRILIX.Document.PfxDocument.Interfaces;
using MELRILIX.Document.Services.Entity;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net;
using System.Web;
using System.IO;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// Routing services
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D006006")]
    public class RoutingServices : IRoutingServices
    {
        #region Constructor

        public RoutingServices()
        {
        }

        #endregion
        #region Public Methods

        #region Taxes

        #region Get
        /// <summary>
        /// Fetches the details of the tax file with the specified GUID from the USER ROUTING FOLDER.
        /// It will be null if no such file is found in the user routing folder.
        /// </summary>
        /// <param name="documentGuid">The document GUID for the tax file being fetched</param>
        /// <returns></returns>
        public TaxEntity GetTaxDocument(Guid documentGuid)
        {
            if (documentGuid == Guid.Empty)
            {
                // Guid.Empty is rejected before any lookup, because no stored tax entry is
                // expected to carry the empty GUID.
                throw new ArgumentOutOfRangeException("documentGuid", "DocumentGuid Should not be empty");
            }
             
            
            TaxEntity entity = null;
            
            try
            {
                TaxDataServices dataServices = new TaxDataServices();
                entity = dataServices.GetTaxDocument(documentGuid);
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Tax information fetch failed", ex);
            }
            return entity;
        }
        /// <summary>
        /// Identical to GetTaxDocument(Guid documentGuid) except this works with a file name 
        /// rather than a GUID.
        /// It will be null if no such file is found in the user routing folder.
        /// </summary>
        /// <param name="name">Name of the file being fetched; which is in the USER ROUTING FOLDER</param>
        /// <returns></returns>
        public TaxEntity GetTaxDocument(string name)
        {
            // Only null is rejected. An empty name still goes to the data layer, which may return
            // null when nothing matches.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            TaxEntity entity = null;
            try
            {
                TaxDataServices dataServices = new TaxDataServices();
                entity = dataServices.GetTaxDocument(name);
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Tax information fetch failed", ex);
            }
            return entity;
        }

        /// <summary>
        /// Details of each tax file in the USER ROUTING FOLDER will be fetched and stored in a collection.
        /// A TaxEntityList class object consisting of 0 or more TaxEntity objects.
        /// </summary>
        /// <returns></returns>
        public TaxEntityList GetTaxDocuments()
        {
            TaxEntityList entity = null;
            try
            {
                TaxDataServices dataServices = new TaxDataServices();
                entity = dataServices.GetTaxDocuments();
                dataServices = null;
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Tax information fetch failed", ex);
            }
            return entity;

        }
        #endregion

        #region Add
        /// <summary>
        /// Adds a new tax file to the user's default routing folder and adds a new entry to the XML file in 
        /// that folder.
        /// TaxEntity document that represents this file.
        /// A fully qualified path to this file should also be supplied. 
        /// </summary>
        /// <param name="taxDocument"></param>
        /// <param name="taxDocumentLocation">Path of the tax document that is being added.</param>
        public void AddTaxDocument(ref TaxEntity taxDocument, string taxDocumentLocation)
        {
            if (taxDocument == null)
            {
                throw new ArgumentNullException("taxDocument");
            }
            try
            {
                TaxDataServices dataServices = new TaxDataServices();
                // The caller's entity is overwritten here with a fresh GUID, timestamps and UnSent
                // status. Because the parameter is passed by ref, the caller gets back the values
                // that were stored.
                taxDocument.DocumentGuid = Guid.NewGuid();
                taxDocument.Created = DateTime.Now;
                taxDocument.LastModified = DateTime.Now;
                taxDocument.Status = RoutingStatus.UnSent;

                // Size and the name check apply only when a source path is given. With a null or
                // empty path the entity is stored with whatever Size it already had.
                if (taxDocumentLocation != null && taxDocumentLocation != string.Empty)
                {
                    // Name is used without a null check. A null Name raises
                    // NullReferenceException, which the outer catch wraps as "Add tax document
                    // failed".
                    if (taxDocument.Name.IndexOfAny(Path.GetInvalidFileNameChars()) > -1)
                    {
                        throw new ApplicationException("The file name in taxdocument is invalid");
                    }
                    FileInfo fileInfo = new FileInfo(taxDocumentLocation);
                    // Convert.ToInt32 throws OverflowException for files over 2,147,483,647 bytes,
                    // and that surfaces as "Add tax document failed".
                    taxDocument.Size = Convert.ToInt32(fileInfo.Length);

                }

                try
                {
                    dataServices.AddTaxDocument(taxDocument, true);
                }
                catch
                {
                    // If storing the entry fails, the file of that name in the tax folder is
                    // removed so no file is left without an entry. The original exception is then
                    // rethrown.
                    File.Delete(PfxDocumentServices.UserTaxFolderPath + taxDocument.Name);
                    throw;
                }
                finally
                {
                    dataServices = null;
                }
            }
            catch (ApplicationException appExc)
            {
                throw appExc;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Add tax document failed", ex);
            }

        }

        #endregion

        #region Update/Modify
        /// <summary>
        /// Change the file name of an existing tax file in the USER ROUTING FOLDER.
        /// The document GUID for the tax file which is getting renamed. The GUID can be obtained through a call to GetTaxDocument().
        /// A string that represents the new name of the tax file.
        /// TaxEntity document that represents the file after the name change.
        /// </summary>
        /// <param name="documentGuid"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public TaxEntity RenameTaxDocument(Guid documentGuid, string newName)
        {
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", "DocumentGuid Should not be empty");
            }
            TaxEntity entity = null;
            try
            {
                TaxDataServices dataServices = new TaxDataServices();
                entity = dataServices.GetTaxDocument(documentGuid);

                if (entity == null)
                {
                    throw new ApplicationException("Tax document not found");
                }
                // The rename is refused for null, for names with invalid file-name characters, and
                // for "." or "..". This keeps the new name a single entry inside the tax folder.
                if (!IsPlainFileName(newName))
                {
                    throw new ApplicationException("The new file name is invalid");
                }
                entity.LastModified = DateTime.Now;
                // Renamed is OR-ed in so that earlier flags such as Failed are kept alongside it.
                entity.Status = entity.Status | RoutingStatus.Renamed;
                // As in RenameScanDocument, the file in the tax folder is moved first and the entry
                // updated second. If the update fails, the move is undone.
                string oldName = entity.Name;
                File.Move(Path.Combine(PfxDocumentServices.UserTaxFolderPath, oldName), Path.Combine(PfxDocumentServices.UserTaxFolderPath, newName));
                entity.Name = newName;
                try
                {
                    dataServices.UpdateTaxDocument(entity);
                }
                catch
                {
                    File.Move(Path.Combine(PfxDocumentServices.UserTaxFolderPath, newName), Path.Combine(PfxDocumentServices.UserTaxFolderPath, oldName));
                    throw;
                }
                dataServices = null;
            }
            catch (ApplicationException appExc)
            {
                throw appExc;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Rename tax document failed", ex);
            }

            return entity;
        }

        /// <summary>
        /// TaxEntity class object whose details have been modified and which ought to be updated in the XML file.
        /// </summary>
        /// <param name="taxDocument"></param>
        public void UpdateTaxDocument(ref TaxEntity taxDocument)
        {
            if (taxDocument == null)
            {
                throw new ArgumentNullException("taxDocument");
            }
            if (taxDocument.DocumentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("taxDocument", "DocumentGuid of taxDocument Should not be empty");
            } 
            try
            {
                TaxDataServices dataServices = new TaxDataServices();
                dataServices.UpdateTaxDocument(taxDocument);
                dataServices = null;
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Rename tax document failed", ex);
            }
        }
        #endregion

        #region Delete Document
        /// <summary>
        /// Delete the file specified and the corresponding entry in the XML file
        /// The document GUID for the tax file which is getting deleted. The GUID can be obtained through a call to GetTaxDocument().
        /// </summary>
        /// <param name="documentGuid"></param>
        public void DeleteTaxDocument(Guid documentGuid)
        {
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", "DocumentGuid Should not be empty");
            }
            try
            {
                TaxDataServices dataServices = new TaxDataServices();
                TaxEntity entity = dataServices.GetTaxDocument(documentGuid);
                if (entity == null)
                {
                    throw new ApplicationException("Tax Document not found");
                }
                // The entry is removed before the file. If File.Delete then fails, the entry is
                // already gone and the file stays in the folder.
                dataServices.DeleteTaxDocument(documentGuid);
                dataServices = null;
                File.Delete(PfxDocumentServices.UserTaxFolderPath + entity.Name);
            }
            catch (ApplicationException appExc)
            {
                throw appExc;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Delete Tax Document failed.", ex);
            }
        }
        #endregion

        #region Upload
        /// <summary>
        /// Uploads a tax file to the PDS server.
        /// </summary>
        /// <param name="taxDocument">This is supplied a TaxEntity document that represents this file.</param>
        public void UploadTaxDocument(ref TaxEntity taxDocument)
        {


            if (taxDocument == null)
            {
                throw new ArgumentNullException("taxDocumentGuid");
            }
            TaxDataServices dataServices = null;
            try
            {
                dataServices = new TaxDataServices();
                // Reloads the stored entity by GUID, so only DocumentGuid from the caller is used.
                // The ref argument is replaced, and becomes null if no entry exists.
                taxDocument = dataServices.GetTaxDocument(taxDocument.DocumentGuid);
                if (taxDocument == null)
                {
                    throw new ApplicationException("Tax document does not exists");
                }
                DirectoryInfo folder = new DirectoryInfo(PfxDocumentServices.UserTaxFolderPath);
                string filePath = Path.Combine(folder.FullName, taxDocument.Name);
                if (File.Exists(filePath) == false)
                {
                    throw new ApplicationException("Tax document [" + taxDocument.Name + "] not exists in the Tax folder");
                }
                try
                {
                    MetadataEntity metaData = new MetadataEntity();
                    metaData.AccountId = PfxDocumentServices.UserEntity.DefaultOrganization.AccountId;
                    metaData.OrganizationCode = PfxDocumentServices.UserEntity.DefaultOrganization.OrganizationCode;
                    metaData.DisplayName = taxDocument.Name;
                    metaData.Source = DocumentSource.Line;
                    metaData.OfficeId = PfxDocumentServices.UserEntity.DefaultOffice.OfficeId;
                    metaData.OfficeName = PfxDocumentServices.UserEntity.DefaultOffice.OfficeName;
                    metaData.ProjectGuid = Guid.Empty;
                    metaData.ProjectId = string.Empty;
                    metaData.ProjectName = string.Empty;
                    metaData.ProjectBudgetEndDate = DateTime.MinValue;
                    metaData.UploadFlag = true;

                    PfxDocumentServices docService = new PfxDocumentServices();
                    // The entry and the local file are removed only after AddDocument returns, so
                    // a failed upload leaves both in place for a later retry.
                    docService.AddDocument(ref metaData, filePath);
                    dataServices.DeleteTaxDocument(taxDocument.DocumentGuid);
                    File.Delete(filePath);
                }
                catch (ApplicationException appEx)
                {
                    // On failure the message is recorded, Failed is OR-ed into the status and
                    // Retry is cleared, and the entry is saved before the exception is rethrown.
                    taxDocument.Message = appEx.Message;
                    taxDocument.Status |= RoutingStatus.Failed;
                    taxDocument.Retry = false;
                    dataServices.UpdateTaxDocument(taxDocument);
                    throw;
                }
                catch (System.Web.Services.Protocols.SoapException soapEx)
                {
                    // SOAP faults are converted to DocumentWebException. A fault of the default
                    // type gets a generic message instead of the server text.
                    DocumentWebException docWebEx = new DocumentWebException(soapEx);
                    if (docWebEx.Type == DocumentWebExceptionType.Default)
                    {
                        taxDocument.Message = "An error occurred while processing your request. Please try again later";
                    }
                    else
                    {
                        taxDocument.Message = docWebEx.Message;
                    }
                    taxDocument.Status |= RoutingStatus.Failed;
                    taxDocument.Retry = false;
                    dataServices.UpdateTaxDocument(taxDocument);
                    throw docWebEx;
                }
                
            }
            catch (Exception ex)
            {
                // ApplicationException and DocumentWebException pass through unchanged; anything
                // else, including failures while recording the failure, is wrapped.
                if (ex is ApplicationException || ex is DocumentWebException)
                {
                    throw;
                }
                throw new ApplicationException("Unable to upload tax document", ex);
            }

        }

        #endregion

        #region Existance Check
        /// <summary>
        /// Determines whether a tax file with the specified GUID is in the USER ROUTING FOLDER or not.
        /// A bool value, it will be true if the file exists, and false if it doesn't.
        /// </summary>
        /// <param name="documentGuid"></param>
        /// <returns></returns>
        public bool IsTaxDocumentExists(Guid documentGuid)
        {
            TaxDataServices dataServices = null;
            try
            {
                dataServices = new TaxDataServices();
                return dataServices.IsTaxDocumentExists(documentGuid);

            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failed to get the existance of the tax document", ex);
            }
            finally
            {
                dataServices = null;
            }
        }

        #endregion


        /// <summary>
        /// Sets the Retry flag of a stored tax entry and saves it. Returns the updated entity, or
        /// throws ApplicationException if the GUID is unknown or empty.
        /// </summary>
        public TaxEntity SetRetry(Guid taxDocumentGuid, bool value)
        {
            TaxEntity document;
            try
            {
                document = GetTaxDocument(taxDocumentGuid);

                if (document == null)
                {
                    throw new ApplicationException("Tax document not found");
                }
                document.Retry = value;
                UpdateTaxDocument(ref document);
            }
            catch (ApplicationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to retry the tax document", ex);
            }
            return document;
        }

        #endregion

        #region Scans

        #region Get

        /// <summary>
        /// Fetches the details of the document file with the specified GUID from the USER ROUTING FOLDER.
        /// It will be null if no such file is found in the user routing folder.
        /// </summary>
        /// <param name="documentGuid">The document GUID for the document file being fetched</param>
        /// <returns></returns>
        public ScanEntity GetScanDocument(Guid documentGuid)
        {
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", "DocumentGuid Should not be empty");
            }
            
            ScanEntity entity = null;


            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                entity = dataServices.GetScanDocument(documentGuid);
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Scan information fetch failed", ex);
            }
            return entity;
        }
        /// <summary>
        /// Identical to GetScanDocument(Guid documentGuid) except this works with a file name 
        /// rather than a GUID.
        /// It will be null if no such file is found in the user routing folder.
        /// </summary>
        /// <param name="name">Name of the file being fetched; which is in the USER ROUTING FOLDER</param>
        /// <returns></returns>
        public ScanEntity GetScanDocument(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            ScanEntity entity = null;
            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                entity = dataServices.GetScanDocument(name);
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Scan information fetch failed", ex);
            }
            return entity;
        }

        /// <summary>
        /// Details of each document file in the USER ROUTING FOLDER will be fetched and stored in a collection.
        /// A ScanEntityList class object consisting of 0 or more ScanEntity objects.
        /// </summary>
        /// <returns></returns>
        public ScanEntityList GetScanDocuments()
        {
            ScanEntityList entity = null;
            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                entity = dataServices.GetScanDocuments();
                dataServices = null;
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Scan information fetch failed", ex);
            }
            return entity;

        }
        #endregion

        #region Add
        /// <summary>
        /// Adds a new document file to the user's default routing folder and adds a new entry to the XML file in 
        /// that folder.
        /// An instance of the  ScanEntity class containing the file details. 
        /// A fully qualified path to the file which is the argument will be supplied.
        /// </summary>
        /// <param name="scanDocument"></param>
        /// <param name="scanDocumentLocation"></param>
        public void AddScanDocument(ref ScanEntity scanDocument, string scanDocumentLocation)
        {
            if (scanDocument == null)
            {
                throw new ArgumentNullException("scanDocument");
            }
            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                scanDocument.DocumentGuid = Guid.NewGuid();
                scanDocument.Created = DateTime.Now;
                scanDocument.LastModified = DateTime.Now;
                scanDocument.Status = RoutingStatus.UnSent;

                if (scanDocumentLocation != null && scanDocumentLocation != string.Empty)
                {
                    if (scanDocument.Name.IndexOfAny(Path.GetInvalidFileNameChars()) > -1)
                    {
                        throw new ApplicationException("The file name in scandocument is invalid");
                    }
                    FileInfo fileInfo = new FileInfo(scanDocumentLocation);
                    scanDocument.Size = Convert.ToInt32(fileInfo.Length);

                }

                try
                {
                    dataServices.AddScanDocument(scanDocument, true);
                }
                catch
                {
                    File.Delete(PfxDocumentServices.UserScanFolderPath + scanDocument.Name);
                    throw;
                }
                finally
                {
                    dataServices = null;
                }
            }
            catch (ApplicationException appExc)
            {
                throw appExc;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Add scan document failed", ex);
            }

        }

        #endregion

        #region Update / Modify
        /// <summary>
        /// Change the file name of an existing document file in the USER ROUTING FOLDER.
        /// The document GUID for the document file getting renamed. The GUID can be obtained through a call to GetScanDocument().
        /// A string that represents the new name of the document file.
        /// </summary>
        /// <param name="documentGuid"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public ScanEntity RenameScanDocument(Guid documentGuid, string newName)
        {
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", "DocumentGuid Should not be empty");
            }
            ScanEntity entity = null;
            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                entity = dataServices.GetScanDocument(documentGuid);

                if (entity == null)
                {
                    throw new ApplicationException("Scan document not found");
                }
                if (!IsPlainFileName(newName))
                {
                    throw new ApplicationException("The new file name is invalid");
                }
                // The file is moved first and the entry updated second. If the update fails, the
                // move is undone and the failure passed on.
                string oldName = entity.Name;
                File.Move(PfxDocumentServices.UserScanFolderPath + oldName, PfxDocumentServices.UserScanFolderPath + newName);

                try
                {
                    entity.LastModified = DateTime.Now;
                    entity.Status = entity.Status | RoutingStatus.Renamed;
                    entity.Name = newName;
                    dataServices.UpdateScanDocument(entity);
                }
                catch
                {
                    File.Move(PfxDocumentServices.UserScanFolderPath + newName, PfxDocumentServices.UserScanFolderPath + oldName);
                    throw;
                }
                dataServices = null;
            }
            catch (ApplicationException appExc)
            {
                throw appExc;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Rename scan document failed", ex);
            }

            return entity;
        }

        /// <summary>
        /// An instance of the ScanEntity class whose details have been updated ; this will be used to update the XML file.
        /// </summary>
        /// <param name="scanDocument"></param>
        public void UpdateScanDocument(ref ScanEntity scanDocument)
        {
            if (scanDocument == null)
            {
                throw new ArgumentNullException("scanDocument");
            }
            if (scanDocument.DocumentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("scanDocument", "DocumentGuid of scanDocument Should not be empty");
            } 
            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                dataServices.UpdateScanDocument(scanDocument);
                dataServices = null;
            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Rename scan document failed", ex);
            }
        }
        #endregion

        #region Delete Document
        /// <summary>
        /// Delete the file specified and the entry corresponding to this file in the XML file.
        /// The document GUID for the document file getting deleted. The GUID can be obtained through a call to GetScanDocument().
        /// </summary>
        /// <param name="documentGuid"></param>
        public void DeleteScanDocument(Guid documentGuid)
        {
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", "DocumentGuid Should not be empty");
            }
            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                ScanEntity entity = dataServices.GetScanDocument(documentGuid);
                if (entity == null)
                {
                    throw new ApplicationException("Scan Document not found");
                }
                dataServices.DeleteScanDocument(documentGuid);
                dataServices = null;
                File.Delete(PfxDocumentServices.UserScanFolderPath + entity.Name);
            }
            catch (ApplicationException appExc)
            {
                throw appExc;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Delete Scan Document failed.", ex);
            }
        }
        #endregion

        #region Upload
        /// <summary>
        /// Uploads a document to the PDS server.
        /// </summary>
        /// <param name="scanDocument">An instance of the ScanEntity class that represents the file being uploaded. </param>
        public void UploadScanDocument(ref ScanEntity scanDocument)
        {

            if (scanDocument == null)
            {
                throw new ArgumentNullException("scanDocument");
            }

            #region "Session validator"
            PfxDocumentServices userService = new PfxDocumentServices();
            // The session is checked before anything is read or sent, so an invalid session fails
            // before the entry is touched.
            userService.ValidateSession();
            #endregion

            ScanDataServices dataServices = null;
            HttpWebRequest httpWebRequest;
            HttpWebResponse httpWebResponse;
            Stream requestStream;

            string filePath;
            string overwriteScanDoc;
            try
            {


                dataServices = new ScanDataServices();
                scanDocument = dataServices.GetScanDocument(scanDocument.DocumentGuid);

                if (scanDocument == null)
                {
                    throw new ApplicationException("Scan document does not exists");
                }

                //Proficient server can't process Empty Files. The file is assumed empty if file size  = 0
                if (scanDocument.Size == 0)
                {
                    throw new ApplicationException("Empty Scan Document cannot be added");
                }

                // The separator is added explicitly here, unlike in the other scan methods that
                // concatenate the folder path and the name directly.
                filePath = PfxDocumentServices.UserScanFolderPath + Path.DirectorySeparatorChar + scanDocument.Name;

                FileInfo fInfo = new FileInfo(filePath);

                if (fInfo.Exists == false)
                {
                    throw new ApplicationException("Scan document [" + scanDocument.Name + "] not exists in the Scan folder");
                }


                Uri webUri = new Uri(GeneralFunctions.GetDocumentUrl(PfxDocumentServices.UserEntity.DefaultOffice.OfficeId) + "/scan.ashx?DskTSSOAuth=" + HttpUtility.UrlEncode(PfxDocumentServices.UserEntity.Token));
                // UploadChunkSize is read in KB. For example, 64 gives a 65,536-byte buffer. A
                // missing setting converts to 0, and the read loop below would then send nothing.
                int chunkSize = Convert.ToInt32(PfxDocumentServices.AppVars["UploadChunkSize"]) * 1024;

                #region 1 Check AddScanDoc/Permissions - This call checks if the user is allowed to add scan docs (has write privileges in Rtf website) before file is zipped and first chunk is sent.
                // The first request has no body. It checks the user's permission to add scan
                // documents before any zipping or file transfer starts.
                httpWebRequest = GeneralFunctions.CreateWebRequest(webUri, "100");
                string strScanMetaData = MetadataSerializer.Serialize(scanDocument, typeof(ScanEntity));
                // Tells the server to overwrite when AwaitingOverwrite is set, which
                // OverwriteScanDocument does.
                overwriteScanDoc = ((scanDocument.Status & RoutingStatus.AwaitingOverwrite) == RoutingStatus.AwaitingOverwrite).ToString();
                httpWebRequest.Headers.Add("doctype", "s");
                httpWebRequest.Headers.Add("overwritescandoc", overwriteScanDoc);
                httpWebRequest.Headers.Add("scanmetadata", Convert.ToBase64String(Encoding.UTF8.GetBytes(strScanMetaData)));
                httpWebRequest.ContentLength = 0;


                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                {
                    // A response left open keeps one of the two connections to the server.
                    httpWebResponse.Close();
                    throw new ApplicationException("Unable to add scan document.");
                }
                #endregion

                #region 2 Upload File
                httpWebResponse.Close();
                httpWebResponse = null;
                httpWebRequest = null;
                httpWebRequest = GeneralFunctions.CreateWebRequest(webUri, "011");
                httpWebRequest.Headers.Add("doctype", "s");
                httpWebRequest.Headers.Add("overwritescandoc", overwriteScanDoc);
                httpWebRequest.Headers.Add("scanmetadata", Convert.ToBase64String(Encoding.UTF8.GetBytes(strScanMetaData)));
                httpWebRequest.Headers.Add("iscompressed", "true");
                // Write buffering is off so the zip streams in chunks. This requires ContentLength
                // to be set before the request stream is opened.
                httpWebRequest.AllowWriteStreamBuffering = false;


                //Zip doc
                Stream srcStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                string tempZip = Path.GetTempFileName();
                MELRILIX.Document.Utility.Zip.FileZip zip = new MELRILIX.Document.Utility.Zip.FileZip(tempZip);
                zip.AddStream(srcStream, Path.GetFileName(filePath));
                zip.CloseMemoryZip(false);
                try
                {
                    // srcStream is reassigned to the zip, so the finally block closes only the zip
                    // stream.
                    srcStream = File.Open(tempZip, FileMode.Open, FileAccess.Read, FileShare.None);
                    httpWebRequest.ContentLength = srcStream.Length;
                    requestStream = httpWebRequest.GetRequestStream();
                    byte[] buffer = new byte[chunkSize];
                    int bytesRead;

                    while ((bytesRead = srcStream.Read(buffer, 0, chunkSize)) > 0)
                    {
                        requestStream.Write(buffer, 0, bytesRead);
                    }
                    requestStream.Close();
                }
                finally
                {
                    if (srcStream != null)
                    {
                        srcStream.Close();
                    }
                    // The temporary zip is always deleted, whether or not the send succeeded.
                    File.Delete(tempZip);
                }


                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                // Success needs both HTTP 200 and a "status" header equal to "200", because the
                // server can return a failure inside an HTTP 200 response.
                if (httpWebResponse.StatusCode != HttpStatusCode.OK || httpWebResponse.Headers["status"] != "200")
                {
                    httpWebResponse.Close();
                    throw new ApplicationException("Unable to upload scan document.");

                }
                httpWebResponse.Close();
                #endregion

                // The entry and the file are removed only after the server has confirmed the
                // upload.
                dataServices.DeleteScanDocument(scanDocument.DocumentGuid);
                File.Delete(filePath);
            }
            catch (Exception Ex)
            {
                if (Ex is ApplicationException)
                {
                    if (scanDocument != null)
                    {
                        scanDocument.Message = Ex.Message;
                        scanDocument.Status |= RoutingStatus.Failed;
                        // dataServices is null if the ScanDataServices constructor itself threw.
                        // This call would then fail and replace the original exception.
                        dataServices.UpdateScanDocument(scanDocument);
                    }
                    throw;
                }
                else if (Ex is WebException)
                {
                    // WebException is converted to DocumentWebException. Note that scanDocument is
                    // null here if the failure came before the reload succeeded.
                    DocumentWebException docWebEx = new DocumentWebException(Ex as WebException);
                    if (docWebEx.Type == DocumentWebExceptionType.Default)
                    {
                        scanDocument.Message = "An error occurred while processing your request. Please try again later";
                    }
                    else
                    {
                        scanDocument.Message = docWebEx.Message;
                    }
                    scanDocument.Status |= RoutingStatus.Failed;
                    dataServices.UpdateScanDocument(scanDocument);
                    throw docWebEx;
                }

                throw new ApplicationException("Unable to upload scan document", Ex);
            }

        }
        #endregion

        #region Existance Check
        /// <summary>
        /// Determines whether a document with the specified GUID is in the USER ROUTING FOLDER or not.
        /// The document GUID for the document file.
        /// A bool value, returns true if the file exists, and false if it doesn't.
        /// </summary>
        /// <param name="documentGuid"></param>
        /// <returns></returns>
        public bool IsScanDocumentExists(Guid documentGuid)
        {
            ScanDataServices dataServices = null;
            try
            {
                dataServices = new ScanDataServices();
                return dataServices.IsScanDocumentExists(documentGuid);

            }
            catch (ApplicationException appEx)
            {
                throw appEx;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Failed to get the existance of the scan document", ex);
            }
            finally
            {
                dataServices = null;
            }
        }

        #endregion

        #region Overwrite Check
        /// <summary>
        /// This is called to clear a 'Failed' status and resend a file as an overwrite if the file already exists to the server (otherwise it would generate the 'Failed' status).
        /// </summary>
        /// <param name="documentGuid"></param>
        public ScanEntity OverwriteScanDocument(Guid documentGuid)
        {
            ScanEntity scanDocument;
            try
            {
                ScanDataServices dataServices = new ScanDataServices();
                scanDocument = dataServices.GetScanDocument(documentGuid);
                if (scanDocument == null)
                {
                    throw new ApplicationException("Scan document not found", new Exception(" Scan document not found. Document Guid[" + documentGuid.ToString() + "]"));
                }
                // AwaitingOverwrite is saved before the upload, so an offline client keeps the
                // flag and later sends the file as an overwrite.
                scanDocument.Status |= RoutingStatus.AwaitingOverwrite;

                dataServices.UpdateScanDocument(scanDocument);
                // Uploads right away only when online. Otherwise the method returns with only the
                // flag saved.
                if (PfxDocumentServices.Connectionstatus == ConnectionStates.Online)
                {
                    UploadScanDocument(ref scanDocument);
                }
            }
            catch (ApplicationException)
            {
                throw;
            }
            catch (DocumentWebException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to overwrite the scan document", ex);
            }
            return scanDocument;
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Returns true only for a non-null name with no invalid file-name characters that is
        /// neither "." nor "..". An empty string passes.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return name != null
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "."
                && name != "..";
        }
    }
}
