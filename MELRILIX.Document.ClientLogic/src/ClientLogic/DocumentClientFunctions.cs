/*
 * Builds a per-user cached client list from the document service and saves it as XML, opens
 * documents for direct editing in their native application, and offers static helpers that read
 * that cache. The cache is filled level by level: accounts first, then offices per account,
 * companies per office, clients per company and finally client groups per company, because each
 * level walks the rows the previous level added to the shared clTemp dataset. Direct editing
 * checks each document out, marks it as busy in local metadata, starts the editor through
 * CustomProcess and raises DirectEditing. When the process reports a saved change, the document is
 * checked back in and DirectEditComplete is raised. The static helpers work on
 * UserSessionManager.ClientList, which CreateClientListXml replaces only after a full successful
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.IO;

using MELRILIX.Document.EmailManagement;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.ClientLogic.UI.Controls;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.UI.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using System.Data;

namespace MELRILIX.Document.ClientLogic
{
    /// <summary>
    /// Holds two pieces of instance state: the cache being rebuilt and the documents opened for
    /// direct editing. The static members read only the session-wide client list.
    /// </summary>
    public class DocumentClientFunctions
    {
        # region Variables

        /// <summary>
        /// Gets the metadata of each document whose edit was started online. Entries are matched by
        /// checkout path and removed only in deProc_Exited.
        /// </summary>
        List<MetadataEntity> directEditingDocuments = new List<MetadataEntity>();
        /// <summary>
        /// Every Get...ForClientList method writes into this field. Calling one of them outside
        /// CreateClientListXml adds rows to whichever cache is current at that moment.
        /// </summary>
        clientListCache clTemp = new clientListCache();

        # endregion

        # region Events

        /// <summary>
        /// Direct Editing
        /// </summary>
        public event DirectEditCompleteDelegate DirectEditComplete;
        /// <summary>
        /// DirectEditing is raised once for each document whose editor process started.
        /// DirectEditComplete is raised after a check-in or after an editor process exits.
        /// </summary>
        public event DirectEditDelegate DirectEditing;

        # endregion

        # region Public Methods

        /// <summary>
        /// Create a client List Xml in the Users directory for the load of the client list next time the application is started.
        /// </summary>
        public bool CreateClientListXml()
        {
            // Taken before any service call, so the sync time recorded at the end is the moment
            // the rebuild began.
            DateTime now = DateTime.Now;
            // Each rebuild fills a new cache, so the session's list stays whole until it is replaced.
            clTemp = new clientListCache();

            // Each following loop walks the table filled by the step before it. Offices therefore
            // need accounts, and companies need offices; reordering these calls would leave the
            // later tables empty.
            GetAccountsForClientList();
            for (int ic = 0; ic < clTemp.Account.Rows.Count; ic++)
                GetOfficesForClientList((clientListCache.AccountRow)clTemp.Account.Rows[ic]);
            for (int ic = 0; ic < clTemp.Office.Rows.Count; ic++)
                GetCompaniesForClientList((clientListCache.OfficeRow)clTemp.Office.Rows[ic]);
            for (int ic = 0; ic < clTemp.Company.Rows.Count; ic++)
            {
                // If the client fetch fails for any company, the rebuild stops here with false.
                // The old file, the sync time and UserSessionManager.ClientList are then left as
                // they were.
                if (false == GetClientsForClientList((clientListCache.CompanyRow)clTemp.Company.Rows[ic], string.Empty))
                    return false;
            }
            // Groups are loaded in a second pass, after the clients of every company. A group's
            // members are looked up by ClientGuid across the whole Client table, so a member
            // belonging to a later company must already be loaded.
            for (int ic = 0; ic < clTemp.Company.Rows.Count; ic++)
            {
                GetClientGroupsForClientList((clientListCache.CompanyRow)clTemp.Company.Rows[ic]);
            }

            // The file is kept per user: the personal folder, then the settings folder, then the
            // current user's id, then the configured file name.
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar +
                UserSettings.Default.UserSettingsFolder + Path.DirectorySeparatorChar +
                UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + Path.DirectorySeparatorChar +
                UserSettings.Default.ClientListFileName;

            DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(path));
            FileInfo fi = new FileInfo(path);

            // The attributes are reset before deleting, because FileInfo.Delete throws on a
            // read-only file.
            if (fi.Exists == true)
            {
                fi.Attributes = FileAttributes.Normal;
                fi.Delete();
            }

            // Creates the user's folder the first time a list is saved for that user.
            if (di.Exists == false)
                di.Create();

            // Only an IOException is caught here, and it is logged. The sync time and the
            // in-memory list are still published afterwards; other exception types propagate to
            // the caller.
            try
            {
                clTemp.WriteXml(path);
            }
            catch (IOException iex)
            {
                LogFunctions.WriteLog(iex, true);
            }

            SyncHelper.UpdateSyncTime(now);
            // The new cache becomes the session's client list only at this point, after the file
            // write and the sync time update.
            UserSessionManager.ClientList = clTemp;
            return true;
        }

        /// <summary>
        /// Open the document Read/Write in the native application.
        /// </summary>
        public bool DirectEdit(DocumentEntity[] docList)
        {
            PfxDocumentServices docService = UserSessionManager.CurrentInstance.DocService;
            string exceptionString = string.Empty;

            string str = null;
            // A token is fetched once, before any document is touched. A null or empty token fails
            // the whole call before anything is checked out, and that exception is not wrapped by
            // the catch below.
            string token = docService.GetToken(ref str, null);
            if (token == null || token == string.Empty)
            {
                throw new ApplicationException("Direct Edit Failed");
            }

            try
            {
                // Each document takes one of two paths. Online, it is checked out and opened for
                // editing. Offline, its local copy is only opened, with no checkout, event or list
                // entry.
                foreach (DocumentEntity d in docList)
                {
                    // The connection status is read again for every document, so a list can mix
                    // both paths if the status changes partway through.
                    if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
                    {
                        // This try collects each document's failure into exceptionString, so the
                        // loop goes on with the next document.
                        try
                        {
                            Guid docGuid = d.DocumentGuid;

                            // The local metadata decides the path. With no local copy, the
                            // document goes straight to checkout. If the server still has it, a
                            // copy that is downloading is refused. If the server marks it deleted,
                            // the local copy is removed first.
                            MetadataEntity existing = docService.GetMetadataLocal(d.OfficeId, docGuid);

                            if (existing != null)
                            {
                                MetadataEntity existingServer = docService.GetMetadata(d.OfficeId, docGuid);

                                if (existingServer.Status != DocumentStatus.Deleted)
                                {
                                    // The IsDownloading bit of State marks a local copy that is
                                    // still busy, so editing is refused until it clears.
                                    if ((existing.State & DocumentState.IsDownloading) == DocumentState.IsDownloading)
                                        throw new ApplicationException("This file is being processed, please wait and try again.");
                                }
                                else
                                {
                                    try
                                    {
                                        // A failure to remove the stale local copy is reported
                                        // with the same busy message as a download in progress.
                                        docService.DeleteDocumentLocal(d.OfficeId, existing.DocumentGuid, false);
                                    }
                                    catch
                                    {
                                        throw new ApplicationException("This file is being processed, please wait and try again.");
                                    }
                                }
                            }
                            MetadataEntity meta = null;
                            // The metadata returned by the checkout is what the rest of this block
                            // uses.
                            docService.CheckOutDocument(d.OfficeId, docGuid, DateTime.Now, string.Empty, string.Empty, false, true, out meta);
                            // The bit is OR-ed in so other State flags are kept. Because it is
                            // saved locally, a second DirectEdit on the same document is refused
                            // by the check above while this edit is open.
                            meta.State |= DocumentState.IsDownloading;
                            docService.UpdateMetadataLocal(ref meta);

                            // Added before the process starts, so deProc_Exited can match the
                            // entry by its checkout path.
                            directEditingDocuments.Add(meta);
                            try
                            {
                                // The file path is built by the same GetPath call that
                                // deProc_Exited uses to match exited processes, so the two must
                                // stay identical. The change handler is attached only after Start
                                // returns.
                                CustomProcess process = CustomProcess.Start(GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, meta.DocumentGuid, meta.DisplayName), meta);
                                process.ChangeCompleted += new EventHandler((process_ChangeCompleted));

                                //Raise an event when we start direct editing
                                DirectEditCompleteArgs oargs = new DirectEditCompleteArgs(meta);
                                // Raised only after the editor started and the handler was
                                // attached. A Win32 failure skips the event.
                                OnDirectEdit(this, oargs);
                            }
                            catch (System.ComponentModel.Win32Exception ex)
                            {
                                // Win32 errors 2 and 5 are also written to the console; every
                                // Win32 error is then reported with the other per-document failures.
                                if (ex.NativeErrorCode == 2)
                                {
                                    Console.WriteLine(ex.Message + ". Check the path.");
                                }
                                else if (ex.NativeErrorCode == 5)
                                {
                                    Console.WriteLine(ex.Message + ". You do not have permission to print this file.");
                                }
                                // A bare throw keeps the original stack trace for the per-document
                                // catch below.
                                throw;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each failure adds a block to the text: the document guid, then the
                            // message, then the inner exception's message when there is one. For
                            // example, two failed documents give two such blocks in a single
                            // string.
                            LogFunctions.WriteLog(ex, false);

                            exceptionString += "\n\r" + d.DocumentGuid + "\n\r" + ex.Message + "\n\r";
                            if (ex.InnerException != null)
                            {
                                exceptionString += ex.InnerException.Message;
                            }
                        }
                    }
                    else
                    {
                        PfxDocumentServices ds = UserSessionManager.CurrentInstance.DocService;
                        // Offline, the session is validated before the path is resolved.
                        // Exceptions on this path are not caught per document, so they go to the
                        // outer catch and abort the remaining documents.
                        UserSessionManager.CurrentInstance.DocService.ValidateSession();
                        directoryGrid df = new directoryGrid();
                        // The location depends on the connection status, guid, display name,
                        // status, state and user id. The result is handed straight to
                        // OpenDocument.
                        string path = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, d.DocumentGuid.ToString(), d.DisplayName, d.Status, d.State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId);

                        UserSessionManager.CurrentInstance.DocService.OpenDocument(path);
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps anything that escaped the per-document handling. ToString keeps the full
                // exception text, including its stack trace.
                throw new ApplicationException("Document DirectEdit failed." + "\n" + ex.ToString());
            }

            // Documents that succeeded before a failure stay checked out and open; only the
            // collected messages are logged and thrown.
            if (exceptionString != string.Empty)
            {
                LogFunctions.WriteLog(exceptionString);
                throw new System.Runtime.InteropServices.COMException(exceptionString.Substring(3));
            }

            return true;
        }

        /// <summary>
        /// This function is the event that notifies the system that the watcher for the monitored file has detected a Check-in Event 
        /// </summary>
        private void process_ChangeCompleted(object sender, EventArgs e)
        {
            //Cast the sender back to the Custom process
            CustomProcess process = null;
            // The sender is the CustomProcess whose change fired. Its Metadata supplies the office
            // and guid, and its FileName is the file that is checked in.
            try
            {
                process = (CustomProcess)sender;
                //Check the document Into Document Storage, false for checkedOutByLawcontrol
                UserSessionManager.CurrentInstance.DocService.CheckInDocument(process.Metadata.OfficeId, process.Metadata.DocumentGuid, string.Empty, string.Empty, process.FileName, false, false);
                DirectEditCompleteArgs oargs = new DirectEditCompleteArgs(process.Metadata);
                OnDirectEditComplete(sender, oargs);
                // Disposal comes after the event, so handlers that receive the process as sender
                // see it before it is disposed.
                process.Dispose();
            }
            catch (Exception ex)
            {
                // On failure the exception and the document name are logged. The process is not
                // disposed and no completion event is raised.
                LogFunctions.WriteLog(ex, false);
                LogFunctions.WriteLog(string.Format("Check-In failed: {0}", process.Metadata.DisplayName));
            }
        }

        /// <summary>
        /// Processes exited in cases where the watcher didn't pick up the file being saved
        /// leaving the file marked as checked-out.  We handle the exited event to
        /// clean up the underlying processes
        /// </summary>
        private void deProc_Exited(object sender, EventArgs e)
        {
            // Matches the exited process by comparing StartInfo.FileName with the rebuilt checkout
            // path. The comparison is an exact string match, so any difference in how the path is
            // built means no match.
            Process process = (Process)sender;

            MetadataEntity removeMeta = null;
            foreach (MetadataEntity meta in directEditingDocuments)
            {
                string fileToEdit = GeneralFunctions.GetPath(PfxDocumentServices.UserCheckOutPath, meta.DocumentGuid, meta.DisplayName);

                if (process.StartInfo.FileName == fileToEdit)
                {
                    MetadataEntity updateMeta = meta;

                    // If our file still exists on our hard drive, make sure we remove the readonly (read-only) attribs 
                    // so we can move them back to local storage.
                    FileInfo fi = new FileInfo(fileToEdit);
                    fi.Attributes = FileAttributes.Normal;

                    // The metadata stored is the list entry as it was saved when the edit started.
                    UserSessionManager.CurrentInstance.DocService.UpdateMetadataLocal(ref updateMeta);

                    DirectEditCompleteArgs oargs = new DirectEditCompleteArgs(updateMeta);
                    OnDirectEditComplete(sender, oargs);

                    removeMeta = meta;
                }
            }

            // The removal happens after the loop, because removing from a List inside its own
            // foreach throws InvalidOperationException. If several entries match, only the last
            // one is removed.
            if (removeMeta != null)
                directEditingDocuments.Remove(removeMeta);
        }

        /// <summary>
        /// Get a list of accounts and add them to the cache table.
        /// </summary>
        public bool GetAccountsForClientList()
        {
            // Each row is committed with AcceptChanges as soon as it is added, so the rows are
            // marked Unchanged. This method always returns true.
            AccountEntityList accounts = UserSessionManager.CurrentInstance.DocService.GetAccounts();
            foreach (AccountEntity a in accounts)
            {
                clientListCache.AccountRow newAccount = clTemp.Account.NewAccountRow();
                newAccount.AccountID = a.AccountId;
                newAccount.FirmName = a.FirmName;
                clTemp.Account.AddAccountRow(newAccount);
                clTemp.Account.AcceptChanges();
            }
            return true;
        }

        /// <summary>
        /// Get a list of offices for the account and add them to the cache table.
        /// </summary>
        public bool GetOfficesForClientList(clientListCache.AccountRow account)
        {
            // The result stays false when the account has no offices. CreateClientListXml does not
            // check it.
            bool result = false;
            OfficeEntityList offices = UserSessionManager.CurrentInstance.DocService.GetOffices(account.AccountID);
            foreach (OfficeEntity o in offices)
            {
                clientListCache.OfficeRow newOffice = clTemp.Office.NewOfficeRow();
                newOffice.AccountID = account.AccountID;
                newOffice.AccountRow = account;
                newOffice.OfficeID = o.OfficeId;
                newOffice.OfficeName = o.OfficeName;
                newOffice.DocumentURL = o.DocumentUrl;
                clTemp.Office.AddOfficeRow(newOffice);
                clTemp.Office.AcceptChanges();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Get a list of Companies for an office and add them to the cache table.
        /// </summary>
        public bool GetCompaniesForClientList(clientListCache.OfficeRow office)
        {
            // Returns true once at least one company was added for the office, and false for an
            // office with none.
            bool result = false;
            OrganizationEntityList orgs = UserSessionManager.CurrentInstance.DocService.GetOrganizations(office.OfficeID);

            foreach (OrganizationEntity o in orgs)
            {
                clientListCache.CompanyRow newCompany = clTemp.Company.NewCompanyRow();
                // The company id is taken from OrganizationCode. GetOrgEntFromCompanyID maps it
                // back the other way.
                newCompany.CompanyID = o.OrganizationCode;
                newCompany.CompanyName = o.OrganizationName;
                newCompany.OfficeID = office.OfficeID;
                newCompany.OfficeRow = office;
                newCompany.CheckOutRetentionDays = o.CheckoutRetentionDays;
                newCompany.ClassCode = o.ClassCode;
                newCompany.CurrentYear = o.CurrentYear;
                newCompany.EditExpiration = o.EditExpiration;
                newCompany.FolderCode = o.FolderCode;
                newCompany.MapClientFolderWithYear = o.MapClientFolderWithYear;
                newCompany.MappingFolderName = o.MappingFolderName;
                newCompany.MappingYear = o.MappingYear;
                newCompany.OrganizationTemplates = o.OrganizationTemplates;
                newCompany.PermanentFolderName = o.PermanentFolderName;
                newCompany.ShowCaseware = o.ShowCaseware;
                newCompany.SubClassCode = o.SubClassCode;
                newCompany.TotalClients = o.TotalClients;

                clTemp.Company.AddCompanyRow(newCompany);
                clTemp.Company.AcceptChanges();
                result = true;
            }
            return result;
        }


        /// <summary>
        /// Get a list of Clients for a Company and add them to the cache table.
        /// </summary>
        public bool GetClientsForClientList(clientListCache.CompanyRow company, string startingCharacter)
        {
            // Returns false only when the service call throws. An empty client list still gives
            // true. CreateClientListXml passes an empty startingCharacter.
            bool result = true;
            ClientEntityList clients = null;

            try
            {
                clients = UserSessionManager.CurrentInstance.DocService.GetClients(company.OfficeID, company.CompanyID, startingCharacter, string.Empty);
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex, true);
                return false;
            }

            foreach (ClientEntity c in clients)
            {
                // Inactive clients get no row at all, so GetClientGroupsForClientList cannot find
                // them later.
                if (c.IsActive)
                {
                    clientListCache.ClientRow newClient = clTemp.Client.NewClientRow();
                    newClient.ClientGuid = c.ClientGuid;
                    newClient.ClientID = c.ClientId;
                    newClient.ClientName = c.ClientName;
                    newClient.CompanyID = c.OrganizationCode;
                    newClient.CompanyRow = company;
                    newClient.CompanyRowID = company.CompanyRowID;
                    XmlDocument xDoc = new XmlDocument();

                    // Each active client costs one GetClientTemplate call.
                    xDoc.LoadXml(UserSessionManager.CurrentInstance.DocService.GetClientTemplate(company.OfficeID, c.ClientGuid, c.ClientName));

                    XmlDocument templateDoc = new XmlDocument();
                    templateDoc.AppendChild(templateDoc.CreateElement("ClientTemplate"));
                    // Only the inner XML of the server's document is copied under a fixed
                    // ClientTemplate root. Templates that differ only in their root element
                    // therefore produce the same text.
                    templateDoc.DocumentElement.InnerXml = xDoc.DocumentElement.InnerXml;

                    // Existing templates are matched by exact text within the same company; single
                    // quotes are doubled for the filter syntax. For example, three clients where
                    // two have identical templates give two CompanyTemplates rows for that
                    // company.
                    clientListCache.CompanyTemplatesRow[] templateRows =
                        (clientListCache.CompanyTemplatesRow[])this.clTemp.CompanyTemplates.Select("Template = '" + templateDoc.OuterXml.Replace("'", "''") + "' AND CompanyRowID = '" + company.CompanyRowID + "'");

                    if (templateRows.Length > 0)
                    {
                        // Template exists
                        newClient.CompanyTemplatesRow = templateRows[0];
                        // Clients that share a template share its row and its TemplateCode.
                        newClient.TemplateCode = templateRows[0].TemplateCode;
                    }
                    else
                    {
                        // Create template
                        clientListCache.CompanyTemplatesRow newCompanyTemplates = this.clTemp.CompanyTemplates.NewCompanyTemplatesRow();
                        newCompanyTemplates.CompanyRow = company;
                        newCompanyTemplates.CompanyRowID = company.CompanyRowID;
                        newCompanyTemplates.Template = templateDoc.OuterXml;
                        newClient.CompanyTemplatesRow = newCompanyTemplates;
                        newClient.TemplateCode = newCompanyTemplates.TemplateCode;
                        this.clTemp.CompanyTemplates.AddCompanyTemplatesRow(newCompanyTemplates);
                        this.clTemp.CompanyTemplates.AcceptChanges();
                    }

                    newClient.HasPortal = c.HasPortal;

                    clTemp.Client.AddClientRow(newClient);
                    clTemp.Client.AcceptChanges();
                }
            }
            return result;
        }

        /// <summary>
        /// Get a list of client groups for a Company and add them to the cache table.
        /// </summary>
        public bool GetClientGroupsForClientList(clientListCache.CompanyRow company)
        {
            // For each group, its members are fetched with a second GetClients overload keyed on
            // the group guid.
            ClientGroupEntityList clientGroups = UserSessionManager.CurrentInstance.DocService.GetClientGroups(company.OfficeID, company.CompanyID);
            foreach (ClientGroupEntity c in clientGroups)
            {
                clientListCache.ClientGroupRow newClientGroup = clTemp.ClientGroup.NewClientGroupRow();
                newClientGroup.ClientGroupName = c.ClientGroupName;
                newClientGroup.ClientGroupGuid = c.ClientGroupGuid;
                newClientGroup.CompanyRow = company;
                newClientGroup.CompanyRowID = company.CompanyRowID;

                ClientEntityList cList = UserSessionManager.CurrentInstance.DocService.GetClients(c.ClientGroupGuid.ToString(), c.OfficeId, c.OrganizationCode);

                foreach (ClientEntity co in cList)
                {
                    // Members are found by ClientGuid in the whole cached Client table; any member
                    // not cached is skipped. A client that belongs to several groups keeps the
                    // last group assigned.
                    DataRow[] cRow = this.clTemp.Client.Select("ClientGuid = '" + co.ClientGuid + "'");
                    if (cRow.Length > 0)
                    {
                        cRow[0]["ClientGroup"] = newClientGroup.ClientGroupID;
                        clTemp.Client.AcceptChanges();
                    }
                }

                // The group row is added only after its members have been marked.
                clTemp.ClientGroup.AddClientGroupRow(newClientGroup);
                clTemp.ClientGroup.AcceptChanges();
            }
            return true;
        }


        /// <summary>
        /// Resolves the folder name for the given folder.
        /// </summary>
        public static string GetTemplateFolderName(ClientRoutingInfo clientInfo)
        {
            //Create the xml document
            XmlDocument templateDocument = new XmlDocument();

            //Load the template document from the server
            templateDocument.LoadXml(UserSessionManager.CurrentInstance.DocService.GetClientTemplate(clientInfo.OfficeId, clientInfo.ClientGuid, string.Empty));

            //Find the folder we care about
            XmlNode folderNode = templateDocument.SelectSingleNode("//d[@c=\"" + clientInfo.FolderCode.ToString() + "\"]");

            //If we found it, format the folder name correclty
            if (folderNode != null)
            {
                // The XPath finds the first d element anywhere in the template whose c attribute
                // equals the folder code (folder code 12 gives //d[@c="12"]). Its n attribute is
                // returned. When no folder matches, the result is an empty string.
                return folderNode.Attributes["n"].Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Cache the template folders of the client passed in on startup.
        /// </summary>
        public static string CacheClientTemplateFolders(clientListCache.ClientRow clientRow)
        {
            // Works on the session's client list, not on clTemp. A client that already has a
            // template row returns that row's text without a service call.
            UserSessionManager.ClientList.CompanyTemplates.BeginLoadData();
            clientRow.BeginEdit();
            if (clientRow.CompanyTemplatesRow == null)
            {
                string xmlTemplate = UserSessionManager.CurrentInstance.DocService.GetClientTemplate(clientRow.CompanyRow.OfficeID, clientRow.ClientGuid, clientRow.ClientName);

                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(xmlTemplate);

                // Unlike GetClientsForClientList, this match uses the raw server text with no
                // ClientTemplate rewrap and no company filter. A match can therefore come from any
                // company.
                clientListCache.CompanyTemplatesRow[] templateRows =
                    (clientListCache.CompanyTemplatesRow[])UserSessionManager.ClientList.CompanyTemplates.Select("Template ='" + xmlTemplate.Replace("'", "''") + "'");
                if (templateRows.Length > 0 && templateRows[0] != null)
                { clientRow.CompanyTemplatesRow = templateRows[0]; }
                else
                {
                    clientListCache.CompanyTemplatesRow templateRow = UserSessionManager.ClientList.CompanyTemplates.NewCompanyTemplatesRow();
                    templateRow.Template = xDoc.InnerXml;
                    templateRow.CompanyRow = clientRow.CompanyRow;
                    templateRow.CompanyRow.CompanyID = clientRow.CompanyRow.CompanyID;

                    UserSessionManager.ClientList.CompanyTemplates.AddCompanyTemplatesRow(templateRow);
                    UserSessionManager.ClientList.CompanyTemplates.AcceptChanges();

                    clientRow.CompanyTemplatesRow = templateRow;
                }

                clientRow.EndEdit();
                clientRow.AcceptChanges();
                UserSessionManager.ClientList.CompanyTemplates.EndLoadData();

                // Returns the text fetched from the server, even when an existing row was reused.
                return xmlTemplate;
            }
            UserSessionManager.ClientList.CompanyTemplates.EndLoadData();

            return clientRow.CompanyTemplatesRow.Template.ToString();
        }

        /// <summary>
        /// Sort the client rows alphabetically by ClientName.
        /// </summary>
        public static int SortByClientName(DataSets.clientListCache.ClientRow clientA, DataSets.clientListCache.ClientRow clientB)
        {
            string ClientAName = clientA.ClientName;
            string ClientBName = clientB.ClientName;

            // The signature fits List.Sort(Comparison). String.CompareTo compares using the
            // current culture.
            return ClientAName.CompareTo(ClientBName);
        }

        /// <summary>
        /// Find the alpha match of the client name.
        /// </summary>
        public static bool FindClientNameByAlpha(clientListCache.ClientRow clientRow, char alphaChar)
        {
            // The comparison is case-sensitive and uses the current culture, because ignoreCase is
            // false and the culture is null. For example, 'a' does not match "Apple".
            return clientRow.ClientName.StartsWith(alphaChar.ToString(), false, null);
        }

        /// <summary>
        /// Rebuilds an OrganizationEntity from a cached company row, the reverse of
        /// GetCompaniesForClientList, and takes AccountId from the parent office row. The [0] index
        /// requires a row to match CompanyRowID and OfficeID.
        /// </summary>
        public static OrganizationEntity GetOrgEntFromCompanyID(int companyRowID, int officeID)
        {
            DataSets.clientListCache.CompanyRow compRow = (DataSets.clientListCache.CompanyRow)UserSessionManager.ClientList.Company
                    .Select("CompanyRowID = '" + companyRowID + "' AND OfficeID = '" + officeID + "'")[0];

            OrganizationEntity org = new OrganizationEntity();
            org.AccountId = compRow.OfficeRow.AccountID;
            org.CheckoutRetentionDays = compRow.CheckOutRetentionDays;
            org.ClassCode = compRow.ClassCode;
            org.CurrentYear = compRow.CurrentYear;
            org.EditExpiration = compRow.EditExpiration;
            org.FolderCode = compRow.FolderCode;
            org.MapClientFolderWithYear = compRow.MapClientFolderWithYear;
            org.MappingFolderName = compRow.MappingFolderName;
            org.MappingYear = compRow.MappingYear;
            org.OrganizationCode = compRow.CompanyID;
            org.OrganizationName = compRow.CompanyName;
            org.OrganizationTemplates = compRow.OrganizationTemplates;
            org.PermanentFolderName = compRow.PermanentFolderName;
            org.ShowCaseware = compRow.ShowCaseware;
            org.SubClassCode = compRow.SubClassCode;
            org.TotalClients = compRow.TotalClients;

            return org;
        }

        public static OrganizationEntity GetOrgEntFromCompanyID(string companyID, int officeID)
        {
            // A null companyID is searched as empty, and single quotes are doubled, so "O'Neil"
            // becomes 'O''Neil' in the filter.
            DataSets.clientListCache.CompanyRow[] compRow = (DataSets.clientListCache.CompanyRow[])UserSessionManager.ClientList.Company
                    .Select("CompanyID = '" + (companyID ?? string.Empty).Replace("'", "''") + "' AND OfficeID = '" + officeID + "'");

            OrganizationEntity org = new OrganizationEntity();
            // With no match, an empty new OrganizationEntity is returned instead of an exception.
            if (compRow.Length > 0)
            {
                org.AccountId = compRow[0].OfficeRow.AccountID;
                org.CheckoutRetentionDays = compRow[0].CheckOutRetentionDays;
                org.ClassCode = compRow[0].ClassCode;
                org.CurrentYear = compRow[0].CurrentYear;
                org.EditExpiration = compRow[0].EditExpiration;
                org.FolderCode = compRow[0].FolderCode;
                org.MapClientFolderWithYear = compRow[0].MapClientFolderWithYear;
                org.MappingFolderName = compRow[0].MappingFolderName;
                org.MappingYear = compRow[0].MappingYear;
                org.OrganizationCode = compRow[0].CompanyID;
                org.OrganizationName = compRow[0].CompanyName;
                org.OrganizationTemplates = compRow[0].OrganizationTemplates;
                org.PermanentFolderName = compRow[0].PermanentFolderName;
                org.ShowCaseware = compRow[0].ShowCaseware;
                org.SubClassCode = compRow[0].SubClassCode;
                org.TotalClients = compRow[0].TotalClients;
            }
            return org;
        }


        /// <summary>
        /// Removes every character that is invalid in a path or a file name, then trims the result
        /// to the length rule below. Characters listed in both sets simply find nothing on the
        /// second pass.
        /// </summary>
        public static string ValidateFileName(string name)
        {
            string returnName = name;

            List<char> invalidChars = new List<char>();
            invalidChars.AddRange(Path.GetInvalidPathChars());
            invalidChars.AddRange(Path.GetInvalidFileNameChars());

            foreach (char car in invalidChars)
            {
                // Removes every occurrence of each invalid character, from the last one back.
                int index = returnName.LastIndexOf(car);
                while (index >= 0)
                {
                    returnName = returnName.Remove(index, 1);
                    index = returnName.LastIndexOf(car);
                }
            }

            // The limit of 255 is checked against the name plus ApplicationDataPath, with no
            // separator counted.
            int pathLength = returnName.Length + PfxDocumentServices.ApplicationDataPath.Length;
            // Example: a 20-char data path with a 250-char name gives 270, so the name is cut to
            // 230 characters, 5 short of the limit.
            if (pathLength > 255)
            {
                pathLength = 255 - PfxDocumentServices.ApplicationDataPath.Length;
                pathLength -= 5;
                returnName = returnName.Remove(pathLength);
            }
            return returnName;
        }

        public static void PurgeTempFiles()
        {
            // Five folders are purged: the Complete subfolders of the three watcher folders, the
            // user temp folder, and a fixed Complete folder under the personal folder.
            string[] foldersToPurge = new string[] {
                UserSessionManager.CurrentInstance.DocUserSettings.TaxWatcherFolder + Path.DirectorySeparatorChar + "Complete",
                UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder + Path.DirectorySeparatorChar + "Complete",
                UserSessionManager.CurrentInstance.DocUserSettings.DropboxWatcherFolder + Path.DirectorySeparatorChar + "Complete",
                UserSessionManager.CurrentInstance.DocUserSettings.UserTempFolder,
                Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + 
                    Path.DirectorySeparatorChar + "DocumentClient" + 
                    Path.DirectorySeparatorChar + "Watcher" +
                    Path.DirectorySeparatorChar + "Complete"
            };

            for (int i = 0; i < foldersToPurge.Length; i++)
            {
                DirectoryInfo di = new DirectoryInfo(foldersToPurge[i]);

                if (di.Exists == true)
                {
                    // Deletes the whole folder, the folder itself included, to the Recycle Bin. A
                    // dialog appears only on errors. Folders that do not exist are skipped, and
                    // none are recreated here.
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(foldersToPurge[i],
                                                Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                                                Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                }
            }
        }

        /// <summary>
        /// Syncronizes all the uploading and downloading files with the server.
        /// </summary>
        public static void SyncronizeDocuments()
        {
            SynchronizationDialog sd;
            MetadataEntityList metaList = null;
            try
            {
                // The sync dialog is built once, and the same instance is shown again on each pass
                // of the loop.
                sd = new SynchronizationDialog(metaList);
                bool result = true;
                do
                {
                    // Reset before each showing, so a request for details from an earlier pass
                    // cannot repeat the loop by itself.
                    sd.ShowDetails = false;
                    sd.ShowDialog();
                    if (sd.ShowDetails)
                    {
                        // The loop repeats only when the user asked for details, the details
                        // dialog returned OK and it produced a non-empty updated list. Any other
                        // outcome ends the loop.
                        DocumentSynchronize ds = new DocumentSynchronize(sd.DocumentErrorList);
                        if (ds.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            metaList = ds.UpdatedDocumentList;
                            if (metaList == null || metaList.Count <= 0)
                                result = false;
                            else
                                result = true;
                        }
                        else
                            result = false;
                    }
                    else
                        result = false;
                } while (result);
            }
            catch (Exception ex)
            {
                // Any exception from either dialog is logged and not rethrown.
                LogFunctions.WriteLog(ex);
            }
        }

        # endregion

        #region Protected Methods

        /// <summary>
        /// Raises the <see cref="DirectEditing"/> event.
        /// </summary>
        protected virtual void OnDirectEdit(object sender, DirectEditCompleteArgs e)
        {
            // Handlers receive only FinalMetadata, not the args object. Nothing is raised when no
            // handler is subscribed.
            if (this.DirectEditing != null)
            {
                this.DirectEditing(sender, e.FinalMetadata);
            }
        }

        /// <summary>
        /// Raises the <see cref="DirectEditComplete"/> event.
        /// </summary>
        protected virtual void OnDirectEditComplete(object sender, DirectEditCompleteArgs e)
        {
            if (this.DirectEditComplete != null)
            {
                // The sender is passed through unchanged. From the check-in and exit handlers,
                // that is the editor process.
                this.DirectEditComplete(sender, e.FinalMetadata);
            }
        }

        # endregion
    }
}
