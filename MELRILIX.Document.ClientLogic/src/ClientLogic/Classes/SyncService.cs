/*
 * Keeps a per-user XML cache of offices, companies, clients and client templates in step with the
 * document service. RefreshClientList holds a session-wide named mutex and makes sure a session
 * exists. It then loads the local file when offline, rebuilds the whole file when there is no
 * previous sync time or no file, or otherwise applies changes fetched since the last sync.
 * Incremental changes flow through ProcessSingleClient, GetCompanyRow and ProcessClientRow into
 * one clientListCache dataset. RemoveUnsubscribedCompanies prunes companies the server no longer
 * returns, and SaveClientList writes the dataset back and publishes it as
 * UserSessionManager.ClientList. Because the class derives from MarshalByRefObject, callers in
 * another application domain use it through a proxy.
 */
using System;
using System.Collections.Generic;
using MELRILIX.Document.ClientLogic.DataSets.clientListCacheTableAdapters;
using MELRILIX.Document.Services.Entity;
using System.Data;
using System.IO;
using System.Threading;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.PfxDocument.Classes;
using System.Xml;

namespace MELRILIX.Document.ClientLogic.Classes
{
    public class SyncService : MarshalByRefObject, ISyncService
    {
        /// <summary>
        /// Named mutex shared by every process in the same logon session (the Local\ prefix), so
        /// only one refresh at a time reads and rewrites the client list file. It stays null if
        /// creation fails in the static constructor.
        /// </summary>
        private static Mutex synclock;
        private static string mutexName = @"Local\DocumentApplicationSyncMutex";

        /// <summary>
        /// Runs once per application domain before first use; a failure is only logged.
        /// </summary>
        static SyncService()
        {
            try
            {
                synclock = new Mutex(false, mutexName);
            }
            catch (Exception e)
            {
                LogFunctions.WriteLog(e);
            }
        }

        /// <summary>
        /// Closes this process's handle to the shared mutex; RefreshClientList waits on synclock,
        /// so this belongs at shutdown.
        /// </summary>
        public static void DisposeMutex()
        {
            if (synclock != null)
            {
                synclock.Close();
            }
        }        

        /// <summary>
        /// Blocks until the shared mutex is free, then synchronizes the local client list. Every
        /// exception is logged rather than thrown, and the finally block releases the mutex on each
        /// path, including the early offline returns.
        /// </summary>
        public void RefreshClientList()
        {            
            try
            {
                try
                {
                    // An AbandonedMutexException means a previous holder exited without releasing;
                    // the wait still grants ownership to this thread, so proceeding is valid and
                    // the release in finally still matches.
                    synclock.WaitOne();
                }
                catch (AbandonedMutexException)
                {
                    // Do Nothing
                }

                // With no session, one is started; if login still fails or the service is
                // unreachable, the existing local file is loaded instead and no server data is
                // fetched.
                if (!UserSessionManager.CurrentInstance.IsUserLoggedIn)
                {
                    UserSessionManager.CurrentInstance.StartUserSession();
                    if (!UserSessionManager.CurrentInstance.IsUserLoggedIn ||
                        !UserSessionManager.CurrentInstance.DocService.IsAvailable())
                    {
                        LogFunctions.WriteLog("RefreshClientList Exited: User not logged in / Application in offline mode");
                        LoadClientList();
                        return;
                    }
                }
                else if (!UserSessionManager.CurrentInstance.DocService.IsAvailable())
                {
                    LogFunctions.WriteLog("RefreshClientList Exited: Application in offline mode");
                    LoadClientList();
                    return;
                }

                // Read before any server call; DateTime.MinValue means no sync has been recorded
                // and forces the full rebuild below.
                DateTime lastSyncTime = SyncHelper.GetLastSyncTime();

                string clientListPath = GetClientListPath();
                try
                {
                    // Failures here are logged and ignored so the client list refresh still
                    // proceeds.
                    UserSessionManager.CurrentInstance.DocService.SyncXmlData(null);
                }
                catch (Exception ex)
                {
                    LogFunctions.WriteLog(ex);
                }
                //if last sync was null create a new copy of client list.
                if (lastSyncTime == DateTime.MinValue || !System.IO.File.Exists(clientListPath))
                {
                    // Full rebuild: CreateClientListXml writes a new file and CacheClientList
                    // reloads it into UserSessionManager.ClientList; this branch itself does not
                    // call UpdateSyncTime.
                    DocumentClientFunctions docFunctions = new DocumentClientFunctions();
                    docFunctions.CreateClientListXml();
                    UserSessionManager.CurrentInstance.CacheClientList();
                }
                else
                {
                    //decrement lastSyncTime by 1 minute to cover boundary gap
                    lastSyncTime = lastSyncTime.AddMinutes(-1);

                    // Captured before any fetch, so server changes made while the loop runs fall
                    // after the saved time and are fetched again next run. Example: a last sync of
                    // 10:00 queries from 09:59 because of the one-minute overlap, and the time
                    // saved is the moment this line ran.
                    DateTime currentSyncTime = DateTime.Now;
                    // The incremental path edits a fresh copy read from disk, not the in-memory
                    // UserSessionManager.ClientList; SaveClientList swaps the result in at the
                    // end.
                    clientListCache currentLocalCache = new clientListCache();
                    currentLocalCache.ReadXml(clientListPath);

                    // Offices come only from the local file, so an incremental sync adds no new
                    // offices.
                    foreach (clientListCache.OfficeRow officeRow in currentLocalCache.Office.Rows)
                    {
                        //if there are some new clients added get those clients
                        ClientEntityList clientList = UserSessionManager.CurrentInstance.DocService.GetClients(officeRow.OfficeID, lastSyncTime);

                        // Each client carries a State that ProcessSingleClient acts on.
                        foreach (ClientEntity client in clientList)
                        {
                            ProcessSingleClient(currentLocalCache, officeRow, client);
                        }

                        // Organizations the cache lacks for this office are added here, and for
                        // each one all its clients are fetched without the time filter.
                        OrganizationEntityList organizations = UserSessionManager.CurrentInstance.DocService.GetOrganizations(officeRow.OfficeID);
                        foreach (OrganizationEntity oe in organizations)
                        {
                            // Quotes in the organization code are doubled by EscapeFilterValue so
                            // the filter string stays well-formed.
                            DataRow[] drow = currentLocalCache.Company.Select(" OfficeID = '" + officeRow.OfficeID + "' AND CompanyID = '" + EscapeFilterValue(oe.OrganizationCode) + "'");
                            if (drow.Length == 0)
                            {
                                clientListCache.CompanyRow companyRow = currentLocalCache.Company.NewCompanyRow();
                                companyRow.CompanyID = oe.OrganizationCode;
                                companyRow.CompanyName = oe.OrganizationName;
                                companyRow.OfficeID = officeRow.OfficeID;
                                companyRow.OfficeRow = officeRow;
                                companyRow.CheckOutRetentionDays = oe.CheckoutRetentionDays;
                                companyRow.ClassCode = oe.ClassCode;
                                companyRow.CurrentYear = oe.CurrentYear;
                                companyRow.EditExpiration = oe.EditExpiration;
                                companyRow.FolderCode = oe.FolderCode;
                                companyRow.MapClientFolderWithYear = oe.MapClientFolderWithYear;
                                companyRow.MappingFolderName = oe.MappingFolderName;
                                companyRow.MappingYear = oe.MappingYear;
                                companyRow.OrganizationTemplates = oe.OrganizationTemplates;
                                companyRow.PermanentFolderName = oe.PermanentFolderName;
                                companyRow.ShowCaseware = oe.ShowCaseware;
                                companyRow.SubClassCode = oe.SubClassCode;
                                companyRow.TotalClients = oe.TotalClients;
                                currentLocalCache.Company.AddCompanyRow(companyRow);
                                currentLocalCache.Company.AcceptChanges();

                                clientList = UserSessionManager.CurrentInstance.DocService.GetClients(officeRow.OfficeID, oe.OrganizationCode, string.Empty, string.Empty);

                                foreach (ClientEntity client in clientList)
                                {
                                    // State is forced to Add so no client in this full list is
                                    // treated as a deletion; each one is inserted or updated.
                                    client.State = ClientState.Add;
                                    ProcessSingleClient(currentLocalCache, officeRow, client);
                                }
                            }
                        }
                    }

                    // Runs after all offices, so companies missing from the server, and their
                    // clients, are marked deleted before the Client table is committed.
                    RemoveUnsubscribedCompanies(currentLocalCache);
                    // Commits client inserts, updates and deletions; rows marked deleted by
                    // ProcessSingleClient and RemoveUnsubscribedCompanies leave the table here.
                    currentLocalCache.Client.AcceptChanges();

                    // Saves the time captured before fetching, not the current time.
                    SyncHelper.UpdateSyncTime(currentSyncTime);

                    SaveClientList(currentLocalCache);
                }

            }
            catch (Exception exception)
            {
                LogFunctions.WriteLog(exception);
            }
            finally
            {
                synclock.ReleaseMutex();
            }
            
        }

        /// <summary>
        /// Processes the single client based on the state the client is in.
        /// </summary>
        private void ProcessSingleClient(clientListCache currentLocalCache, clientListCache.OfficeRow officeRow, ClientEntity client)
        {
            // Add and Update share one path: a row with the same ClientGuid is overwritten in
            // place, otherwise a new row is appended. When GetCompanyRow returns null because the
            // server has no matching organization, the client is skipped.
            if (client.State == ClientState.Add || client.State == ClientState.Update)
            {
                clientListCache.CompanyRow companyRow = GetCompanyRow(client.OrganizationCode, officeRow, currentLocalCache);
                DataRow[] drow = currentLocalCache.Client.Select("ClientGuid = '" + client.ClientGuid + "'");
                if (drow.Length > 0 && companyRow != null)
                {
                    ProcessClientRow(client, drow[0] as clientListCache.ClientRow, companyRow, currentLocalCache);
                }
                else
                {
                    if (companyRow != null)
                    {
                        clientListCache.ClientRow newClientRow = currentLocalCache.Client.NewClientRow();
                        ProcessClientRow(client, newClientRow, companyRow, currentLocalCache);
                        currentLocalCache.Client.AddClientRow(newClientRow);
                    }
                }
            }
            else if (client.State == ClientState.Delete)
            {
                // Delete only marks the row; it is removed when RefreshClientList calls
                // Client.AcceptChanges. A client not in the cache is ignored, as is any other
                // state.
                DataRow[] drow = currentLocalCache.Client.Select("ClientGuid = '" + client.ClientGuid + "'");
                if (drow.Length > 0)
                {
                    drow[0].Delete();
                }
            }
        }
        
        /// <summary>
        /// Gets the File Path of the Client List.
        /// </summary>
        /// <returns>Full File Path of Client List.</returns>
        private string GetClientListPath()
        {            
            //Get the name of the file
            string xmlFileName = UserSessionManager.CurrentInstance.DocUserSettings.ClientListFileName != null ? UserSessionManager.CurrentInstance.DocUserSettings.ClientListFileName : "ClientList.xml";

            //Get the fully qualified path of the file.
            string xmlFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                Path.DirectorySeparatorChar + "DocumentClient" +
                Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId +
                Path.DirectorySeparatorChar + xmlFileName;

            // Resolves to the Personal folder, then DocumentClient, the user id and the file name
            // (default ClientList.xml); UserSessionManager.CacheClientList builds the same path
            // and both must change together. DocService.CurrentUser must be non-null.
            return xmlFilePath;
        }

        /// <summary>
        /// Loads the Client List from local XML file.
        /// </summary>
        private void LoadClientList()
        {
            // Offline fallback that reloads the existing file into the shared cache. Checking
            // existence first keeps CacheClientList from calling CreateClientListXml; with no file
            // the in-memory list is left as it is.
            try
            {
                string xmlFilePath = GetClientListPath();

                if (System.IO.File.Exists(xmlFilePath))
                {
                    UserSessionManager.CurrentInstance.CacheClientList();
                }
            }
            catch (Exception exception)
            {
                LogFunctions.WriteLog(exception, false);
            }
        }


        /// <summary>
        /// Deletes the Client List XML file.
        /// </summary>
        public void DeleteClientListXml()
        {
            //Get the name of the file
            string xmlFilePath = GetClientListPath();

            //Delete the file if it exists
            if (File.Exists(xmlFilePath))
            {
                // Attributes are reset to Normal first because FileInfo.Delete fails on a
                // read-only file.
                FileInfo finfo = new FileInfo(xmlFilePath);
                if (finfo.Exists)
                {
                    finfo.Attributes = FileAttributes.Normal;
                    finfo.Delete();
                }
            }
            
        }

        /// <summary>
        /// Replaces the file by deleting it and writing the dataset anew, creating the per-user
        /// folder when missing. WriteSchema embeds the schema so a later ReadXml restores the typed
        /// tables. Only IOException is caught here; other errors reach the handler in
        /// RefreshClientList. ClientList is replaced even when the write raised an IOException.
        /// </summary>
        private void SaveClientList(clientListCache dataset)
        {
            string xmlFilePath = GetClientListPath();

            DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(xmlFilePath));
            FileInfo tempFileInfo = new FileInfo(xmlFilePath);
            if (tempFileInfo.Exists)
            {
                tempFileInfo.Attributes = FileAttributes.Normal;
                tempFileInfo.Delete();
            }

            if (!directoryInfo.Exists)
                directoryInfo.Create();
            try
            {
                dataset.WriteXml(xmlFilePath, XmlWriteMode.WriteSchema);
            }
            catch (IOException exception)
            {
                LogFunctions.WriteLog(exception, true);
            }
            UserSessionManager.ClientList = dataset;
        }

        /// <summary>
        /// Copies the client entity into the row and links it to a template row shared by clients
        /// of the same company with identical template XML; it makes one GetClientTemplate call per
        /// client.
        /// </summary>
        private void ProcessClientRow(ClientEntity client, clientListCache.ClientRow clientRow, clientListCache.CompanyRow company, clientListCache currentLocalCache)
        {
            clientRow.ClientGuid = client.ClientGuid;
            clientRow.ClientID = client.ClientId;
            clientRow.ClientName = client.ClientName;
            clientRow.CompanyID = client.OrganizationCode;
            clientRow.CompanyRow = company;
            clientRow.CompanyRowID = company.CompanyRowID;
            XmlDocument clietnTemplate = new XmlDocument();
            clietnTemplate.LoadXml(UserSessionManager.CurrentInstance.DocService.GetClientTemplate(company.OfficeID,client.ClientGuid, client.ClientName));
            XmlDocument tempXmldoc = new XmlDocument();
            // The server's inner XML is wrapped again under a fixed ClientTemplate root, so the
            // stored string and the match below do not depend on the server's root element name.
            tempXmldoc.AppendChild(tempXmldoc.CreateElement("ClientTemplate"));
            tempXmldoc.DocumentElement.InnerXml = clietnTemplate.DocumentElement.InnerXml;
            // Templates are compared as strings, so two that differ only in whitespace or
            // attribute order get separate rows.
            DataRow[] drow = currentLocalCache.CompanyTemplates.Select("Template = '" + EscapeFilterValue(tempXmldoc.OuterXml) + "' AND CompanyRowID = '" + company.CompanyRowID + "'");
            if (drow.Length > 0)
            {
                clientRow.CompanyTemplatesRow = drow[0] as clientListCache.CompanyTemplatesRow;
                clientRow.TemplateCode = (drow[0] as clientListCache.CompanyTemplatesRow).TemplateCode;
            }
            else
            {
                // No match, so a new template row for this company is created and the client
                // points at it; later clients with the same XML then match it in the Select above.
                clientListCache.CompanyTemplatesRow newCompanyTemplateRow = currentLocalCache.CompanyTemplates.NewCompanyTemplatesRow();
                newCompanyTemplateRow.CompanyRow = company;
                newCompanyTemplateRow.CompanyRowID = company.CompanyRowID;
                newCompanyTemplateRow.Template = tempXmldoc.OuterXml;
                clientRow.CompanyTemplatesRow = newCompanyTemplateRow;
                clientRow.TemplateCode = newCompanyTemplateRow.TemplateCode;
                currentLocalCache.CompanyTemplates.AddCompanyTemplatesRow(newCompanyTemplateRow);
                currentLocalCache.CompanyTemplates.AcceptChanges();
            }
            clientRow.HasPortal = client.HasPortal;
        }

        /// <summary>
        /// Looks the organization up in the cache by CompanyID and OfficeID. On a miss it asks the
        /// server for the office's organizations, adds the first one whose code matches ignoring
        /// case, and returns it. It returns null when none matches.
        /// </summary>
        private clientListCache.CompanyRow GetCompanyRow(string organizationCode, clientListCache.OfficeRow officeRow, clientListCache currentLocalCache)
        {
            DataRow[] drow = currentLocalCache.Company.Select("CompanyID = '" + EscapeFilterValue(organizationCode) + "' AND OfficeID = '" + officeRow.OfficeID + "'");
            clientListCache.CompanyRow companyRow = null;
            if (drow.Length > 0)
            {
                companyRow = drow[0] as clientListCache.CompanyRow;
            }
            else
            {
                OrganizationEntityList organizations = UserSessionManager.CurrentInstance.DocService.GetOrganizations(officeRow.OfficeID);
                foreach (OrganizationEntity oe in organizations)
                {
                    if (String.Compare(oe.OrganizationCode, organizationCode, true) == 0)
                    {
                        companyRow = currentLocalCache.Company.NewCompanyRow();
                        companyRow.CompanyID = oe.OrganizationCode;
                        companyRow.CompanyName = oe.OrganizationName;
                        companyRow.OfficeID = officeRow.OfficeID;
                        companyRow.OfficeRow = officeRow;
                        companyRow.CheckOutRetentionDays = oe.CheckoutRetentionDays;
                        companyRow.ClassCode = oe.ClassCode;
                        companyRow.CurrentYear = oe.CurrentYear;
                        companyRow.EditExpiration = oe.EditExpiration;
                        companyRow.FolderCode = oe.FolderCode;
                        companyRow.MapClientFolderWithYear = oe.MapClientFolderWithYear;
                        companyRow.MappingFolderName = oe.MappingFolderName;
                        companyRow.MappingYear = oe.MappingYear;
                        companyRow.OrganizationTemplates = oe.OrganizationTemplates;
                        companyRow.PermanentFolderName = oe.PermanentFolderName;
                        companyRow.ShowCaseware = oe.ShowCaseware;
                        companyRow.SubClassCode = oe.SubClassCode;
                        companyRow.TotalClients = oe.TotalClients;
                        currentLocalCache.Company.AddCompanyRow(companyRow);
                        currentLocalCache.Company.AcceptChanges();
                        break;
                    }
                }
            }
            return companyRow;
        }

        /// <summary>
        /// Makes one GetOrganizations call per office and deletes each cached company whose
        /// CompanyID is not in that list, along with every client row that points at it. If the
        /// server returns an empty list for an office, all of that office's companies and clients
        /// are deleted.
        /// </summary>
        private void RemoveUnsubscribedCompanies(clientListCache currentLocalCache)
        {
            foreach (clientListCache.OfficeRow officeRow in currentLocalCache.Office)
            {
                //get all organizations for the current office
                OrganizationEntityList organizations = UserSessionManager.CurrentInstance.DocService.GetOrganizations(officeRow.OfficeID);

                //get all existing organizations of the current office
                DataRow[] drow = currentLocalCache.Company.Select(" OfficeID = '" + officeRow.OfficeID + "'");
                foreach (DataRow dr in drow)
                {
                    //determine if the current office is still on the server
                    clientListCache.CompanyRow companyRow = (clientListCache.CompanyRow)dr;
                    if (!HasCompanySubscribed(organizations, companyRow.CompanyID))
                    {
                        // Client rows are marked deleted before their company row.
                        DataRow[] clientRow = currentLocalCache.Client.Select(" CompanyRowID = " + companyRow.CompanyRowID);
                        foreach (DataRow cr in clientRow)
                        {
                            //delete clients associated with that organization
                            clientListCache.ClientRow tempClientRow = (clientListCache.ClientRow)cr;
                            tempClientRow.Delete();
                        }
                        //now delete the organization
                        companyRow.Delete();
                    }
                }
            }
            // Commits company deletions only; client deletions stay pending until the caller
            // commits the Client table.
            currentLocalCache.Company.AcceptChanges();
        }

        /// <summary>
        /// Linear, case-insensitive search, so "abc" matches "ABC"; an empty list yields false.
        /// </summary>
        private bool HasCompanySubscribed(OrganizationEntityList companies, string organizationCode)
        {
            foreach (OrganizationEntity oe in companies)
            {
                if (String.Compare(oe.OrganizationCode, organizationCode, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Doubles single quotes for string literals in DataTable.Select filters, so a'b becomes
        /// a''b; null is returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        public void ActivateApplication()
        {
        }
    }
}
