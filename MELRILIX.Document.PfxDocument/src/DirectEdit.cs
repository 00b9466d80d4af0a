/*
 * Exposes a COM-visible entry point that lets a browser plugin open documents for direct editing,
 * and registers itself in the COM+ catalog. On registration it ensures a COM+ application with a
 * role granting Everyone exists before importing the class into it, and unregistration shuts down
 * and removes that application. DoDirectEdit checks out each requested document, marks its local
 * metadata as busy, and starts a monitored process on the checked-out file. When a monitored
 * process reports its change as complete, the handler checks the file back in through the same
 * services instance that the latest DoDirectEdit call created.
 */
using MELRILIX.Document.ClientLogic.Classes;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using COMAdmin;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
    /// <summary>
    /// This class used to get called from IE plugin
    /// </summary>
    [ComVisible(true)]
    [Guid("61359FCB-CCC1-43FA-B5EA-00007D007028")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DirectEdit
    {
        /// <summary>
        /// COM+ application ID, used both to find an existing catalog entry and as the target of
        /// the component import, so registration and unregistration act on the same application.
        /// </summary>
        private static string AppGuid = "{3EBCB7EE-BF61-475d-8B81-8B045AB3FFA1}";

        /// <summary>
        /// Assigned only in DoDirectEdit and read again by process_ChangeCompleted, so check-ins go
        /// through the instance from the most recent DoDirectEdit call.
        /// </summary>
        private PfxDocumentServices services;

        /// <summary>
        /// Call to register Direct Edit Module in Com+ Catalogue Manager.
        /// </summary>
        [ComRegisterFunction]
        static void RegisterDirectEdit(Type type)
        {
            // Any failure is logged and swallowed, so a catalog error never makes COM registration
            // itself fail.
            try
            {
                COMAdminCatalog admin = new COMAdminCatalogClass();
                //install our application
                COMAdminCatalogCollection apps = (COMAdminCatalogCollection)admin.GetCollection("Applications");
                // Populate loads the current catalog entries; without it Count would not reflect
                // the installed applications.
                apps.Populate();
                COMAdminCatalogObject obj;
                for (int cnt = 0; cnt < apps.Count; cnt++)
                {
                    obj = (COMAdminCatalogObject)apps[cnt];
                    Guid curGuid = new Guid((string)obj.get_Value("ID"));
                    if (curGuid == new Guid(AppGuid)) //check for existing application
                    {
                        // When the application already exists and the collection allows removal,
                        // registration stops here without adding a second entry or importing the
                        // component again.
                        if (apps.RemoveEnabled)
                            return;
                    }
                }
                // Creates the application with RunForever set and saves it before adding roles,
                // because the role collection is looked up by this entry's Key.
                COMAdminCatalogObject app = (COMAdminCatalogObject)apps.Add(); //create new entry
                app.set_Value("Name", "DocumentDrive");
                app.set_Value("ID", AppGuid);
                app.set_Value("RunForever", true);
                apps.SaveChanges();
                //install our role
                COMAdminCatalogCollection roles = (COMAdminCatalogCollection)apps.GetCollection("Roles", app.Key);
                COMAdminCatalogObject role = (COMAdminCatalogObject)roles.Add();
                role.set_Value("Name", "DocumentRole");
                role.set_Value("Description", "Document Direct Edit Role");
                roles.SaveChanges();
                //add component to our role
                COMAdminCatalogCollection users = (COMAdminCatalogCollection)roles.GetCollection("UsersInRole", role.Key);
                // Granting the role to Everyone lets any user call into the application.
                COMAdminCatalogObject user = (COMAdminCatalogObject)users.Add();
                user.set_Value("User", "Everyone");
                users.SaveChanges();
                //install our component
                admin.ImportComponent(AppGuid, type.GUID.ToString("B"));
            }
            catch (Exception ex) 
            {
                LogFunctions.WriteLog("Creating DocumentDrive COM Application Failed.", EventLogEntryType.FailureAudit);
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Used for removing registered COM+ Catalog Manager.
        /// </summary>
        [ComUnregisterFunction]
        static void UnRegisterDirectEdit(Type type)
        {
            // As with registration, errors are only logged so unregistration does not fail.
            try
            {
                COMAdminCatalog admin = new COMAdminCatalogClass();
                COMAdminCatalogCollection apps = (COMAdminCatalogCollection)admin.GetCollection("Applications");
                apps.Populate();
                COMAdminCatalogObject obj;
                for (int cnt = 0; cnt < apps.Count; cnt++)
                {
                    obj = (COMAdminCatalogObject)apps[cnt];
                    Guid curGuid = new Guid((string)obj.get_Value("ID"));
                    if (curGuid == new Guid(AppGuid))
                    {
                        if (apps.RemoveEnabled)
                        {
                            //uninstall application
                            admin.ShutdownApplication(AppGuid);
                            // Breaking right after Remove avoids reading indexes that shift once
                            // an entry is gone.
                            apps.Remove(cnt);
                            break;
                        }
                    }
                }
                // Commits the removal; if no matching entry was found this saves with nothing
                // changed.
                apps.SaveChanges();
            }
            catch (Exception ex) 
            {
                LogFunctions.WriteLog("Removing DocumentDrive COM Application Failed.", EventLogEntryType.FailureAudit);
                LogFunctions.WriteLog(ex, true);
            }
        }

        /// <summary>
        /// Trigered from IE-COM Object.
        /// Calls the services to checkout a selected document.
        /// </summary>
        /// <param name="officeId"> Id of the office </param>
        /// <param name="documentGuids"> System generated unique identifier of document </param>
        public void DoDirectEdit(int officeId, string documentGuids)
        {
            // A new services instance is created on every call and replaces the field.
            services = new PfxDocumentServices();
            string strException = string.Empty;
            string docguid = null;
            {
                // A null or empty token stops the call before any document is touched.
                string tokenKey = this.services.GetToken(ref docguid, null);
                if (tokenKey == null || tokenKey == string.Empty)
                {
                    throw new System.ApplicationException(" ##Login to the ProSystem fx Document Explorer to do the operation.");
                }
                // A disconnected state is rejected up front with its own message, before any GUID
                // is parsed.
                if (services.ConnectionStatus != ConnectionStates.Disconnected)
                {
                    try
                    {
                        MetadataEntity notificationInfo;
                        // Each GUID is processed in its own try block, so one failure does not
                        // stop the rest of the list.
                        string[] arrGuids = documentGuids.Split(GeneralFunctions.DocumentGuidSeparetors);
                        foreach (string item in arrGuids)
                        {
                            try
                            {
                                System.Guid docGuid = new System.Guid(item);
                                MetadataEntity info = services.GetMetadataLocal(officeId, docGuid);
                                if (info != null)
                                {
                                    // The server-side status decides the path: a live document
                                    // that is already flagged as busy is refused, while a deleted
                                    // one has its local copy removed first.
                                    MetadataEntity spawnedMetadata = services.GetMetadata(officeId, docGuid);
                                    if (spawnedMetadata.Status != DocumentStatus.Deleted)
                                    {
                                        if ((info.State & DocumentState.Notification) == DocumentState.Notification)
                                        {
                                            throw new System.ApplicationException("This file is being processed, please wait and try again.");
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            services.DeleteDocumentLocal(officeId, info.DocumentGuid, false);
                                        }
                                        catch 
                                        {
                                            // Any failure while deleting the local copy is
                                            // reported to the caller as the document being busy.
                                            throw new System.ApplicationException("This file is being processed, please wait and try again.");
                                        }
                                    }
                                }
                                
                                services.CheckOutDocument(officeId, docGuid, DateTime.Now, string.Empty, string.Empty, false, true, out notificationInfo);
                                // Setting the Notification flag and saving it locally makes a
                                // repeat request for the same document hit the busy check above
                                // until it is checked in.
                                notificationInfo.State = notificationInfo.State | DocumentState.Notification;
                                services.UpdateMetadataLocal(ref notificationInfo);

                                // The handler is attached after Start, and the returned process is
                                // not kept anywhere else in this class.
                                CustomProcess process = CustomProcess.Start(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, notificationInfo.DocumentGuid, notificationInfo.DisplayName), notificationInfo);
                                
                                process.ChangeCompleted += new EventHandler(process_ChangeCompleted);
                            }
                            catch (Exception eek)
                            {
                                LogFunctions.WriteLog(eek, false);
                                // Errors are appended as "###" + guid + "##" + message + "##",
                                // then any inner message; for guid g failing with message m this
                                // gives "###g##m##".
                                strException = strException + "###" + item + "##" + eek.Message + "##";
                                if (eek.InnerException != null)
                                {
                                    strException += eek.InnerException.Message;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the per-item blocks, such as Split on a null
                        // documentGuids, and wraps their full text.
                        throw new System.ApplicationException("Document DirectEdit failed.\n" + ex.ToString());
                    }
                }
                else
                {
                    throw new System.ApplicationException(" ##Document direct edit to Document Explorer failed.");
                }
            }
            // After every GUID has been tried, the collected errors are thrown once; Substring(3)
            // strips the leading "###", so "###g##m##" becomes "g##m##".
            if (strException != string.Empty)
            {
                LogFunctions.WriteLog(strException);
                throw new COMException(strException.Substring(3));
            }
        }

        /// <summary>
        /// Ends the monitoring process of the integrated document and then send the modified document to document drive
        /// by calling the checking in service.
        /// </summary>
        void process_ChangeCompleted(object sender, EventArgs e)
        {
            CustomProcess process = null;
            try
            {
                // The sender is cast to CustomProcess to recover the metadata and file name
                // captured at checkout.
                process = (CustomProcess)sender;
                // Checks in the file the process was watching; only on success is the process
                // disposed.
                this.services.CheckInDocument(process.Metadata.OfficeId, process.Metadata.DocumentGuid, string.Empty,
                    string.Empty, process.FileName, false, false);
                process.Dispose();
            }
            catch (Exception exp)
            {
                // Check-in errors are logged with the document GUID and name and are not rethrown,
                // since no caller is waiting on this event.
                LogFunctions.WriteLog(exp, false);
                LogFunctions.WriteLog(string.Format("CheckIn failed documentGuid[{0}] name[{1}]", process.Metadata.DocumentGuid.ToString(), process.Metadata.DisplayName));
            }
        }
    }
}
