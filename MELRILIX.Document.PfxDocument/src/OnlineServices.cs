/*
 * Provides the online implementation of the document proxy services: it signs the user in, moves
 * document files to and from the server, and forwards catalogue and metadata queries to the
 * server. Sign-in goes one of two ways. With the ASP flag set it goes through a COM SSO object;
 * otherwise it calls the DeskTopSSOWebService and falls back to a modal login dialog. Check-in,
 * check-out, add and download talk to HTTP handlers, carrying the document metadata as base64 text
 * in request and response headers. Most other operations are single DocumentWebService calls whose
 * failures are rewrapped as ApplicationException. Shared state lives in static members of
 * PfxDocumentServices and GeneralFunctions, and local records are kept in step through
 * OfflineServices and DriveDataServices.
 */
using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using MELRILIX.Document.PfxDocument.Forms;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// Stateless online provider behind IProxyServices. It declares no fields, so every method
    /// builds its own web service client, HTTP request or local data service. Any state that
    /// outlives one call is read from or written to PfxDocumentServices and GeneralFunctions, for
    /// example the user token, the last login cancellation time and the synchronise flag.
    /// </summary>
    class OnlineServices : Interfaces.IProxyServices
    {
        #region Constructor

        /// <summary>
        /// Nothing is initialised here. Because instances carry no state, callers can create a new
        /// one for each operation or share one.
        /// </summary>
        public OnlineServices()
        {
        }

        #endregion

        #region IProxyServices Members
        #region SSO compatibility code
        /// <summary>
        /// Convenience overload that delegates to the full GetToken. The login dialog, if one is
        /// needed, is neither kept on top nor stripped of its close button.
        /// </summary>
        public string GetToken(ref string userId, string password)
        {
            return GetToken(ref userId, password, false, false);
        }
        // Backward compatible GetToken extension
        public string GetToken(ref string userId, string password, bool showAlwaysOnTopDialog, bool disableCloseButton)
        {
            // The token starts empty and is returned empty on every path that ends without a
            // login. Those paths are a recent cancellation, a cancelled SSO window, a swallowed
            // COM error and a cancelled login dialog. userId is passed by ref and is rewritten on
            // most paths, so callers should read it back.
            string token = string.Empty;
            string xmlResponse = string.Empty;
            string message = string.Empty;

            {
                try
                {
                    // Suppresses a new prompt right after a cancellation. If the user cancelled at
                    // time t, a call at t+1.5 s returns the empty token at once, while a call at
                    // t+2.1 s goes on to authenticate.
                    if (PfxDocumentServices.LastLoginCancelledTime.AddSeconds(2) > System.DateTime.Now)
                    {
                        return token;
                    }
                    GeneralFunctions generalFunctions = new GeneralFunctions();

                    // Looks up any user details already cached by GeneralFunctions. When they
                    // exist, the session timeout check below decides whether the cached token can
                    // be reused without a new login.
                    MELRILIX.Document.Services.Entity.UserEntity user = GeneralFunctions.GetUserDetails();
                    DeskTopSSOWebService deskTopSSO = new DeskTopSSOWebService();
                    // Set to true before the check, so that when no cached user exists the flag
                    // stays true and callers treat the login as one that needs synchronisation.
                    PfxDocumentServices.shouldSyncronize = true;

                    if (user != null)
                    {
                        bool shouldSync = true;
                        // CheckSessionTimeout writes its verdict into shouldSync through the ref
                        // parameter. A false result means the cached token is still usable: the
                        // cached user id and token are returned and no login is attempted.
                        deskTopSSO.CheckSessionTimeout(user.Token, ref shouldSync, ref message);
                        PfxDocumentServices.shouldSyncronize = shouldSync;
                        if (!shouldSync)
                        {
                            userId = user.UserId;
                            return user.Token;
                        }
                    }


                    // IsASP is read through .Value, so it must be assigned before GetToken runs;
                    // an unassigned nullable throws InvalidOperationException here, and the outer
                    // catch rethrows it.
                    if (PfxDocumentServices.IsASP.Value)
                    {
                        // Is ASP.NET version
                        Autologin autologin;

                        DesktopSSOLib.DesktopSSOObjClass deskTopSSOObj;

                        // With auto-login enabled, the stored credentials overwrite both the ref
                        // userId and the local password before the COM call receives them.
                        if (Autologin.IsAutoLoginEnabled)
                        {
                            autologin = new Autologin();
                            autologin.GetAutoLoginCredentials(out userId, out password);
                        }

                        try
                        {
                            // The COM object needs RequestURL set to the authentication service
                            // address before GetLoginToken is called. GetLoginToken is given the
                            // document service URL and may itself change userId through its ref
                            // argument.
                            deskTopSSOObj = new DesktopSSOLib.DesktopSSOObjClass();

                            deskTopSSOObj.RequestURL = PfxDocumentServices.AuthenticationWebServiceURL;

                            try
                            {
                                token = deskTopSSOObj.GetLoginToken(PfxDocumentServices.DocumentWebServiceURL, null, ref userId, password, out message);
                            }
                            catch (System.Runtime.InteropServices.COMException comEx)
                            {
                                if (comEx == null)
                                {
                                    LogFunctions.WriteLog("Null Exception");
                                }
                                else
                                {
                                    // ErrorCode is an int formatted as lowercase hex, so negative
                                    // codes appear in two's complement form, for example -1 is
                                    // logged as SSO Ex [ffffffff].
                                    LogFunctions.WriteLog("SSO Ex [" + comEx.ErrorCode.ToString("x") + "]");
                                }
                                // Only this error code records the cancellation time. That arms
                                // the two-second guard at the top of the method, and the
                                // still-empty token is returned. Any other COM error is rethrown
                                // to the enclosing catch below.
                                if (comEx.ErrorCode == -14000)
                                {
                                    //SSO login window cancelled
                                    PfxDocumentServices.LastLoginCancelledTime = System.DateTime.Now;
                                    return token;
                                }
                                else
                                {
                                    throw;
                                }
                            }
                            deskTopSSOObj = null;
                        }
                        catch (System.Runtime.InteropServices.COMException ex)
                        {
                            // Maps a COM error code to a description. A non-empty description
                            // becomes an ApplicationException, which is logged and thrown to the
                            // caller with the COM exception as its inner exception.
                            string desc = GeneralFunctions.GetErrorDescription(ex.ErrorCode);
                            if (!string.IsNullOrEmpty(desc))
                            {
                                ApplicationException newAppEx = new ApplicationException(desc, ex);
                                LogFunctions.WriteLog(newAppEx);
                                throw newAppEx;
                            }
                            else
                            {
                                // When no description exists, the COM error is only logged.
                                // Execution then falls through to the final return, so the caller
                                // gets an empty token rather than an exception.
                                LogFunctions.WriteLog(ex);
                            }
                        }
                    }
                    else
                    {
                        bool loginSuccess;

                        string domain = string.Empty;

                        if (System.Environment.UserDomainName != null && System.Environment.UserDomainName.Trim() != string.Empty)
                        {
                            domain = System.Environment.UserDomainName + @"\";
                        }

                        message = string.Empty;
                        loginSuccess = deskTopSSO.AuthenticateUser(WindowsIdentity.GetCurrent().Name, "WINDOWS_AUTH_PASSWORD_PLACEHOLDER", string.Empty, ref token, ref xmlResponse, ref message);

                        if (!loginSuccess)
                        {
                            if (message != null && message != string.Empty)
                            {
                                LogFunctions.WriteLog("Windows Authentication - Login Failed \n" + message, System.Diagnostics.EventLogEntryType.FailureAudit);
                            }

                            // Auto-login is tried as a second attempt only when the Windows
                            // identity is rejected. It overwrites userId and password and reuses
                            // the same token, XML response and message variables.
                            if (Autologin.IsAutoLoginEnabled)
                            {
                                Autologin autologin = new Autologin();
                                autologin.GetAutoLoginCredentials(out userId, out password);

                                message = string.Empty;
                                loginSuccess = deskTopSSO.AuthenticateUser(domain + userId, password, string.Empty, ref token, ref xmlResponse, ref message);
                            }
                        }

                        // On success, the authoritative user id is taken from the XML response
                        // rather than from the typed value. It is stored with the new token
                        // through SetUserDetails, where a later GetToken call will find it for the
                        // session timeout check.
                        if (loginSuccess)
                        {
                            MELRILIX.Document.Services.Entity.UserEntity userEntity = new Document.Services.Entity.UserEntity();
                            userEntity.AccountId = 1;
                            userEntity.Token = token;
                            XmlDocument xmlDoc = new XmlDocument();
                            // Clearing XmlResolver stops XmlDocument from fetching external
                            // resources such as DTDs referenced by the server response.
                            xmlDoc.XmlResolver = null;
                            xmlDoc.LoadXml(xmlResponse);
                            // The id is read from accessRights/accessFunctions/user/userId under
                            // the root element. If any of these elements is missing, the indexer
                            // yields null and a NullReferenceException propagates to the caller.
                            userId = xmlDoc.DocumentElement["accessRights"]["accessFunctions"]["user"]["userId"].InnerText;
                            xmlDoc = null;
                            userEntity.UserId = userId;
                            GeneralFunctions.SetUserDetails(userEntity);

                            return token;
                        }
                        else
                        {


                            // The failure is logged a second time only when auto-login was used.
                            // By now message holds the text from the auto-login attempt rather
                            // than the Windows one.
                            if (Autologin.IsAutoLoginEnabled)
                            {
                                if (message != null && message != string.Empty)
                                {
                                    LogFunctions.WriteLog("Autologin credentials - Login Failed \n" + message, System.Diagnostics.EventLogEntryType.FailureAudit);
                                }
                            }

                            LoginFormNONASP loginForm;
                            // Keeps showing the login dialog until the user either authenticates
                            // or dismisses the dialog. The user id typed last is offered again
                            // each time, while the password is cleared after each rejection.
                            while (true)
                            {
                                // If building the form raises ArithmeticException,
                                // GeneralFunctions._controlfp is called with the masks shown and
                                // construction is tried once more. A second ArithmeticException is
                                // not caught here and ends the method.
                                try
                                {
                                    loginForm = new LoginFormNONASP(userId, password, true);
                                }
                                catch (ArithmeticException)
                                {
                                    GeneralFunctions._controlfp(0x00090000 | 0x0008001F, 0x000FFFFF);
                                    loginForm = new LoginFormNONASP(userId, password, true);
                                }
                                // disableCloseButton turns off the form's close control, and
                                // showAlwaysOnTopDialog makes the dialog both topmost and visible
                                // in the taskbar.
                                loginForm.CloseEnabled = !disableCloseButton;
                                loginForm.TopMost = showAlwaysOnTopDialog;
                                loginForm.ShowInTaskbar = showAlwaysOnTopDialog;

                                if (loginForm.ShowDialog() == DialogResult.OK)
                                {
                                    //Sometimes the Login Form can linger on, so ensure it closes!
                                    Application.DoEvents();
                                    // The typed credentials replace the ref userId and the local
                                    // password. The form is disposed before the network call so it
                                    // is not held open while authentication runs.
                                    userId = loginForm.UserName;
                                    password = loginForm.Password;
                                    loginForm.Dispose();
                                    loginForm = null;

                                    message = string.Empty;
                                    // Typed user ids get the domain prefix computed above. A
                                    // rejected attempt leaves token and xmlResponse as the service
                                    // set them, and the loop runs again.
                                    if (deskTopSSO.AuthenticateUser(domain + userId, password, string.Empty, ref token, ref xmlResponse, ref message))
                                    {
                                        // Unlike the automatic path above, this entity's AccountId
                                        // is left at its default; only the user id from the
                                        // response and the token are stored.
                                        MELRILIX.Document.Services.Entity.UserEntity userEntity = new MELRILIX.Document.Services.Entity.UserEntity();

                                        XmlDocument xmlDoc = new XmlDocument();
                                        xmlDoc.XmlResolver = null;
                                        xmlDoc.LoadXml(xmlResponse);
                                        userId = xmlDoc.DocumentElement["accessRights"]["accessFunctions"]["user"]["userId"].InnerText;
                                        userEntity.UserId = userId;
                                        userEntity.Token = token;
                                        GeneralFunctions.SetUserDetails(userEntity);
                                        userEntity = null;

                                        break;
                                    }
                                    else
                                    {
                                        if (message != null && message != string.Empty)
                                        {
                                            LogFunctions.WriteLog("Login Failed \n" + message, System.Diagnostics.EventLogEntryType.FailureAudit);
                                        }
                                        MessageBox.Show("We are unable to verify the information that you have entered. Please be certain that you have entered your UserID and Password correctly.",
                                            "ProSystem fx Document Explorer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                        // Clearing the password means the next dialog opens with
                                        // the rejected user id filled in but an empty password.
                                        password = string.Empty;
                                    }
                                }
                                else
                                {
                                    // Dismissing the dialog records the cancellation time, which
                                    // suppresses prompts for the next two seconds. It also blanks
                                    // userId and token, so the final return hands back an empty
                                    // string.
                                    PfxDocumentServices.LastLoginCancelledTime = System.DateTime.Now;
                                    loginForm.Dispose();
                                    loginForm = null;
                                    userId = string.Empty;
                                    token = string.Empty;
                                    break; //We don't want to reloop thru the authentication as soon as they close the window.
                                }
                            }
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            // Reached after a successful dialog login, a dismissed dialog, or a COM failure that
            // was only logged. In the ASP branch it also returns the token obtained from
            // GetLoginToken.
            return token;
        }
        #endregion
        /// <summary>
        /// Reuses the session timeout check from GetToken. The ref flag starts true, and the method
        /// returns its negation, so it answers true exactly when CheckSessionTimeout clears the
        /// flag, which is the same condition under which GetToken reuses a cached token.
        /// </summary>
        public bool ValidateToken(string token)
        {
            bool retValue = true;
            string message = string.Empty;
            DeskTopSSOWebService deskTopSSO = new DeskTopSSOWebService();
            deskTopSSO.CheckSessionTimeout(token, ref retValue, ref message);
            return !retValue;
        }

        /// <summary>
        /// Uploads a new document in two HTTP steps against checkin.ashx. The first sends only the
        /// metadata header, and the second streams a zipped copy of the file. It then replaces the
        /// caller's metadata with the version the server returns and, if requested, publishes it. A
        /// null metadata argument is rejected before anything else happens.
        /// </summary>
        public void AddDocument(ref Services.Entity.MetadataEntity metadata, string filename)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata", "Metadata cannot be null.");
            }

            bool pub = false;
            string publish = string.Empty;
            int folderCode = 0;
            int cabinetCode = 0;
            string pubcomments = string.Empty;
            HttpWebRequest webrequest;
            HttpWebResponse webResponse;
            System.IO.Stream reqs;
            
            System.IO.Stream streamTest = null;

            try
            {
                // A null filename means there is no file to send: the document is added only to
                // the offline store, with a null record id. The method then returns without
                // contacting the server or setting UploadFlag.
                if (filename == null)
                {
                    string recordId = null;
                    OfflineServices offlineServices = new OfflineServices();
                    offlineServices.AddDocument(ref metadata, recordId);
                    offlineServices = null;
                    return;
                }

                // FileShare.None locks the source file against all other opens until it is closed
                // after zipping. An in-use file therefore fails here, and the failure is reported
                // as Add document failed.
                streamTest = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);

                // The direct-edit bit is the only part of the incoming state that survives. The
                // state is rebuilt as New, plus Publish if IsPublished was set, plus
                // CheckedoutDirectEdit if it was present before.
                bool isDirectEdit = ((metadata.State & Services.Entity.DocumentState.CheckedoutDirectEdit) == Services.Entity.DocumentState.CheckedoutDirectEdit);

                metadata.State = Services.Entity.DocumentState.New;
                if (metadata.IsPublished)
                {
                    metadata.State = metadata.State | Services.Entity.DocumentState.Publish;
                }
                if (isDirectEdit)
                {
                    metadata.State = metadata.State | Services.Entity.DocumentState.CheckedoutDirectEdit;
                }
                metadata.Status = Services.Entity.DocumentStatus.New;
                // Size is an Int32. A file longer than Int32.MaxValue bytes makes Convert.ToInt32
                // throw OverflowException, which the general catch turns into Add document failed.
                metadata.Size = Convert.ToInt32(streamTest.Length);
                metadata.LastModified = DateTime.Now;
                metadata.LastDownloaded = DateTime.MinValue;
                metadata.CreatedUser = PfxDocumentServices.UserEntity.UserId;
                metadata.CreatedDate = DateTime.Now;
                metadata.ModifiedUser = PfxDocumentServices.UserEntity.UserId;
                metadata.ExpectedReturn = DateTime.MinValue;
                metadata.Version = 1;
                // The publish settings are copied into locals and IsPublished is cleared in the
                // metadata that is uploaded. ReadMetadata later replaces the metadata object with
                // the server's version, and these saved values are put back before Publish is
                // called.
                if ((metadata.State & Services.Entity.DocumentState.Publish) == Services.Entity.DocumentState.Publish)
                {
                    pub = true;
                    publish = metadata.PublishArea;
                    cabinetCode = metadata.CabinetCode;
                    folderCode = metadata.FolderCode;
                    pubcomments = metadata.PublishComments;
                    metadata.IsPublished = false;
                }

                // A document without a GUID gets a new one, and its stored file name becomes the
                // uppercase GUID text followed by the original extension. For example, report.pdf
                // becomes the GUID string plus .pdf. An existing GUID keeps its FileName
                // unchanged.
                if (metadata.DocumentGuid == Guid.Empty)
                {
                    metadata.DocumentGuid = Guid.NewGuid();
                    metadata.FileName = metadata.DocumentGuid.ToString().ToUpper() + System.IO.Path.GetExtension(metadata.FileName);
                }

                // The session token travels as the DskTSSOAuth query parameter and is URL-encoded,
                // so characters such as + or / in it survive the query string. The URL base
                // depends on the document's office.
                Uri postWebservice = new Uri(GeneralFunctions.GetDocumentUrl(metadata.OfficeId) + "/checkin.ashx?DskTSSOAuth=" + HttpUtility.UrlEncode(PfxDocumentServices.UserEntity.Token));

                // UploadChunkSize is configured in kilobytes. A value of 64 gives a 65536-byte
                // copy buffer for the upload loop below.
                int chunkSize = Convert.ToInt32(PfxDocumentServices.AppVars["UploadChunkSize"]) * 1024;
                webrequest = GeneralFunctions.CreateWebRequest(postWebservice);
                // The first request carries the serialized metadata with an empty body. Its flags
                // header value differs from the one that GeneralFunctions.CreateWebRequest
                // receives for the second request.
                WriteMetadata(webrequest.Headers, metadata);
                webrequest.Headers.Add("flags", "100");
                webrequest.ContentLength = 0;
                webResponse = (HttpWebResponse)webrequest.GetResponse();
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    // A response left open keeps one of the two connections to the server.
                    webResponse.Close();
                    throw new ApplicationException("Add document failed.");
                }

                // The server's replies in these two headers must be echoed on the second request.
                // That ties the file body to the record the first request prepared.
                string metadataHeader = webResponse.Headers["metadata"];
                string documentMetadataHeader = webResponse.Headers["documentmetadata"];
                webResponse.Close();
                webResponse = null;
                webrequest = null;

                webrequest = GeneralFunctions.CreateWebRequest(postWebservice, "011", metadataHeader);
                webrequest.Headers.Add("documentmetadata", documentMetadataHeader);
                webrequest.Headers.Add("iscompressed", "true");
                // With write buffering off, HttpWebRequest needs ContentLength set before
                // GetRequestStream. That is why the zip's exact length is assigned first, and why
                // the body is streamed rather than held in memory.
                webrequest.AllowWriteStreamBuffering = false;

                // GetTempFileName creates an empty file with a unique name. FileZip writes the
                // compressed copy of the open source stream into it, under the source file's name
                // without its directory.
                string tempZipFileName = System.IO.Path.GetTempFileName();
                MELRILIX.Document.Utility.Zip.FileZip streamFile = new Utility.Zip.FileZip(tempZipFileName);
                streamFile.AddStream(streamTest, System.IO.Path.GetFileName(filename));
                streamFile.CloseMemoryZip(false);

                // The source is closed as soon as the zip exists. The variable is then reused for
                // the zip file, so the outer finally only ever closes whichever stream is current.
                streamTest.Close();

                streamTest = null;
                // The finally deletes the temporary zip whether or not the upload succeeds; any
                // exception still travels on to the outer catch blocks.
                try
                {
                    streamTest = System.IO.File.Open(tempZipFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);

                    webrequest.ContentLength = streamTest.Length;
                    reqs = webrequest.GetRequestStream();

                    //upload the file in chunks
                    byte[] RequestBuffer = new byte[chunkSize];

                    int i = 0;
                    // Copies the zip in buffer-sized pieces until Read returns 0. With a
                    // 65536-byte buffer and a 153600-byte zip, the writes are 65536, 65536 and
                    // 22528 bytes.
                    while ((i = streamTest.Read(RequestBuffer, 0, chunkSize)) > 0)
                    {
                        reqs.Write(RequestBuffer, 0, i);
                    }

                    streamTest.Close();
                    reqs.Close();
                }
                finally
                {
                    if (streamTest != null)
                    {
                        streamTest.Close();
                    }
                    System.IO.File.Delete(tempZipFileName);
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();

                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    // A response left open keeps one of the two connections to the server.
                    webResponse.Close();
                    throw new ApplicationException("Add document failed.");
                }

                // The returned metadata object replaces the caller's, because the parameter is
                // passed by ref. Values the server assigned, such as any it changes on add, reach
                // the caller this way.
                metadata = ReadMetadata(webResponse.Headers);
                webResponse.Close();
                // The publish settings saved earlier are restored onto the server's metadata and
                // IsPublished is set, because Publish reads them from the entity it receives.
                if (pub == true)
                {
                    metadata.PublishArea = publish;
                    metadata.CabinetCode = cabinetCode;
                    metadata.FolderCode = folderCode;
                    metadata.PublishComments = pubcomments;
                    metadata.IsPublished = true;

                    // A failed publish does not fail the add: the exception is discarded and
                    // IsPublished is reset to false, so the caller can tell that the document was
                    // stored but not published.
                    try
                    {
                        Publish(ref metadata);
                    }
                    catch
                    {
                        metadata.IsPublished = false;
                    }
                }

                // Set only after a complete upload, including when publishing failed; the early
                // offline path never sets it.
                metadata.UploadFlag = true;
            }
            catch (WebException webEx)
            {
                // Network errors are classified by DocumentWebException. When its Type is
                // ApplicationError, its own message is shown to the user; otherwise the generic
                // text is used. Either way the classified exception is kept as the inner
                // exception.
                MELRILIX.Document.Services.Entity.DocumentWebException ex = new Services.Entity.DocumentWebException(webEx);
                throw new ApplicationException(ex.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? ex.Message : "Add document failed.", ex);
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Add document failed.", ex);
            }
            finally
            {
                // Closes whichever stream is still open on every exit path, then forces a full
                // garbage collection and waits for finalizers before returning or rethrowing.
                if (streamTest != null)
                {
                    streamTest.Close();
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Sends a modified version of an existing document to checkin.ashx using the same
        /// two-request, zipped-body protocol as AddDocument. It then reconciles the local copy and
        /// record according to keepCheckedOut and saveLocalCopy. Any failure clears the in-progress
        /// flag on the local record before the exception leaves.
        /// </summary>
        public Services.Entity.MetadataEntity CheckInDocument(int officeId, System.Guid documentGuid, string comments, string email, string filename, bool saveLocalCopy, bool keepCheckedOut)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            Services.Entity.MetadataEntity metadata;
            System.IO.Stream streamTest = null;

            OfflineServices offlineServices = new OfflineServices();

            try
            {
                // The starting metadata comes from the local offline store, not the server, so the
                // document must already have a local record. A missing record leaves metadata
                // null, and the first assignment below throws, which is wrapped as Document Check
                // In failed.
                metadata = offlineServices.GetMetadata(officeId, documentGuid);

                streamTest = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);

                //Prepare metadata
                metadata.Description = comments;
                metadata.Emails = email;
                metadata.State = Services.Entity.DocumentState.CheckedIn;
                metadata.Status = Services.Entity.DocumentStatus.CheckedIn;
                metadata.Size = Convert.ToInt32(streamTest.Length);
                // The size is clamped to at least 1. A zero-byte file is reported as size 1, while
                // a 500-byte file keeps 500.
                metadata.Size = metadata.Size < 1 ? 1 : metadata.Size;
                metadata.LastModified = DateTime.Now;
                metadata.LastDownloaded = DateTime.MinValue;
                metadata.CreatedUser = PfxDocumentServices.UserEntity.UserId;
                metadata.CreatedDate = DateTime.Now;
                metadata.ModifiedUser = PfxDocumentServices.UserEntity.UserId;
                metadata.ExpectedReturn = DateTime.MinValue;
                metadata.UploadFlag = true;
                

                Uri postWebservice = new Uri(GeneralFunctions.GetDocumentUrl(officeId) + "/checkin.ashx?DskTSSOAuth=" + HttpUtility.UrlEncode(PfxDocumentServices.UserEntity.Token));

                int chunkSize = Convert.ToInt32(PfxDocumentServices.AppVars["UploadChunkSize"]) * 1024;
                HttpWebRequest webrequest = GeneralFunctions.CreateWebRequest(postWebservice);
                WriteMetadata(webrequest.Headers, metadata);
                // keepcheckedout is sent as True or False, the text of bool.ToString, on both the
                // metadata request and the upload request.
                webrequest.Headers.Add("keepcheckedout", keepCheckedOut.ToString());
                webrequest.Headers.Add("flags", "100");
                webrequest.ContentLength = 0;
                HttpWebResponse webResponse = (HttpWebResponse)webrequest.GetResponse();
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException("Document Check In failed.");
                }

                // As in AddDocument, these two headers link the second request to the record
                // prepared by the first. The flags value passed to CreateWebRequest differs from
                // the first request's.
                string metadataHeader = webResponse.Headers["metadata"];
                string documentMetadataHeader = webResponse.Headers["documentmetadata"];
                webResponse.Close();
                webResponse = null;
                webrequest = null;

                webrequest = GeneralFunctions.CreateWebRequest(postWebservice, "011", metadataHeader);
                webrequest.Headers.Add("documentmetadata", documentMetadataHeader);
                webrequest.Headers.Add("iscompressed", "true");
                webrequest.Headers.Add("keepcheckedout", keepCheckedOut.ToString());
                webrequest.AllowWriteStreamBuffering = false;

                // Create a zip of file
                string tempZipFileName = System.IO.Path.GetTempFileName();
                MELRILIX.Document.Utility.Zip.FileZip streamFile = new Utility.Zip.FileZip(tempZipFileName);
                streamFile.AddStream(streamTest, System.IO.Path.GetFileName(filename));
                streamFile.CloseMemoryZip(false);

                streamTest.Close();

                streamTest = null;
                try
                {
                    streamTest = System.IO.File.Open(tempZipFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                    webrequest.ContentLength = streamTest.Length;
                    // ContentLength is already set and write buffering is off, so the request
                    // stream accepts exactly the zip's length before it is closed.
                    System.IO.Stream reqs = webrequest.GetRequestStream();

                    //upload the file in chunks
                    byte[] RequestBuffer = new byte[chunkSize];

                    int i = 0;
                    while ((i = streamTest.Read(RequestBuffer, 0, chunkSize)) > 0)
                    {
                        reqs.Write(RequestBuffer, 0, i);
                    }
                    streamTest.Close();
                    reqs.Close();
                }
                finally
                {
                    if (streamTest != null)
                    {
                        streamTest.Close();
                    }

                    System.IO.File.Delete(tempZipFileName);
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();

                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException("Document Check In failed.");
                }

                // After this point the server has accepted the new version. The remaining steps
                // change only local files and records.
                metadata = ReadMetadata(webResponse.Headers);
                webResponse.Close();

                // The local record is fetched by GUID before any changes, so the branches below
                // can delete the record and file stored under the state the document had before
                // check-in.
                DriveDataServices driveDataServices = new DriveDataServices();
                Services.Entity.MetadataEntity checkedInMetadata = driveDataServices.GetMetadata(metadata.DocumentGuid);
                // Keeping the document checked out replaces the local record with the server's
                // fresh metadata. The working file stays where it is.
                if (keepCheckedOut)
                {
                    driveDataServices.DeleteDocument(checkedInMetadata.DocumentGuid);
                    driveDataServices.AddMetadata(metadata, true);
                }
                else
                {
                    // Saving a local copy records the document as a plain local file, with the
                    // download time stamped, and moves the checked-in file into the download area.
                    // The original path no longer exists afterwards.
                    if (saveLocalCopy)
                    {
                        metadata.State = Services.Entity.DocumentState.LocalFile;
                        metadata.LastDownloaded = DateTime.Now;
                        driveDataServices.AddMetadata(metadata, true);

                        // The target path is built from the download root, the document GUID and
                        // the display name. The directory is created if needed, because File.Move
                        // does not create missing folders.
                        string newFilename = GeneralFunctions.GetPath(PfxDocumentServices.UserDownloadPath, metadata.DocumentGuid, metadata.DisplayName);

                        //Make sure the directory exists
                        if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(newFilename)))
                        {
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(newFilename));
                        }

                        System.IO.File.Move(filename, newFilename);
                    }
                    else
                    {
                        // Without a local copy, the offline file is removed and any error doing so
                        // is ignored. The local record is deleted either way, so the document no
                        // longer appears as held locally.
                        try
                        {
                            PfxDocumentServices.DeleteFile(GeneralFunctions.GetDocumentLocation(Services.Entity.ConnectionStates.Offline, checkedInMetadata.DocumentGuid.ToString(), checkedInMetadata.DisplayName, checkedInMetadata.Status, checkedInMetadata.State, checkedInMetadata.CheckedoutUser), true);
                        }
                        catch
                        {
                        }
                        driveDataServices.DeleteDocument(checkedInMetadata.DocumentGuid);
                    }
                }
            }
            catch (WebException ex)
            {
                // Each failure path first clears the OpenInDocExpIP bit on the local record, so a
                // failed check-in does not leave the document marked as in progress. The exception
                // is then wrapped, or rethrown as it is if it is already an ApplicationException.
                ResetDirectEditFlag(officeId, documentGuid, offlineServices);

                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document Check In failed.", docEx);
            }
            catch (ApplicationException)
            {
                ResetDirectEditFlag(officeId, documentGuid, offlineServices);
                throw;
            }
            catch (Exception ex)
            {
                ResetDirectEditFlag(officeId, documentGuid, offlineServices);
                throw new ApplicationException("Document Check In failed.", ex);
            }
            finally
            {
                if (streamTest != null)
                {
                    streamTest.Close();
                }
            }

            return metadata;
        }

        /// <summary>
        /// Remove DirectEdit flag that may have been set when we started a CheckIn.
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="documentGuid"></param>
        /// <param name="offlineServices"></param>
        private void ResetDirectEditFlag(int officeId, System.Guid documentGuid, OfflineServices offlineServices)
        {
            // Reloads the record from the offline store and writes it back only when the bit is
            // set. For example, CheckedIn combined with OpenInDocExpIP is saved as CheckedIn
            // alone, and a missing record is ignored.
            MELRILIX.Document.Services.Entity.MetadataEntity currentMetadata = offlineServices.GetMetadata(officeId, documentGuid);
            if (currentMetadata != null && (currentMetadata.State & Services.Entity.DocumentState.OpenInDocExpIP) == Services.Entity.DocumentState.OpenInDocExpIP)
            {
                currentMetadata.State = currentMetadata.State & (~Services.Entity.DocumentState.OpenInDocExpIP);
                offlineServices.UpdateMetadata(ref currentMetadata);
            }
        }

        /// <summary>
        /// Checks out a document and downloads its file into the user's check-out folder, returning
        /// that file's path. The server's response metadata replaces any earlier local record, and
        /// its body is written to disk through GeneralFunctions.WriteFile.
        /// </summary>
        public string CheckOutDocument(int officeId, Guid documentGuid, System.DateTime expectedReturn, string comments, string email, bool sendDocumentAsAttachment, bool isDirectEdit, out Document.Services.Entity.MetadataEntity metadata)
        {
            // An empty GUID is rejected before any storage or network work. So is a local storage
            // area that is already over its configured limit.
            if (documentGuid == Guid.Empty)
                throw new ArgumentOutOfRangeException("documentGuid", Guid.Empty.ToString(), "DocumentGUID should not be empty.");

            if (GeneralFunctions.IsStorageAreaExceeded())
                throw new ApplicationException("Local storage has exceeded the limit set in the ProSystem fx Document Explorer user preferences.");

            string filename;
            HttpWebResponse webResponse = null;

            try
            {
                DriveDataServices driveDataServices = new DriveDataServices();
                Services.Entity.MetadataEntity checkOutMetadata = driveDataServices.GetMetadata(documentGuid);
                // Refuses while the local record is flagged OpenInDocExpIP, the flag that
                // CheckInDocument clears on failure, so that a document still being processed is
                // not checked out over itself.
                if (checkOutMetadata != null
                    && (checkOutMetadata.State & Services.Entity.DocumentState.OpenInDocExpIP) == Services.Entity.DocumentState.OpenInDocExpIP)
                {
                    throw new ApplicationException("This file is being processed, please wait and try again.");
                }

                // The server's current metadata is fetched and then stamped with the check-out
                // details. LastModified gets the same timestamp as CheckedoutDate, and Status
                // becomes CheckedOut while State is CheckedIn.
                metadata = GetMetadata(officeId, documentGuid);

                metadata.CheckedoutDate = DateTime.Now;
                metadata.LastModified = metadata.CheckedoutDate;
                metadata.ExpectedReturn = expectedReturn;
                metadata.Description = comments;
                metadata.Emails = email;
                metadata.State = Services.Entity.DocumentState.CheckedIn;
                metadata.Status = Services.Entity.DocumentStatus.CheckedOut;

                Uri postWebservice = new Uri(GeneralFunctions.GetDocumentUrl(officeId) + "/checkout.ashx?DskTSSOAuth=" + HttpUtility.UrlEncode(PfxDocumentServices.UserEntity.Token));

                // A GET with Timeout -1, which HttpWebRequest treats as no timeout, so large
                // downloads are not cut off. Windows default credentials are attached in addition
                // to the token in the query string.
                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(postWebservice);
                webrequest.Credentials = CredentialCache.DefaultCredentials;
                webrequest.Method = "GET";
                webrequest.Timeout = -1;
                // The compress, sendasattachment and directedit headers carry bool.ToString text
                // (True or False). The metadata header is added after them.
                webrequest.Headers.Add("compress", bool.TrueString);
                webrequest.Headers.Add("sendasattachment", sendDocumentAsAttachment.ToString());
                webrequest.Headers.Add("directedit", Convert.ToString(isDirectEdit));
                WriteMetadata(webrequest.Headers, metadata);

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException("Document Check Out failed.");
                }

                //Read Metadata
                metadata = ReadMetadata(webResponse.Headers);
                
                // Any earlier local copy is located using its own stored status and state and then
                // deleted, before the new record is written. The check-out does not leave two
                // files for the same GUID.
                checkOutMetadata = driveDataServices.GetMetadata(metadata.DocumentGuid);
                if (checkOutMetadata != null)
                {
                    PfxDocumentServices.DeleteFile(GeneralFunctions.GetDocumentLocation(Services.Entity.ConnectionStates.Online, checkOutMetadata.DocumentGuid.ToString(), checkOutMetadata.DisplayName, checkOutMetadata.Status, checkOutMetadata.State, checkOutMetadata.CheckedoutUser), true);
                }
                // SourceFileName is set to the display name before saving, so the local record
                // names the file that is about to be written.
                metadata.SourceFileName = metadata.DisplayName;
                driveDataServices.AddMetadata(metadata, true);
                driveDataServices = null;

                //Get File
                bool zipped = Convert.ToBoolean(webResponse.Headers["iscompressed"]);
                GeneralFunctions.WriteFile(webResponse.GetResponseStream(), GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadata.DocumentGuid, metadata.DisplayName), zipped, webResponse.ContentLength);
                filename = GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadata.DocumentGuid, metadata.DisplayName); 
            }
            catch (WebException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document Check Out failed.", docEx);
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document Check Out failed.", ex);
            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return filename;
        }

        /// <summary>
        /// Cancels a check-out on the server first. Only afterwards does it delete the local
        /// checked-out copy and its record, and then only if a local record existed. If the server
        /// call fails, the local files are left untouched.
        /// </summary>
        public Services.Entity.MetadataEntity CancelCheckOutDocument(int officeId, Guid documentGuid, string comments, string email)
        {
            DocumentWebService ws = null;
            Services.Entity.MetadataEntity metadata = null;
            try
            {
                DriveDataServices driveDataServices = new DriveDataServices();
                Services.Entity.MetadataEntity checkOutMetadata = driveDataServices.GetMetadata(documentGuid);
                // The same in-progress guard as CheckOutDocument. It throws an
                // ApplicationException that the catch below passes through unchanged.
                if (checkOutMetadata != null
                    && (checkOutMetadata.State & Services.Entity.DocumentState.OpenInDocExpIP) == Services.Entity.DocumentState.OpenInDocExpIP)
                {
                    throw new ApplicationException("This file is being processed, please wait and try again.");
                }

                // The client is bound to the office-specific service URL. The metadata returned by
                // the server becomes the method's result.
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                metadata = ws.CancelCheckOutDocument(documentGuid, comments, email);

                if (checkOutMetadata != null)
                {
                    PfxDocumentServices.DeleteFile(GeneralFunctions.GetDocumentLocation(Services.Entity.ConnectionStates.Online, checkOutMetadata.DocumentGuid.ToString(), checkOutMetadata.DisplayName, checkOutMetadata.Status, checkOutMetadata.State, checkOutMetadata.CheckedoutUser), true);
                    driveDataServices.DeleteDocument(documentGuid);
                }

                ws.Dispose();
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document Cancel Check Out failed.", docEx);
            }
            catch (ApplicationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document Cancel Check Out failed.", ex);
            }
            finally
            {
                ws = null;
            }

            return metadata;
        }

        public void DeleteDocument(int officeId, Guid documentGuid, bool deletePortalDocument)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // The server delete comes first. The offline copy is removed afterwards through
                // OfflineServices, with false for its last flag, so a server failure leaves the
                // local copy in place.
                ws.DeleteDocument(documentGuid, deletePortalDocument);

                OfflineServices offlineServices = new OfflineServices();
                offlineServices.DeleteDocument(officeId, documentGuid, false);
                offlineServices = null;
                ws.Dispose();
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document delete failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document delete failed.", ex);
            }
            finally
            {
                ws = null;
            }
        }

        public Services.Entity.MetadataEntity RenameDocument(int officeId, Guid documentGuid, string documentNewName, string comments)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Returns the server's metadata for the renamed document directly. The finally
                // block still disposes the client after the return value has been produced.
                return ws.RenameDocument(documentGuid, documentNewName, comments);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // SOAP faults are classified by DocumentWebException. An ApplicationError surfaces
                // the server's message, anything else gets the generic text. Every other exception
                // type is wrapped with the same generic text in the next catch.
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document rename failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document rename failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        /// <summary>
        /// The entity is passed by ref to the web service, so whatever the service puts back
        /// replaces the caller's metadata object.
        /// </summary>
        public void UpdateMetadata(ref Services.Entity.MetadataEntity metadata)
        {
            DocumentWebService ws = null;
            try
            {
                // The office is taken from the metadata itself. A null metadata therefore throws
                // here and is reported as Document update failed.
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(metadata.OfficeId));
                ws.UpdateMetadata(ref metadata);
                ws.Dispose();
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document update failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document update failed.", ex);
            }
            finally
            {
                ws = null;
            }
        }

        /// <summary>
        /// Downloads a read-only copy of a document into the user's download folder and records it
        /// locally as a plain local file. It returns the full path of the written file.
        /// </summary>
        public string DownloadDocument(int officeId, Guid documentGuid, out Services.Entity.MetadataEntity metadata)
        {
            if (documentGuid == Guid.Empty)
                throw new ArgumentOutOfRangeException("documentGuid", Guid.Empty.ToString(), "DocumentGUID should not be empty.");

            if (GeneralFunctions.IsStorageAreaExceeded())
                throw new ApplicationException("Local storage has exceeded the limit set in the ProSystem fx Document Explorer user preferences.");

            string filename;
            try
            {
                //Populate minimum metadata required
                metadata = new Services.Entity.MetadataEntity();
                // Only the GUID is filled in. It is serialized into the metadata header so the
                // handler knows which document to send.
                metadata.DocumentGuid = documentGuid;

                Uri postWebservice = new Uri(GeneralFunctions.GetDocumentUrl(officeId) + "/download.ashx?DskTSSOAuth=" + HttpUtility.UrlEncode(PfxDocumentServices.UserEntity.Token));
                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(postWebservice);
                webrequest.Method = "GET";
                webrequest.Timeout = -1;
                webrequest.Headers.Add("compress", bool.TrueString);
                WriteMetadata(webrequest.Headers, metadata);

                // Timeout -1 lets the GET run without a time limit, as in CheckOutDocument. Unlike
                // check-out, no default credentials are attached.
                HttpWebResponse webResponse = (HttpWebResponse)webrequest.GetResponse();
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException("Document download failed.");
                }

                //Read Metadata
                metadata = ReadMetadata(webResponse.Headers);
                // The server metadata is stamped with the download time and the LocalFile state
                // before being saved. SourceFileName is set to the display name, as in check-out.
                metadata.LastDownloaded = DateTime.Now;
                metadata.State = Services.Entity.DocumentState.LocalFile;
                metadata.SourceFileName = metadata.DisplayName;
                DriveDataServices driveDataServices = new DriveDataServices();
                driveDataServices.AddMetadata(metadata, true);
                driveDataServices = null;

                //Get File
                bool zipped = Convert.ToBoolean(webResponse.Headers["iscompressed"]);
                string outputFilename = GeneralFunctions.GetPath(PfxDocumentServices.UserDownloadPath, metadata.DocumentGuid, metadata.DisplayName);
                // The stream is written, unzipped when the iscompressed header is true, to a path
                // built from the download root, the GUID and the display name.
                GeneralFunctions.WriteFile(webResponse.GetResponseStream(), outputFilename, zipped, webResponse.ContentLength);
                //click once fix for restricted folders
                File.SetAttributes(outputFilename, File.GetAttributes(outputFilename) | System.IO.FileAttributes.ReadOnly);

                // The file is marked read-only after writing. A second download of the same
                // document therefore relies on WriteFile coping with an existing read-only target.
                filename = outputFilename;
            }
            catch (WebException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document download failed.", docEx);
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document download failed.", ex);
            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return filename;
        }

        public Services.Entity.MetadataEntity Lock(int officeId, Guid documentGuid, string comments)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Returns the server's metadata for the locked document; the client is disposed in
                // finally after the return value exists.
                return ws.Lock(documentGuid, comments);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document lock failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document lock failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.MetadataEntity Unlock(int officeId, Guid documentGuid, string comments)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Mirror of Lock; the web service method is named UnLock.
                return ws.UnLock(documentGuid, comments);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document unlock failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document unlock failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public bool ValidateMetadata(ref Services.Entity.MetadataEntity metadata)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(metadata.OfficeId));
                // The metadata is passed by ref and may be replaced by the service. The boolean
                // result is the service's verdict on the metadata.
                return ws.ValidateMetadata(ref metadata);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document validate failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document validate failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public bool Publish(ref Services.Entity.MetadataEntity metadataEntity)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(metadataEntity.OfficeId));
                // Called from AddDocument after an upload. There, any exception it throws is
                // swallowed and IsPublished is reset to false.
                return ws.Publish(ref metadataEntity);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Publish Document failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Publish Document failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.AccountEntityList GetAccounts()
        {
            DocumentWebService ws = null;
            try
            {
                // Uses the parameterless DocumentWebService constructor rather than an
                // office-specific URL, because there is no office to resolve. GetClass, GetYears
                // and GetCabinets do the same.
                ws = new DocumentWebService();
                return ws.GetAccounts();
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Account information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Account information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.OfficeEntityList GetOffices(int accountId)
        {
            OrganizationDataServices organizationDataServices;
            try
            {
                organizationDataServices = new OrganizationDataServices();
                // Offices come from OrganizationDataServices with the Live connection state rather
                // than from DocumentWebService, so there is no client to dispose.
                return organizationDataServices.GetOffices(accountId, Services.Entity.ConnectionStates.Live);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Office information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Office information fetch failed.", ex);
            }
            finally
            {
                organizationDataServices = null;
            }
        }

        public Services.Entity.OrganizationEntityList GetOrganizations(int officeId)
        {
            OrganizationDataServices organizationDataServices;
            try
            {
                organizationDataServices = new OrganizationDataServices();
                // Same path as GetOffices, keyed by office id and with the Live connection state.
                return organizationDataServices.GetOrganizations(officeId, Services.Entity.ConnectionStates.Live);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Company information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Company information fetch failed.", ex);
            }
            finally
            {
                organizationDataServices = null;
            }
        }

        public Services.Entity.ClientGroupEntityList GetClientGroups(int officeId, string organizationCode)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // The office id picks the service URL and is also passed as a query argument,
                // together with the organization code.
                return ws.GetClientGroups(officeId, organizationCode);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "ClientGroup information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("ClientGroup information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.ClientEntityList GetClients(int officeId, DateTime lastUpdatedDate)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // The server returns clients changed since lastUpdatedDate as an XML string. The
                // StringReader is disposed by the using block even if deserialization fails.
                using (System.IO.StringReader xmlReader = new System.IO.StringReader(ws.GetClientListByLastUpdatedDate(officeId, lastUpdatedDate)))
                {
                    // The root element is expected to be named Clients. A different root makes
                    // Deserialize throw InvalidOperationException, reported as Clients information
                    // fetch failed.
                    XmlSerializer serializer = new XmlSerializer(typeof(Services.Entity.ClientEntityList), new XmlRootAttribute("Clients"));
                    return (Services.Entity.ClientEntityList)serializer.Deserialize(xmlReader);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Clients information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Clients information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.ClientEntityList GetClients(string clientGroupGuid, int officeId, string organizationCode)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Looks up clients by client group GUID. The group is passed as text, not as a
                // Guid value.
                return ws.GetClientsByClientGroupGuid(clientGroupGuid, officeId, organizationCode);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Clients information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Clients information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Client search by name and id within an office and organization; matching is done
                // by the service.
                return ws.GetClients(officeId, organizationCode, clientName, clientId);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Clients information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Clients information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        /// <summary>
        /// Reads the locally held documents before asking the server, then merges the two lists so
        /// that local state overrides server entries for documents held on this machine.
        /// </summary>
        public Services.Entity.DocumentEntityList GetDocuments(int officeId, Guid clientGuid)
        {
            DocumentWebService ws = null;
            Services.Entity.DocumentEntityList onlineDocList = null;
            Services.Entity.DocumentEntityList offlineDocList = null;

            try
            {
                OfflineServices offlineServices = new OfflineServices();
                offlineDocList = offlineServices.GetDocuments(officeId, clientGuid);

                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // An offline read that fails never reaches this call. Its ApplicationException
                // passes through unchanged, while other exceptions are wrapped with the
                // fetch-failed text.
                onlineDocList = ws.GetDocuments(clientGuid);

                return MergeOnlineOfflineDocuments(onlineDocList, offlineDocList);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Documents information fetch failed.", docEx);
            }
            catch (ApplicationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Documents information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.DocumentEntityList GetDocuments(int officeId, Guid clientGuid, int folderCode)
        {
            DocumentWebService ws = null;
            Services.Entity.DocumentEntityList onlineDocList = null;
            Services.Entity.DocumentEntityList offlineDocList = null;

            try
            {
                OfflineServices offlineServices = new OfflineServices();
                offlineDocList = offlineServices.GetDocuments(officeId, clientGuid, folderCode);

                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Same merge as the overload above, restricted to one folder on both sides. This
                // overload has no ApplicationException pass-through, so such an error is wrapped
                // once more.
                onlineDocList = ws.GetDocumentsByFolderCode(clientGuid, folderCode);
                return MergeOnlineOfflineDocuments(onlineDocList, offlineDocList);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Documents information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Documents information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.MetadataEntity GetMetadata(int officeId, Guid documentGuid)
        {
            // Defaults to not checking privileges; CheckOutDocument relies on this overload.
            return GetMetadata(officeId, documentGuid, false);
        }

        public Services.Entity.MetadataEntity GetMetadata(int officeId, Guid documentGuid, bool checkPrivilege)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                return ws.GetMetadata(documentGuid, checkPrivilege);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.DocumentHistoryEntityList GetHistory(int officeId, Guid documentGuid)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Returns the server's history list for the document as it is.
                return ws.GetHistory(documentGuid);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document history information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document history information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.ClassEntityList GetClass(string organizationCode)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService();
                return ws.GetClasses(organizationCode);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Class information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Class information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.YearEntityList GetYears(int accountId, bool sortDescending)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService();
                // Fetches the years for the account from the service.
                return ws.GetYears(accountId);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Year information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Year information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.CabinetsEntityList GetCabinets(string organizationCode)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService();
                // Cabinets are looked up by organization code through the parameterless client.
                return ws.GetCabinets(organizationCode);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Cabinets information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Cabinets information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Boolean AddFolder(Guid clientGuid, string folderName)
        {
            return false;
        }

        public Services.Entity.ProjectEntityList GetProjects(int officeId, Guid clientGuid, string projectId)
        {
            Services.Entity.ProjectEntityList projectList;
            Services.Entity.ProjectEntityList searchedProjectList = new Services.Entity.ProjectEntityList();
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Fetches every project of the client. When projectId is non-empty, it then keeps
                // only those whose ProjectId contains it, ignoring case.
                projectList = ws.GetProjects(clientGuid);

                // Example: a projectId of ab keeps projects with ids XAB1 and ab-2 and drops CD3.
                // An empty projectId, or an empty or null list, returns the server list
                // unfiltered.
                if (projectId != String.Empty && projectList != null && projectList.Count > 0)
                {
                    searchedProjectList = new MELRILIX.Document.Services.Entity.ProjectEntityList();
                    for (int counter = 0; counter < projectList.Count; counter++)
                    {
                        if (projectList[counter].ProjectId.ToLower().IndexOf(projectId.ToLower()) != -1)
                        {
                            searchedProjectList.Add(projectList[counter]);
                        }
                    }
                    return searchedProjectList;
                }
                return projectList;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Projects information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Projects information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                }
                ws = null;
            }
        }

        public Services.Entity.ClientEntity GetClientByProject(int officeId, Guid projectGuid)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Resolves the client that owns the given project GUID.
                return ws.GetClientByProject(projectGuid);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Client information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Client information fetch failed.", ex);
            }
            finally
            {
                // Only this method group nulls the reference inside the null check. The effect is
                // the same as in the others: the client is disposed on every exit.
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
        }

        public Services.Entity.ClientEntity GetClient(int officeId, Guid clientGuid)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                return ws.GetClient(clientGuid);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Client information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Client information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
        }

        #region SSO logoff code
        /// <summary>
        /// Logging off depends on the ASP flag, which must be assigned, as in GetToken. The ASP
        /// path asks the COM SSO object to end its session. The other path stores a user with empty
        /// id and token through SetUserDetails, replacing the details a later GetToken looks up
        /// first.
        /// </summary>
        public void LogOff()
        {

            if (PfxDocumentServices.IsASP.Value)
            {
                // Is ASP.NET version  
                DesktopSSOLib.DesktopSSOObjClass deskTopSSOObj = new DesktopSSOLib.DesktopSSOObjClass();

                deskTopSSOObj.LogOff();
            }
            else
            {
                // Non-ASP version
                Services.Entity.UserEntity userEntity = new Document.Services.Entity.UserEntity();
                userEntity.UserId = string.Empty;
                userEntity.Token = string.Empty;
                GeneralFunctions.SetUserDetails(userEntity);
            }
        }
        #endregion

        public string GetClientTemplate(int officeId, Guid clientGuid, string clientName)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Returns the template text from the service for the given client GUID and name.
                return ws.GetClientTemplate(clientGuid, clientName);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "ClientTemplate information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("ClientTemplate information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
        }

        public List<Services.Entity.DocumentUserEntity> GetUsers(string organizationCode, int localofficeId, string userIdSearchText, string userNameSearchText, string officeNameSearchText, bool searchMultiOffice, string searchType, string userId)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(localofficeId));
                // The service returns the matching users as an XML string; each child element of
                // the root becomes one DocumentUserEntity.
                string rawData = ws.GetUsers(organizationCode, localofficeId, userIdSearchText, userNameSearchText, officeNameSearchText, searchMultiOffice, searchType, userId);
                List<Services.Entity.DocumentUserEntity> users = new List<MELRILIX.Document.Services.Entity.DocumentUserEntity>();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // XmlResolver is cleared so no external resources referenced by the returned XML
                // are fetched during parsing.
                xmlDoc.LoadXml(rawData);
                foreach (XmlElement userNode in xmlDoc.DocumentElement.ChildNodes)
                {
                    Services.Entity.DocumentUserEntity userEntity = new MELRILIX.Document.Services.Entity.DocumentUserEntity();
                    // Each attribute must be present. A missing one gives a null attribute and a
                    // NullReferenceException, reported as Users information fetch failed. UserKey
                    // and OfficeId go through XmlConvert, which is culture-invariant, so a value
                    // of 42 becomes 42 whatever the locale.
                    userEntity.FirstName = userNode.Attributes["FirstName"].Value;
                    userEntity.LastName = userNode.Attributes["LastName"].Value;
                    userEntity.UserId = userNode.Attributes["UserID"].Value;
                    userEntity.UserKey = XmlConvert.ToInt32(userNode.Attributes["UserKey"].Value);
                    userEntity.OfficeId = XmlConvert.ToInt32(userNode.Attributes["OfficeId"].Value);
                    userEntity.OfficeName = userNode.Attributes["OfficeName"].Value;
                    users.Add(userEntity);
                }
                return users;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "ClientTemplate information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Users information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
        }

        public List<MELRILIX.Document.Services.Entity.FileAssignedStatus> GetFileAssignmentStatusList(int officeId)
        {
            DocumentWebService ws = null;
            try
            {
                ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(officeId));
                // Returns the service's list of file assignment statuses for the office as it is.
                return ws.GetFileAssignmentStatusList();
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "ClientTemplate information fetch failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("File assignement information fetch failed.", ex);
            }
            finally
            {
                if (ws != null)
                {
                    ws.Dispose();
                    ws = null;
                }
            }
        }

        public void UpdateDocumentHistory(Guid documentGuid, char auditType, string auditComments, string userid)
        {
            // The client is created outside the try, for the user's default office. If the user,
            // the default office or the URL lookup fails, that exception leaves unwrapped.
            DocumentWebService ws = new DocumentWebService(GeneralFunctions.GetWebserviceUrl(PfxDocumentServices.UserEntity.DefaultOffice.OfficeId));
            try
            {
                // The using block disposes the client as soon as the history update returns or
                // throws; failures are then translated by the catches below.
                using (ws)
                {
                    ws.UpdateDocumentHistory(documentGuid, auditType, auditComments, userid);
                }
                ws.Dispose();
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                Services.Entity.DocumentWebException docEx = new Services.Entity.DocumentWebException(ex);
                throw new ApplicationException(docEx.Type == Services.Entity.DocumentWebExceptionType.ApplicationError ? docEx.Message : "Document delete failed.", docEx);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Update document history failed.", ex);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Inverse of WriteMetadata. The metadata header is base64 text; it is decoded to bytes,
        /// read as UTF-8 and deserialized into a MetadataEntity. A missing header throws rather
        /// than returning null.
        /// </summary>
        private Services.Entity.MetadataEntity ReadMetadata(System.Collections.Specialized.NameValueCollection headers)
        {
            if (headers["metadata"] == null)
            {
                throw new ArgumentOutOfRangeException("Metadata not found on request headers.");
            }

            return (Services.Entity.MetadataEntity)Services.Entity.MetadataSerializer.Deserialize(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(headers["metadata"])), typeof(Services.Entity.MetadataEntity));
        }

        /// <summary>
        /// Serializes the entity to text, encodes it as UTF-8 and stores it base64-encoded so it
        /// fits in one HTTP header value. For example, serialized text &lt;x/&gt; would be sent as
        /// PHgvPg==. A null header collection is rejected.
        /// </summary>
        private void WriteMetadata(System.Collections.Specialized.NameValueCollection headers, Services.Entity.MetadataEntity metadata)
        {
            if (headers == null)
            {
                throw new ArgumentNullException("headers");
            }

            headers.Add("metadata", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Services.Entity.MetadataSerializer.Serialize(metadata, typeof(Services.Entity.MetadataEntity)))));
        }

        /// <summary>
        /// Combines server and local document lists into one list in server order, followed by
        /// local-only documents. A local entry whose GUID matches a server entry either replaces
        /// that entry with its own fields or, for a stale check-out, is deleted.
        /// </summary>
        private Services.Entity.DocumentEntityList MergeOnlineOfflineDocuments(Services.Entity.DocumentEntityList onlineDocuments, Services.Entity.DocumentEntityList offlineDocuments)
        {
            Services.Entity.DocumentEntity documentEntity;
            Services.Entity.DocumentEntityList resultData = null;
            Services.Entity.DocumentEntityList offlineData = null;
            PfxDocumentServices pfxDocumentServices = new PfxDocumentServices();
            
            resultData = new Services.Entity.DocumentEntityList();
            // Both inputs are copied into new lists, so removals and insertions here do not change
            // the caller's list objects.
            resultData.AddRange(onlineDocuments);
            
            offlineData = new Services.Entity.DocumentEntityList();
            offlineData.AddRange(offlineDocuments);
            
            for (int onlineIndex = 0; onlineIndex < resultData.Count; onlineIndex++)
            {
                for (int localIndex = 0; localIndex < offlineData.Count; localIndex++)
                {
                    if (resultData[onlineIndex].DocumentGuid == offlineData[localIndex].DocumentGuid)
                    {
                        // A local entry recorded as checked out but not as a plain local file,
                        // matched by a server entry that is no longer checked out, is removed from
                        // local storage and from the working list. The server entry stays in the
                        // result.
                        if (offlineData[localIndex].Status == Services.Entity.DocumentStatus.CheckedOut &&
                            !((offlineData[localIndex].State & Services.Entity.DocumentState.LocalFile) == Services.Entity.DocumentState.LocalFile) &&
                            resultData[onlineIndex].Status != Services.Entity.DocumentStatus.CheckedOut)
                        {
                            pfxDocumentServices.DeleteDocumentLocal(offlineData[localIndex].OfficeId, offlineData[localIndex].DocumentGuid, false);
                            offlineData.RemoveAt(localIndex);
                        }
                        else
                        {
                            // Otherwise the server entry is replaced in place: it is removed and a
                            // new entity copied from the local fields is inserted at the same
                            // index, so the list's order and length stay the same.
                            documentEntity = resultData[onlineIndex];
                            resultData.RemoveAt(onlineIndex);

                            Services.Entity.DocumentEntity tmpDocumentEntity = new Services.Entity.DocumentEntity();
                            tmpDocumentEntity.CheckedOutUser = offlineData[localIndex].CheckedOutUser;
                            tmpDocumentEntity.ClientGuid = offlineData[localIndex].ClientGuid;
                            tmpDocumentEntity.CreatedUser = offlineData[localIndex].CreatedUser;
                            tmpDocumentEntity.DisplayName = offlineData[localIndex].DisplayName;
                            tmpDocumentEntity.DocumentGuid = offlineData[localIndex].DocumentGuid;
                            tmpDocumentEntity.DocumentMode = offlineData[localIndex].DocumentMode;
                            tmpDocumentEntity.FileName = offlineData[localIndex].FileName;
                            tmpDocumentEntity.IsPublished = offlineData[localIndex].IsPublished;
                            tmpDocumentEntity.LastDownloaded = offlineData[localIndex].LastDownloaded;
                            tmpDocumentEntity.LastModified = offlineData[localIndex].LastModified;
                            tmpDocumentEntity.ModifiedUser = offlineData[localIndex].ModifiedUser;
                            tmpDocumentEntity.OfficeId = offlineData[localIndex].OfficeId;
                            tmpDocumentEntity.Size = offlineData[localIndex].Size;
                            tmpDocumentEntity.State = offlineData[localIndex].State;
                            tmpDocumentEntity.Status = offlineData[localIndex].Status;
                            tmpDocumentEntity.Version = offlineData[localIndex].Version;
                            tmpDocumentEntity.IsCaseware = offlineData[localIndex].IsCaseware;
                            tmpDocumentEntity.DocumentPath = offlineData[localIndex].DocumentPath;
                            tmpDocumentEntity.DocumentId = offlineData[localIndex].DocumentId;
                            
                            // The only server value compared is the version. For example, server
                            // version 3 against local version 2 adds NextVersionAvailable to the
                            // copied state; equal versions leave the state as stored locally.
                            if (documentEntity.Version != offlineData[localIndex].Version)
                            {
                                tmpDocumentEntity.State = tmpDocumentEntity.State | Services.Entity.DocumentState.NextVersionAvailable;
                            }

                            resultData.Insert(onlineIndex, tmpDocumentEntity);

                            // An empty GUID marks this local entry as consumed, so the final loop
                            // does not append it a second time.
                            offlineData[localIndex].DocumentGuid = Guid.Empty;
                        }
                    }
                }
            }

            // Appends the local entries that matched no server entry, meaning documents held only
            // on this machine, after all the server entries.
            for (int counter = 0; counter < offlineData.Count; counter++)
            {
                if (offlineData[counter].DocumentGuid != Guid.Empty)
                {
                    resultData.Add(offlineData[counter]);
                }
            }

            return resultData;
        }
        #endregion
    }
}
