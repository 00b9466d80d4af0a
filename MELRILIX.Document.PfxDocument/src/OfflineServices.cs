/*
 * Keeps the document service contract working while disconnected: sign-in is checked against the
 * local user table and every document operation reads and writes a local metadata store plus files
 * in per-user check-in and check-out folders. A document's file moves between those two folders as
 * it is checked out, checked in or cancelled, and its metadata State flags and Status value decide
 * which of those moves are allowed. Each document method creates a fresh DriveDataServices, loads
 * partial metadata by GUID, validates state, moves files, saves the metadata and rereads the full
 * record. Failures surface as ApplicationException, with other exceptions wrapped.
 */
using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.PfxDocument.Interfaces;
using MELRILIX.Document.PfxDocument.Forms;
using UserRow = MELRILIX.Document.ClientLogic.DataSets.Users.UserRow;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// Offline implementation of IProxyServices. Operations that have no local meaning either
    /// return fixed values or empty lists, or throw NotImplementedException.
    /// </summary>
    internal class OfflineServices : IProxyServices
    {
        /// <summary>
        /// Data access object shared by the document methods. Each method assigns a new instance at
        /// the start and sets it back to null in its finally block, so no state carries over from
        /// one call to the next.
        /// </summary>
        private DriveDataServices _driveServices;

        public OfflineServices() { }

        #region IProxyServices Members

        #region Login Services

        private string GenerateToken(string userID)
        {
            return userID;
        }

        /// <summary>
        /// Convenience overload that shows the login dialog, if it is needed, as a normal window
        /// that can be closed.
        /// </summary>
        public string GetToken(ref string userId, string password)
        {
            return GetToken(ref userId, password, false, false);
        }
        /// <summary>
        /// Resolves the signed-in user in a fixed order: the user already held in memory, then the
        /// passed userId if it exists in the local user table, then auto-login credentials, and
        /// last a modal login dialog. Each path that succeeds stores a new UserEntity through
        /// SetUserDetails and returns its token. An empty string comes back when the dialog is
        /// cancelled or when it is suppressed after a recent cancel. userId is written back through
        /// ref so the caller learns which user was chosen.
        /// </summary>
        public string GetToken(ref string userId, string password, bool showAlwaysOnTopDialog, bool disableCloseButton)
        {
            string token = string.Empty;
            try
            {
                UserEntity userEntity;
                GeneralFunctions functions = new GeneralFunctions();

                //check if user information is already in memory..
                userEntity = GeneralFunctions.GetUserDetails();
                // A cached user wins over whatever userId the caller passed, and the ref parameter
                // is overwritten with the cached id.
                if (userEntity != null)
                {
                    userId = userEntity.UserId;
                    return userEntity.Token;
                }

                //check if passed userid exists in table
                if (userId != null && userId.Trim() != string.Empty)
                {
                    // The user is accepted when a row with this id exists in the local user table.
                    // The password is not checked on this path.
                    UserRow row = functions.GetUserRow(userId);
                    if (row != null)
                    {
                        userEntity = new UserEntity();
                        userEntity.UserId = userId;
                        userEntity.Token = GenerateToken(userId);
                        GeneralFunctions.SetUserDetails(userEntity);
                        return userEntity.Token;
                    }
                }

                //check if Auto login option is enabled
                if (Autologin.IsAutoLoginEnabled)
                {
                    // The auto-login credentials replace both parameters. The password is then
                    // cleared because only the user id is looked up below.
                    Autologin autologin = new Autologin();
                    autologin.GetAutoLoginCredentials(out userId, out password);
                    password = string.Empty;
                    UserRow row = functions.GetUserRow(userId);
                    if (row != null)
                    {
                        userEntity = new UserEntity();
                        userEntity.UserId = userId;
                        userEntity.Token = GenerateToken(userId);
                        token = userEntity.Token;
                        GeneralFunctions.SetUserDetails(userEntity);
                        return token;
                    }
                }

                // Kept outside the loop so that each pass can build, show and dispose its own
                // form.
                LoginBase loginForm = null;

                // The dialog opens only when the last cancel is at least two seconds old. For
                // example, a cancel at 10:00:00 blocks any new dialog until 10:00:02, and a call
                // at 10:00:01 skips the loop and returns the empty token. The loop repeats only
                // after a user id that is not found; OK with a known user and Cancel both return.
                while (PfxDocumentServices.LastLoginCancelledTime.AddSeconds(2) <= DateTime.Now)
                {
                    try
                    {
                        // The form type depends on PfxDocumentServices.IsASP; reading .Value
                        // assumes that nullable is already set. The non-ASP form is also told
                        // whether the connection state is currently Online.
                        loginForm = PfxDocumentServices.IsASP.Value == false ? new LoginFormNONASP(userId, password, PfxDocumentServices.Connectionstatus == ConnectionStates.Online) : (LoginBase)new LoginForm(userId, password);
                    }
                    catch (ArithmeticException)
                    {
                        // An ArithmeticException while building the form is handled by resetting
                        // the floating-point control word through _controlfp with the given value
                        // and mask, then building the form exactly once more. A second failure
                        // propagates to the caller.
                        GeneralFunctions._controlfp(0x9001F, 0xFFFFF);

                        //  Repeat operation here after the restore
                        loginForm = PfxDocumentServices.IsASP.Value == false ? new LoginFormNONASP(userId, password, PfxDocumentServices.Connectionstatus == ConnectionStates.Online) : (LoginBase)new LoginForm(userId, password);
                    }

                    // A dialog that stays on top is also shown in the taskbar, so the user can
                    // find it. disableCloseButton turns off the form's close control.
                    loginForm.TopMost = showAlwaysOnTopDialog;
                    loginForm.CloseEnabled = (!disableCloseButton);
                    loginForm.ShowInTaskbar = showAlwaysOnTopDialog;
                    // ShowDialog blocks until the user closes the form; only DialogResult.OK
                    // counts as a login attempt, and every other result is handled as a cancel.
                    if (loginForm.ShowDialog() == DialogResult.OK)
                    {
                        userId = loginForm.UserName;
                        password = loginForm.Password; //Not used

                        loginForm.Dispose();
                        loginForm = null;

                        // The name typed into the dialog is checked the same way as the passed
                        // userId, by row lookup only.
                        UserRow row = functions.GetUserRow(userId);
                        if (row != null)
                        {
                            userEntity = new UserEntity();
                            userEntity.UserId = userId;
                            userEntity.Token = GenerateToken(userId);
                            token = userEntity.Token;
                            GeneralFunctions.SetUserDetails(userEntity);
                            return token;
                        }
                        else
                        {
                            // An unknown user id keeps the loop running; the next dialog is filled
                            // with the same userId and an empty password.
                            MessageBox.Show(
                                "We are unable to verify the information that you have entered. Please be certain that you have entered your UserID and Password correctly.",
                                "ProSystem fx Document Explorer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            password = string.Empty;
                        }
                    }
                    else
                    {
                        // Records the cancel time read by the loop condition, so that calls
                        // arriving within the next two seconds return at once without another
                        // dialog.
                        PfxDocumentServices.LastLoginCancelledTime = DateTime.Now;
                        loginForm.Dispose();
                        loginForm = null;

                        userId = string.Empty;
                        return string.Empty;
                    }
                }
            }
            catch
            {
                throw;
            }
            // Reached only when the two-second cancel window skips the loop, in which case token
            // is still empty.
            return token;
        }

        public bool ValidateToken(string token)
        {
            return true;
        }

        #endregion

        #region Drive Services

        /// <summary>
        /// Add document.
        /// </summary>
        /// <param name="metadata">Metadata entity.</param>
        /// <param name="filename">Document file path.</param>
        public void AddDocument(ref MetadataEntity metadata, string filename)
        {
            // Checks for an existing record under the same source file name that belongs to the
            // same client. That record blocks the add unless it is marked Failed and the incoming
            // metadata is not; in that case a new record is created beside it. Otherwise the
            // metadata is reset for a new document, the file is copied into the check-in folder
            // and the record is saved.
            if (metadata == null)
                throw new ArgumentNullException("metadata", "Metadata cannot be null.");

            try
            {
                _driveServices = new DriveDataServices();
                // Duplicate detection is keyed by SourceFileName, which RenameDocument also
                // updates.
                MetadataEntity metadataEntity = _driveServices.GetMetadata(metadata.SourceFileName);
                if (metadataEntity != null)
                {
                    bool matched = false;

                    // Stored records with no client GUID are matched on ClientId, trimmed and
                    // compared case-insensitively; for example "ab12 " and "AB12" match. Stored
                    // records with a GUID are matched on GUID only.
                    if (metadataEntity.ClientGuid == Guid.Empty)
                    {
                        if (metadataEntity.ClientId.Trim().ToUpper() == metadata.ClientId.Trim().ToUpper())
                        {
                            matched = true;
                        }
                    }
                    else if (metadataEntity.ClientGuid == metadata.ClientGuid)
                    {
                        matched = true;
                    }

                    if (matched)
                    {
                        // Throws when the stored record is not Failed, or when the incoming
                        // metadata is itself Failed. Only a stored Failed record together with a
                        // non-Failed incoming one lets the add go ahead.
                        if ((metadataEntity.State & DocumentState.Failed) != DocumentState.Failed ||
                             (metadata.State & DocumentState.Failed) == DocumentState.Failed)
                        {
                            throw new ApplicationException("Document already exists.");
                        }
                    }

                }

                // Read before State is overwritten on the next line, so the DownloadFailed flag
                // can be put back afterwards.
                bool isDownloadFailed = (metadata.State & DocumentState.DownloadFailed) == DocumentState.DownloadFailed;

                // Every added document starts as Indexing with Status New. CheckOutDocument and
                // RenameDocument accept exactly that combination for documents not yet checked in.
                metadata.State = DocumentState.Indexing;

                if (metadata.IsPublished)
                {
                    metadata.State = metadata.State | DocumentState.Publish;
                }

                if (isDownloadFailed)
                {
                    metadata.State = metadata.State | DocumentState.DownloadFailed;
                }

                metadata.Status = DocumentStatus.New;
                // Size is stored in bytes here. Convert.ToInt32 throws OverflowException for files
                // over Int32.MaxValue bytes, and the outer catch wraps that into "Add document
                // failed.". With no file, the size is 0.
                metadata.Size = filename == null ? 0 : Convert.ToInt32(new FileInfo(filename).Length);
                metadata.LastModified = DateTime.Now;
                metadata.LastDownloaded = DateTime.MinValue;
                metadata.CreatedUser = PfxDocumentServices.UserEntity.UserId;
                metadata.CreatedDate = DateTime.Now;
                metadata.ModifiedUser = PfxDocumentServices.UserEntity.UserId;
                metadata.ExpectedReturn = DateTime.MinValue;
                metadata.Version = 1;
                // A new GUID is created on every add, including a re-add over a Failed record. The
                // stored FileName is that GUID in upper case plus the display name's extension,
                // for example a display name "a.pdf" gives "<GUID>.pdf".
                metadata.DocumentGuid = Guid.NewGuid();

                //Metadata Update
                metadata.FileName = metadata.DocumentGuid.ToString().ToUpper() + Path.GetExtension(metadata.DisplayName);

                //Persist the document file to the specified location.
                if (filename != null)
                {
                    // The file lives in a folder keyed by the document GUID under the user's
                    // check-in path and keeps its display name. File.Copy throws if that target
                    // already exists.
                    GeneralFunctions.CreateDirectory(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid);
                    File.Copy(filename, GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid, metadata.DisplayName));
                }

                // If saving the metadata fails, the copied file is deleted, so no file is left in
                // the check-in folder without a record.
                try
                {
                    _driveServices.AddMetadata(metadata);
                }
                catch (Exception exception)
                {
                    //Deletes the physical file as its metadata was not added successfully.
                    File.Delete(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid, metadata.DisplayName));

                    //Rethrow exception
                    throw new ApplicationException("Add document failed.", exception);
                }
                finally
                {
                    _driveServices = null;
                }
            }
            catch (ApplicationException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                // Errors that are not ApplicationException, such as I/O errors during copy, are
                // wrapped with the same message used for a metadata failure.
                throw new ApplicationException("Add document failed.", ex);
            }
        }

        /// <summary>
        /// Checkin Document.
        /// </summary>
        /// <param name="officeId">Office identifier.</param>
        /// <param name="documentGuid">Document Guid</param>
        /// <param name="comments">Comments</param>
        /// <param name="email">Email</param>
        /// <param name="filename">File contents</param>
        /// <param name="saveLocalCopy">Save local copy</param>
        /// <returns>Metadata entity of modified document.</returns>
        public MetadataEntity CheckInDocument(int officeId, Guid documentGuid, string comments, string email, string filename, bool saveLocalCopy, bool keepCheckedOut)
        {
            // Stays null until the updated record is reread from the store, and that reread record
            // is what the method returns.
            MetadataEntity metadataEntity = null;

            //First make the documentGuid validations
            if (documentGuid == Guid.Empty)
            {
                // An empty GUID is rejected before any store access. The other GUID-based methods
                // below make the same check.
                throw new ArgumentOutOfRangeException("documentGuid", Guid.Empty.ToString(),
                                                      "DocumentGUID should not be empty.");
            }

            try
            {
                _driveServices = new DriveDataServices();
                // Partial metadata is enough to decide on the state change; the full record is
                // reread once the update has been saved.
                MetadataEntity metadata = _driveServices.GetPartialMetadata(documentGuid);

                //Metaata should not be null 
                if (metadata == null)
                    throw new ApplicationException("Metadata not found.");

                // Only a CheckedOut document can be checked in. The check is on Status alone; the
                // State check follows.
                if (metadata.Status != DocumentStatus.CheckedOut)
                {
                    throw new ApplicationException(string.Format("{0} Document cannot be Checked In.",
                                                                 metadata.Status.ToString("g")));
                }

                // Check-in further requires State to be exactly Normal, or to contain the Indexing
                // or UploadFailed flag. Any other flag combination falls to the else branch and
                // throws.
                if (metadata.State == DocumentState.Normal ||
                    (metadata.State & DocumentState.Indexing) == DocumentState.Indexing ||
                    (metadata.State & DocumentState.UploadFailed) == DocumentState.UploadFailed)
                {
                    //Generate new physical file name (online) for the document to be persisted.
                    metadata.FileName = Guid.NewGuid().ToString().ToUpper() + Path.GetExtension(metadata.FileName);
                    // Each check-in gives the record a new physical FileName made of a new
                    // upper-case GUID plus the previous FileName's extension. The comments become
                    // the description, the email becomes the recipient list, and the expected
                    // return date is cleared.
                    metadata.Emails = email;
                    metadata.Description = comments;
                    metadata.ModifiedUser = PfxDocumentServices.UserEntity.UserId;
                    metadata.LastModified = DateTime.Now;

                    metadata.ExpectedReturn = DateTime.MinValue;

                    metadata.UploadFlag = true;

                    // A document still Indexing has never completed its first check-in, so it goes
                    // back to Status New and stays eligible for rename and for the first-time
                    // check-out path. Otherwise TextExtracting is added and Status becomes
                    // CheckedIn, which is a State that CheckOutDocument accepts.
                    if ((metadata.State & DocumentState.Indexing) == DocumentState.Indexing)
                    {
                        metadata.Status = DocumentStatus.New;
                    }
                    else
                    {
                        metadata.State = metadata.State | DocumentState.TextExtracting;
                        metadata.Status = DocumentStatus.CheckedIn;
                    }

                    // The SavePortal flag follows saveLocalCopy on every check-in, being set or
                    // cleared. CheckOutDocument treats TextExtracting and SavePortal as the only
                    // flags allowed on a checked-in document.
                    if (saveLocalCopy)
                        metadata.State = metadata.State | DocumentState.SavePortal;
                    else
                        metadata.State = metadata.State & ~DocumentState.SavePortal;

                    try
                    {
                        // Size is taken from the copy in the check-out folder, before it is moved.
                        FileInfo fileInfo = new FileInfo(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadata.DocumentGuid, metadata.DisplayName));
                        // Size is stored in whole kilobytes by integer division and raised to at
                        // least 1. For example, 500 bytes gives 0 and is raised to 1, and 1536
                        // bytes gives 1.
                        metadata.Size = Convert.ToInt32(fileInfo.Length / 1024); //converting bytes to KBs
                        if (metadata.Size < 1)
                            metadata.Size = 1;
                        // The file is moved back to the check-in folder before the metadata is
                        // saved. If the save fails, the file stays in the check-in folder and is
                        // not moved back.
                        GeneralFunctions.FileMove
                            (
                                GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadata.DocumentGuid, metadata.DisplayName),
                                GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid, metadata.DisplayName)
                            );

                        // The saved partial record is then reread in full by GUID, and that full
                        // record is returned.
                        _driveServices.UpdatePartialMetadata(metadata);
                        metadataEntity = _driveServices.GetMetadata(documentGuid);
                    }
                    catch (Exception ex)
                    {
                        // Any failure during size, move or save is reported as a check-in failure,
                        // with the cause kept as the inner exception.
                        throw new ApplicationException("Document Check In failed.", ex);
                    }
                }
                else
                {
                    throw new ApplicationException(string.Format("{0} Document cannot be Checked In.",
                                                                 metadata.Status.ToString("g")));
                }
            }
            catch (ApplicationException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document Check In failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }

            return metadataEntity;
        }

        /// <summary>
        /// Checkout document.
        /// </summary>
        /// <param name="officeId">Office identifier.</param>
        /// <param name="documentGuid">Document Guid.</param>
        /// <param name="expectedReturn">Expected return date.</param>
        /// <param name="comments">Comments</param>
        /// <param name="email">Email id</param>
        /// <param name="sendDocumentAsAttachment">Send document as attachment</param>
        /// <param name="isDirectEdit">Direct edit</param>
        /// <param name="metaData">Checked out document metadata</param>
        /// <returns>String entity.</returns>
        public string CheckOutDocument(int officeId, Guid documentGuid, DateTime expectedReturn, string comments,
            string email, bool sendDocumentAsAttachment, bool isDirectEdit, out MetadataEntity metaData)
        {
            // Holds the path of the checked-out copy, and stays null unless every step succeeds.
            string filename;

            //First make the documentGuid validations
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", Guid.Empty.ToString(),
                                                      "DocumentGUID should not be empty.");
            }

            // The out parameter metaData is assigned only on success; every failure path leaves
            // the method by throwing.
            filename = null;

            try
            {
                _driveServices = new DriveDataServices();
                // Three combinations of Status and State may be checked out. If none of them
                // applies, the method throws.
                MetadataEntity metadata = _driveServices.GetPartialMetadata(documentGuid);

                //Metaata should not be null 
                if (metadata == null)
                    throw new ApplicationException("Metadata not found.");

                DocumentState state = metadata.State;
                DocumentStatus status = metadata.Status;

                // A newly added document (New plus Indexing) keeps its State flags, so Indexing
                // survives and a later check-in returns it to New.
                if (status == DocumentStatus.New && (state & DocumentState.Indexing) == DocumentState.Indexing)
                {
                    metadata.Status = DocumentStatus.CheckedOut;
                }
                else if (status == DocumentStatus.CheckedIn && state == (state & (DocumentState.TextExtracting | DocumentState.SavePortal)))
                {
                    // The test state == (state & mask) holds only when State has no flags outside
                    // TextExtracting and SavePortal. For example, TextExtracting|SavePortal
                    // passes, while TextExtracting|UploadFailed fails. A passing document then has
                    // its State reset to Normal.
                    metadata.State = DocumentState.Normal;
                    metadata.Status = DocumentStatus.CheckedOut;
                }
                else if (status == DocumentStatus.CheckedIn && state == (state & DocumentState.CancelCheckIn))
                {
                    // This branch covers a document checked in by cancelling a check-out, whose
                    // State holds no flags outside CancelCheckIn.
                    metadata.State = DocumentState.Normal;
                    metadata.Status = DocumentStatus.CheckedOut;
                }
                else
                {
                    // Not an ApplicationException, so the outer handler wraps it as "Document
                    // Check Out failed.".
                    throw new InvalidOperationException("Document cannot be Checked Out.");
                }

                // Removes any leftover copy in the check-out folder first, so that the move below
                // has a free target.
                PfxDocumentServices.DeleteFile(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadata.DocumentGuid, metadata.DisplayName), true);

                // The move happens before the metadata update. If that update fails, the catch
                // block below moves the file back.
                GeneralFunctions.FileMove(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid, metadata.DisplayName),
                    GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadata.DocumentGuid, metadata.DisplayName));

                // Records who checked the file out and when, together with the expected return
                // date, description and emails. The returned path points at the document's folder
                // under the user's check-out path.
                try
                {
                    metadata.CheckedoutUser = PfxDocumentServices.UserEntity.UserId;
                    metadata.CheckedoutDate = DateTime.Now;
                    metadata.ExpectedReturn = expectedReturn;
                    metadata.Description = comments;
                    metadata.Emails = email;
                    _driveServices.UpdatePartialMetadata(metadata);
                    metaData = _driveServices.GetMetadata(documentGuid);

                    filename = GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metaData.DocumentGuid, metaData.DisplayName);
                }
                catch (Exception ex)
                {
                    // Moves the file back to the check-in folder so that the file location matches
                    // the metadata, which was not saved.
                    GeneralFunctions.FileMove(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadata.DocumentGuid, metadata.DisplayName),
                        GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid, metadata.DisplayName));
                    throw new ApplicationException("Document Check Out failed.", ex);
                }
            }
            catch (ApplicationException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                // This also wraps the InvalidOperationException thrown for a state that cannot be
                // checked out, and any failure of the first file move.
                throw new ApplicationException("Document Check Out failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }

            // The returned path is where the caller opens or edits the checked-out file, and it is
            // the same path that CheckInDocument and CancelCheckOutDocument later read from.
            return filename;
        }

        /// <summary>
        /// Cancel Checkout document.
        /// </summary>
        /// <param name="officeId">Office identifier.</param>
        /// <param name="documentGuid">Document Guid</param>
        /// <param name="comments">Comments</param>
        /// <param name="email">Email</param>
        /// <returns>Metadata entity of modified document.</returns>
        public MetadataEntity CancelCheckOutDocument(int officeId, Guid documentGuid, string comments, string email)
        {
            MetadataEntity metadataEntity = null;

            //First make the documentGuid validations
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", Guid.Empty.ToString(),
                                                      "DocumentGUID should not be empty.");
            }

            try
            {
                _driveServices = new DriveDataServices();

                // Reverses a check-out. The copy in the check-out folder replaces the copy in the
                // check-in folder, the checkout fields are cleared, and the record returns to a
                // checked-in or new status depending on its State.
                metadataEntity = _driveServices.GetPartialMetadata(documentGuid);

                //Metadata should not be null 
                if (metadataEntity == null)
                    throw new ApplicationException("Metadata not found.");

                DocumentState state = metadataEntity.State;
                DocumentStatus status = metadataEntity.Status;

                // Only the user recorded as CheckedoutUser can cancel; the id is compared exactly,
                // with case counted.
                if (metadataEntity.CheckedoutUser != PfxDocumentServices.UserEntity.UserId)
                {
                    throw new ApplicationException("The Checked Out user and current user are not the same.");
                }

                // Only documents whose Status is CheckedOut can be cancelled; all others throw.
                if (status == DocumentStatus.CheckedOut)
                {
                    // State exactly Normal gets the CancelCheckIn flag and becomes CheckedIn,
                    // which CheckOutDocument's CancelCheckIn branch accepts later.
                    if (state == DocumentState.Normal)
                    {
                        metadataEntity.State = metadataEntity.State | DocumentState.CancelCheckIn;
                        metadataEntity.Status = DocumentStatus.CheckedIn;
                    }
                    else if ((state & DocumentState.Indexing) == DocumentState.Indexing)
                    {
                        // A document that was never checked in goes back to the exact state given
                        // by AddDocument, Indexing with Status New. A State that matches neither
                        // branch keeps both its State and Status, while the checkout fields below
                        // are still cleared.
                        metadataEntity.State = DocumentState.Indexing;
                        metadataEntity.Status = DocumentStatus.New;
                    }

                    // Checkout fields are reset: no user, and the minimum DateTime for both dates.
                    metadataEntity.Emails = email;
                    metadataEntity.Description = comments;
                    metadataEntity.CheckedoutDate = DateTime.MinValue;
                    metadataEntity.CheckedoutUser = string.Empty;
                    metadataEntity.ExpectedReturn = DateTime.MinValue;

                    // The checked-out copy must exist, because it becomes the check-in copy.
                    // Without it nothing is deleted or moved.
                    if (!File.Exists(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadataEntity.DocumentGuid, metadataEntity.DisplayName)))
                        throw new FileNotFoundException("Document not found.");

                    // The check-in copy is deleted first so that the move into the same path can
                    // succeed.
                    PfxDocumentServices.DeleteFile(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadataEntity.DocumentGuid, metadataEntity.DisplayName), true);

                    GeneralFunctions.FileMove(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, metadataEntity.DocumentGuid, metadataEntity.DisplayName),
                        GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadataEntity.DocumentGuid, metadataEntity.DisplayName));

                    // The metadata is saved only after the file has been moved; if the move fails,
                    // the record still shows the document as checked out.
                    _driveServices.UpdatePartialMetadata(metadataEntity);
                    metadataEntity = _driveServices.GetMetadata(metadataEntity.DocumentGuid);
                }
                else
                {
                    throw new ApplicationException("Document cannot Cancel Check Out.");
                }
            }
            catch (ApplicationException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document Cancel Check Out failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }

            return metadataEntity;
        }

        /// <summary>
        /// Delete document.
        /// </summary>
        /// <param name="officeId">Office identifier.</param>
        /// <param name="documentGuid">Document Guid.</param>
        public void DeleteDocument(int officeId, Guid documentGuid, bool deletePortalDocument)
        {
            //First make the documentGuid validations
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", Guid.Empty.ToString(),
                                                      "DocumentGUID should not be empty.");
            }

            try
            {
                _driveServices = new DriveDataServices();
                // An unknown GUID is not an error; the method returns without deleting anything.
                MetadataEntity metadataEntity = _driveServices.GetPartialMetadata(documentGuid);

                //MetadataEntity should not be null 
                if (metadataEntity == null) return;

                // GetDocumentLocation picks which folder the file is in, based on the document's
                // status, state and checkout user. The file is deleted before the metadata.
                PfxDocumentServices.DeleteFile(GeneralFunctions.GetDocumentLocation(ConnectionStates.Offline, metadataEntity.DocumentGuid.ToString(), metadataEntity.DisplayName, metadataEntity.Status, metadataEntity.State, metadataEntity.CheckedoutUser), true);

                //Second delete the file metadata
                _driveServices.DeleteDocument(metadataEntity.DocumentGuid);
            }
            catch (ApplicationException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document delete failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        /// <summary>
        /// Rename document.
        /// </summary>
        /// <param name="officeId">Office identifier.</param>
        /// <param name="documentGuid">Document Guid.</param>
        /// <param name="documentNewName">Document new name.</param>
        /// <param name="comments">Comments</param>
        /// <returns>Metadata entity of modified document.</returns>
        public MetadataEntity RenameDocument(int officeId, Guid documentGuid, string documentNewName, string comments)
        {
            MetadataEntity metadataEntity = null;

            //First make the documentGuid validations
            if (documentGuid == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("documentGuid", Guid.Empty.ToString(),
                                                      "DocumentGUID should not be empty.");
            }

            try
            {
                _driveServices = new DriveDataServices();
                metadataEntity = _driveServices.GetPartialMetadata(documentGuid);

                //Metaata should not be null 
                if (metadataEntity == null)
                    throw new ApplicationException("Metadata not found.");

                DocumentState state = metadataEntity.State;
                DocumentStatus status = metadataEntity.Status;

                // Only documents still New and Indexing, that is added but never checked in, can
                // be renamed.
                if (status == DocumentStatus.New && (state & DocumentState.Indexing) == DocumentState.Indexing)
                {
                    //Metadata Update
                    metadataEntity.Description = comments;
                    // The extension test is an exact string compare, so ".PDF" and ".pdf" count as
                    // different. When it differs, FileName keeps its base name and takes the new
                    // extension; for example "X.docx" with new name "b.pdf" becomes "X.pdf".
                    if (Path.GetExtension(documentNewName) != Path.GetExtension(metadataEntity.DisplayName))
                    {
                        string newFileName = Path.GetFileNameWithoutExtension(metadataEntity.FileName) + Path.GetExtension(documentNewName);
                        metadataEntity.FileName = newFileName;
                    }
                    // rename physical file
                    GeneralFunctions.FileMove(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadataEntity.DocumentGuid, metadataEntity.DisplayName), GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadataEntity.DocumentGuid, documentNewName), false);
                    // The physical file in the check-in folder is renamed to the new display name
                    // before DisplayName changes. SourceFileName changes along with it, so
                    // AddDocument's duplicate check then uses the new name.
                    metadataEntity.DisplayName = documentNewName;
                    metadataEntity.SourceFileName = documentNewName;
                    // The record is saved and then reread in full by GUID, and that full record is
                    // returned.
                    _driveServices.UpdatePartialMetadata(metadataEntity);
                    metadataEntity = _driveServices.GetMetadata(metadataEntity.DocumentGuid);
                }
                else
                {
                    throw new ApplicationException(string.Format("Cannot rename the {0} document.", status.ToString("g")));
                }
            }
            catch (ApplicationException aex)
            {
                throw aex;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document rename failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }

            return metadataEntity;
        }

        /// <summary>
        /// Update Metadata information
        /// </summary>
        /// <param name="metadata">Metadata content</param>
        public void UpdateMetadata(ref MetadataEntity metadata)
        {
            // Saves the caller's partial metadata as given, with no state checks; the ref argument
            // is not reassigned.
            if (metadata == null)
                throw new ArgumentNullException("metadata", "Metadata cannot be null.");

            try
            {
                _driveServices = new DriveDataServices();
                _driveServices.UpdatePartialMetadata(metadata);
            }
            catch (Exception ex)
            {
                // Unlike most methods here, every exception is wrapped, including an
                // ApplicationException from the store, under "Document update failed.".
                throw new ApplicationException("Document update failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        public string DownloadDocument(int officeId, Guid documentGuid, out MetadataEntity metadata)
        {
            throw new NotImplementedException("Cannot download document from the offline state.");
        }

        #endregion

        #region Lock Services

        public MetadataEntity Lock(int officeId, Guid documentGuid, string comments)
        {
            throw new NotImplementedException("Cannot lock the document in the offline state.");
        }

        public MetadataEntity Unlock(int officeId, Guid documentGuid, string comments)
        {
            throw new NotImplementedException("Cannot unlock the document in the offline state.");
        }

        #endregion

        #region Publish Service

        public bool ValidateMetadata(ref MetadataEntity metadata)
        {
            return true;
        }

        public bool Publish(ref MetadataEntity metadataEntity)
        {
            return true;
        }

        #endregion

        #region Organization Data Functions

        /// <summary>
        /// The organization lookups read local data through OrganizationDataServices. The office
        /// and company lookups pass ConnectionStates.Offline explicitly.
        /// </summary>
        public AccountEntityList GetAccounts()
        {
            OrganizationDataServices service;
            try
            {
                service = new OrganizationDataServices();
                return service.GetAccounts();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Account information fetch failed.", ex);
            }
            finally
            {
                service = null;
            }
        }

        public OfficeEntityList GetOffices(int accountId)
        {
            OrganizationDataServices service;
            try
            {
                service = new OrganizationDataServices();
                return service.GetOffices(accountId, ConnectionStates.Offline);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Office information fetch failed.", ex);
            }
            finally
            {
                service = null;
            }
        }

        public OrganizationEntityList GetOrganizations(int officeId)
        {
            OrganizationDataServices service;
            try
            {
                service = new OrganizationDataServices();
                return service.GetOrganizations(officeId, ConnectionStates.Offline);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Company information fetch failed.", ex);
            }
            finally
            {
                service = null;
            }
        }

        #endregion

        #region Client Data Functions

        /// <summary>
        /// Client group and client listing by group or date return empty lists in this offline
        /// implementation.
        /// </summary>
        public ClientGroupEntityList GetClientGroups(int officeId, string organizationCode)
        {
            return new ClientGroupEntityList();
        }

        public ClientEntityList GetClients(int officeId, DateTime lastUpdatedDate)
        {
            return new ClientEntityList();
        }

        public ClientEntityList GetClients(string clientGroupGuid, int officeId, string organizationCode)
        {
            return new ClientEntityList();
        }

        /// <summary>
        /// Client search by office, organization, name and id is the client query answered from the
        /// local store.
        /// </summary>
        public ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId)
        {
            try
            {
                _driveServices = new DriveDataServices();
                return _driveServices.GetClients(officeId, organizationCode, clientName,
                    clientId);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Client information fetch failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        #endregion

        #region Document Services

        /// <summary>
        /// Lists the documents of a client from the local store; officeId is not passed on to the
        /// store.
        /// </summary>
        public DocumentEntityList GetDocuments(int officeId, Guid clientGuid)
        {
            try
            {
                _driveServices = new DriveDataServices();
                return _driveServices.GetDocuments(clientGuid);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document information fetch failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        /// <summary>
        /// Same as the overload above, limited to one folder code.
        /// </summary>
        public DocumentEntityList GetDocuments(int officeId, Guid clientGuid, int folderCode)
        {
            try
            {
                _driveServices = new DriveDataServices();
                return _driveServices.GetDocuments(clientGuid, folderCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Document information fetch failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        #endregion

        #region Metadata Services

        /// <summary>
        /// Looks up a document by source file name, the same key AddDocument uses for duplicates.
        /// An ApplicationException from the store passes through unchanged, and any other exception
        /// is wrapped.
        /// </summary>
        public MetadataEntity GetMetadata(string sourcefileName)
        {
            try
            {
                _driveServices = new DriveDataServices();
                return _driveServices.GetMetadata(sourcefileName);
            }
            catch (ApplicationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Metadata fetch failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        /// <summary>
        /// Delegates with checkPrivilege set to false.
        /// </summary>
        public MetadataEntity GetMetadata(int officeId, Guid documentGuid)
        {
            return GetMetadata(officeId, documentGuid, false);
        }

        public MetadataEntity GetMetadata(int officeId, Guid documentGuid, bool checkPrivilege)
        {
            try
            {
                _driveServices = new DriveDataServices();
                return _driveServices.GetMetadata(documentGuid);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Metadata fetch failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        #endregion

        /// <summary>
        /// Get document history items
        /// </summary>
        public DocumentHistoryEntityList GetHistory(int officeId, Guid documentGuid)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Class, year and cabinet lookups each use their own local data service, and wrap any
        /// failure in an ApplicationException with a matching message.
        /// </summary>
        public ClassEntityList GetClass(string organizationCode)
        {
            ClassDataService classService = null;
            try
            {
                classService = new ClassDataService();
                return classService.GetClasses(organizationCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Class information fetch failed.", ex);
            }
            finally
            {
                classService = null;
            }
        }

        public YearEntityList GetYears(int accountId, bool sortDescending)
        {
            YearDataServices yearService;
            try
            {
                yearService = new YearDataServices();
                return yearService.GetYears(accountId, sortDescending);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Year information fetch failed.", ex);
            }
            finally
            {
                yearService = null;
            }
        }

        public CabinetsEntityList GetCabinets(string organizationCode)
        {
            CabinetDataServices cabinetService;
            try
            {
                cabinetService = new CabinetDataServices();
                return cabinetService.GetCabinets(organizationCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Cabinets information fetch failed.", ex);
            }
            finally
            {
                cabinetService = null;
            }
        }

        /// <summary>
        /// add new folder
        /// </summary>
        /// <param name="clientGuid">ClientGuid</param>
        /// <param name="folderName">foldername to be created</param>
        public bool AddFolder(Guid clientGuid, string folderName)
        {
            throw new NotImplementedException("Function Getcabinets Not Implemented");
        }

        #region Project Services

        /// <summary>
        /// Gets the projects of the given client
        /// </summary>
        /// <returns>project list</returns>
        public ProjectEntityList GetProjects(int officeId, Guid clientGuid, string projectId)
        {
            // Projects of a client, optionally filtered by project id, are read from the local
            // store.
            try
            {
                _driveServices = new DriveDataServices();
                return _driveServices.GetProjects(clientGuid, projectId);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Project information fetch failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        #endregion

        #region Client Services


        /// <summary>
        /// To get Client entity based on given Project guid
        /// </summary>
        /// <param name="officeId">login officeId</param>
        /// <param name="projectGuid">given project guid</param>
        /// <returns>Client Entity</returns>
        public ClientEntity GetClientByProject(int officeId, Guid projectGuid)
        {
            // Uses a local DriveDataServices rather than the shared field, so this call does not
            // replace the field's instance.
            DriveDataServices clientService;
            try
            {
                clientService = new DriveDataServices();
                return clientService.GetClientByProject(projectGuid);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to get the Account/Company details", ex);
            }
            finally
            {
                clientService = null;
            }
        }


        /// <summary>
        /// To get Client entity based on given Client guid
        /// </summary>
        /// <param name="officeId">login officeId</param>
        /// <param name="clientGuid">given client guid</param>
        /// <returns>Client Entity</returns>
        public ClientEntity GetClient(int officeId, Guid clientGuid)
        {
            DriveDataServices clientService;
            try
            {
                clientService = new DriveDataServices();
                return clientService.GetClient(clientGuid);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to get the Account/Company details", ex);
            }
            finally
            {
                clientService = null;
            }
        }

        #endregion

        /// <summary>
        /// Logging off stores a UserEntity with an empty id and token instead of clearing the
        /// stored entity.
        /// </summary>
        public void LogOff()
        {
            //reset user information
            UserEntity userEntity = new UserEntity();
            userEntity.UserId = string.Empty;
            userEntity.Token = string.Empty;
            GeneralFunctions.SetUserDetails(userEntity);
        }

        /// <summary>
        /// Returns the client template string from the local store for the given client GUID and
        /// name.
        /// </summary>
        public string GetClientTemplate(int officeId, Guid clientGuid, string clientName)
        {
            try
            {
                _driveServices = new DriveDataServices();
                return _driveServices.GetClientTemplates(clientGuid, clientName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("ClientTemplate information fetch failed.", ex);
            }
            finally
            {
                _driveServices = null;
            }
        }

        public List<DocumentUserEntity> GetUsers(string organizationCode, int localofficeId, string userIdSearchText, string userNameSearchText, string officeNameSearchText, bool searchMultiOffice, string searchType, string userId)
        {
            throw new NotImplementedException("This GetUsers functionality is not implemented for offline");
        }

        public List<FileAssignedStatus> GetFileAssignmentStatusList(int officeId)
        {
            throw new NotImplementedException("This GetFileAssignmentStatusList functionality is not implemented for offline");
        }
        public void UpdateDocumentHistory(Guid documentGuid, char auditType, string auditComments, string userid)
        {
            throw new NotImplementedException("This UpdateDocumentHistory functionality is not implemented for offline");
        }
        #endregion
    }
}
