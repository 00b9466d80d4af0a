/*
 * Keeps a local client list of accounts, offices, companies, clients, client groups and company
 * templates in step with the document service, then saves it to disk and back into the session.
 * The parameterless Get methods, GetClientsForClientList and GetClientGroupsForClientList(company)
 * each start by copying UserSessionManager.ClientList into the shared field clTemp. They then
 * remove cached rows the service no longer returns and add rows it newly returns. The AccountRow
 * and OfficeRow overloads take no copy and work on whatever clTemp already holds, so they only
 * make sense after a copying call. New accounts cascade into offices, new offices into companies,
 * and new companies into clients and client groups. Nothing reaches the session or the file until
 * CommitCacheChanges runs, and starting another copying call before then discards the uncommitted
 * edits.
 */
using System;

using System.Data;
using System.Xml;
using System.IO;

using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;

namespace DocumentServiceNotify
{
    class ClientListCacheAgent
    {
        /// <summary>
        /// Working copy shared by every method and replaced by each copying call; it is null until
        /// one of those runs, and CommitCacheChanges reads it, so a copying sync must come first.
        /// </summary>
        private clientListCache clTemp;
        public ClientListCacheAgent()
        {
        }
        /// <summary>
        /// Reconciles the cached Account table with the service's account list. It returns true
        /// whenever it finishes; no path here returns false.
        /// </summary>
        public Boolean GetAccountsForClientList()
        {
            clTemp = null;
            // DataSet.Copy gives a separate set of tables and rows, so the edits below stay out of
            // the session's live list until CommitCacheChanges swaps it in.
            clTemp = (clientListCache)UserSessionManager.ClientList.Copy();
            // Fetched once and reused by both passes, so removal and addition judge against the
            // same server snapshot.
            AccountEntityList docAccountList = UserSessionManager.CurrentInstance.DocService.GetAccounts();
            clientListCache.AccountRow[] docCL_Accounts;
            //first remove any removed accounts from the local cache
            docCL_Accounts = (clientListCache.AccountRow[])clTemp.Account.Select();
            // Select() returned a standalone array, so rows can be removed from the table inside
            // this loop without shifting the index. Example: cached accounts 1, 2, 3 against
            // server accounts 2, 3, 4 removes 1 here and adds 4 in the loop further down.
            for (int iAccount = 0; iAccount < docCL_Accounts.Length; iAccount++)
            {
                // Set when any server account has the same id; the loop does not stop at the first
                // match. An empty server list leaves every flag false and so removes every cached
                // account.
                Boolean bFount = false;
                foreach (AccountEntity docAccount in docAccountList)
                {
                    if (docAccount.AccountId == docCL_Accounts[iAccount].AccountID)
                    {
                        bFount = true;
                    }
                }
                if (!bFount)
                {
                    //document account no longer exists, remove the local account
                    clTemp.Account.RemoveAccountRow(docCL_Accounts[iAccount]);
                }
            }
            docCL_Accounts = null;
            //check for new accounts on the document server
            foreach (AccountEntity docAccount in docAccountList)
            {
                // One filtered lookup per server account; zero matches means the account is new to
                // the cache.
                docCL_Accounts = (clientListCache.AccountRow[])clTemp.Account.Select("AccountID = '" + docAccount.AccountId + "'");
                if (docCL_Accounts.Length <= 0)
                {
                    // The new row is filled only from the server's AccountId and FirmName.
                    clientListCache.AccountRow accountRow = clTemp.Account.NewAccountRow();
                    accountRow.AccountID = docAccount.AccountId;
                    accountRow.FirmName = docAccount.FirmName;
                    clTemp.Account.AddAccountRow(accountRow);
                    // AcceptChanges commits the added row so its RowState is Unchanged before the
                    // nested office sync attaches child rows to it.
                    clTemp.Account.AcceptChanges();
                    //Since this is a new account, get the offices for this account so they are
                    //not added in later and slow down the notification process
                    GetOfficesForClientList(accountRow);
                }
            }
            // Reaching this line always yields true.
            return true;
        }
        /// <summary>
        /// Runs the same remove-then-add reconciliation one level down, over every cached account,
        /// with one GetOffices service request per account.
        /// </summary>
        public Boolean GetOfficesForClientList()
        {
            clTemp = null;
            // Fresh copy, so any earlier uncommitted work in clTemp is dropped here.
            clTemp = (clientListCache)UserSessionManager.ClientList.Copy();
            OfficeEntityList docOfficeEntityList;
            clientListCache.OfficeRow[] docCL_Offices;
            foreach (clientListCache.AccountRow accountRow in clTemp.Account)
            {
                docOfficeEntityList = UserSessionManager.CurrentInstance.DocService.GetOffices(accountRow.AccountID);
                // Cached offices are restricted to this account, so an office is only judged
                // missing against its own account's server list.
                docCL_Offices = (clientListCache.OfficeRow[])clTemp.Office.Select("AccountID = '" + accountRow.AccountID + "'");
                for (int iOffice = 0; iOffice < docCL_Offices.Length; iOffice++)
                {
                    Boolean bFound = false;
                    foreach (OfficeEntity docOffice in docOfficeEntityList)
                    {
                        // Offices are matched on OfficeID alone.
                        if (docOffice.OfficeId == docCL_Offices[iOffice].OfficeID)
                        {
                            bFound = true;
                        }
                    }
                    if (!bFound)
                    {
                        //document office no longer exists, remove the local office and related rows
                        clientListCache.CompanyRow[] docCL_Companys = (clientListCache.CompanyRow[])clTemp.Company.Select("OfficeID = '" + docCL_Offices[iOffice].OfficeID + "'");
                        for (int iCompany = 0; iCompany < docCL_Companys.Length; iCompany++)
                        {
                            // All clients whose CompanyRowID points at this company go, whatever
                            // their name.
                            clientListCache.ClientRow[] docCL_Clients = (clientListCache.ClientRow[])clTemp.Client.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                            foreach (clientListCache.ClientRow docCL_Client in docCL_Clients)
                            {
                                clTemp.Client.RemoveClientRow(docCL_Client);
                            }
                            // Client groups of the same company are removed next.
                            clientListCache.ClientGroupRow[] docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                            foreach (clientListCache.ClientGroupRow docCL_ClientGroup in docCL_ClientGroups)
                            {
                                clTemp.ClientGroup.RemoveClientGroupRow(docCL_ClientGroup);
                            }
                            // Then the company's template rows, after the clients that referred to
                            // them are already gone.
                            clientListCache.CompanyTemplatesRow[] docCL_CompanyTemplates = (clientListCache.CompanyTemplatesRow[])clTemp.CompanyTemplates.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                            foreach (clientListCache.CompanyTemplatesRow docCL_CompanyTemplate in docCL_CompanyTemplates)
                            {
                                clTemp.CompanyTemplates.RemoveCompanyTemplatesRow(docCL_CompanyTemplate);
                            }
                        }
                        // The office row goes last, after all three child tables of its companies
                        // have been cleared.
                        clTemp.Office.RemoveOfficeRow(docCL_Offices[iOffice]);
                    }
                }
                docCL_Offices = null;
                //check for new offices on the document server
                foreach (OfficeEntity docOffice in docOfficeEntityList)
                {
                    // This lookup is by OfficeID across all accounts, not just the current one, so
                    // an id already cached under any account counts as present and is not added
                    // again.
                    docCL_Offices = (clientListCache.OfficeRow[])clTemp.Office.Select("OfficeID = '" + docOffice.OfficeId + "'");
                    if (docCL_Offices.Length <= 0)
                    {
                        clientListCache.OfficeRow docCL_Office = clTemp.Office.NewOfficeRow();
                        // Both the AccountID column and the typed parent AccountRow are set to the
                        // account being walked.
                        docCL_Office.AccountID = accountRow.AccountID;
                        docCL_Office.AccountRow = accountRow;
                        docCL_Office.OfficeID = docOffice.OfficeId;
                        docCL_Office.OfficeName = docOffice.OfficeName;
                        // DocumentURL is copied from the server only when the office is created;
                        // existing office rows are not refreshed by this loop.
                        docCL_Office.DocumentURL = docOffice.DocumentUrl;
                        clTemp.Office.AddOfficeRow(docCL_Office);
                        // Committed before the company sync below so the new office is an
                        // Unchanged row when companies are attached to it.
                        clTemp.Office.AcceptChanges();
                        //Since this is a new office, get the companies for this office so they are
                        //not added in later and slow down the notification process
                        GetCompaniesForClientList(docCL_Office);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Per-account variant used by GetAccountsForClientList for a freshly added account. It
        /// takes no copy, so it extends the clTemp that caller already holds. When no cached office
        /// carries this AccountID, the removal loop does nothing and every server office is added.
        /// </summary>
        public Boolean GetOfficesForClientList(clientListCache.AccountRow account)
        {
            OfficeEntityList docOfficeEntityList = UserSessionManager.CurrentInstance.DocService.GetOffices(account.AccountID);
            // Same account-scoped local lookup as the parameterless method, but for the single
            // account passed in.
            clientListCache.OfficeRow[] docCL_Offices = (clientListCache.OfficeRow[])clTemp.Office.Select("AccountID = '" + account.AccountID + "'");
            for (int iOffice = 0; iOffice < docCL_Offices.Length; iOffice++)
            {
                Boolean bFound = false;
                foreach (OfficeEntity docOffice in docOfficeEntityList)
                {
                    if (docOffice.OfficeId == docCL_Offices[iOffice].OfficeID)
                    {
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    //document office no longer exists, remove the local office and related rows
                    clientListCache.CompanyRow[] docCL_Companys = (clientListCache.CompanyRow[])clTemp.Company.Select("OfficeID = '" + docCL_Offices[iOffice].OfficeID + "'");
                    for (int iCompany = 0; iCompany < docCL_Companys.Length; iCompany++)
                    {
                        clientListCache.ClientRow[] docCL_Clients = (clientListCache.ClientRow[])clTemp.Client.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                        foreach (clientListCache.ClientRow docCL_Client in docCL_Clients)
                        {
                            clTemp.Client.RemoveClientRow(docCL_Client);
                        }
                        clientListCache.ClientGroupRow[] docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                        foreach (clientListCache.ClientGroupRow docCL_ClientGroup in docCL_ClientGroups)
                        {
                            clTemp.ClientGroup.RemoveClientGroupRow(docCL_ClientGroup);
                        }
                        clientListCache.CompanyTemplatesRow[] docCL_CompanyTemplates = (clientListCache.CompanyTemplatesRow[])clTemp.CompanyTemplates.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                        foreach (clientListCache.CompanyTemplatesRow docCL_CompanyTemplate in docCL_CompanyTemplates)
                        {
                            clTemp.CompanyTemplates.RemoveCompanyTemplatesRow(docCL_CompanyTemplate);
                        }
                    }
                    // Removed after its companies' clients, groups and templates, as in the
                    // parameterless method.
                    clTemp.Office.RemoveOfficeRow(docCL_Offices[iOffice]);
                }
            }
            docCL_Offices = null;
            //check for new offices on the document server
            foreach (OfficeEntity docOffice in docOfficeEntityList)
            {
                // Global OfficeID lookup again, so offices already cached under another account
                // are skipped.
                docCL_Offices = (clientListCache.OfficeRow[])clTemp.Office.Select("OfficeID = '" + docOffice.OfficeId + "'");
                if (docCL_Offices.Length <= 0)
                {
                    clientListCache.OfficeRow docCL_Office = clTemp.Office.NewOfficeRow();
                    docCL_Office.AccountID = account.AccountID;
                    // Links the new office to the caller's AccountRow, which is a row of clTemp as
                    // long as the caller passed one from it.
                    docCL_Office.AccountRow = account;
                    docCL_Office.OfficeID = docOffice.OfficeId;
                    docCL_Office.OfficeName = docOffice.OfficeName;
                    docCL_Office.DocumentURL = docOffice.DocumentUrl;
                    clTemp.Office.AddOfficeRow(docCL_Office);
                    clTemp.Office.AcceptChanges();
                    //Since this is a new office, get the companies for this office so they are
                    //not added in later and slow down the notification process
                    GetCompaniesForClientList(docCL_Office);
                }
            }
            return true;
        }
        /// <summary>
        /// Reconciles companies for every cached office against GetOrganizations, one service
        /// request per office.
        /// </summary>
        public Boolean GetCompaniesForClientList()
        {
            clTemp = null;
            clTemp = (clientListCache)UserSessionManager.ClientList.Copy();
            OrganizationEntityList docOrgEntityList;
            clientListCache.CompanyRow[] docCL_Companys;
            foreach (clientListCache.OfficeRow docCL_Offices in clTemp.Office)
            {
                // Server organizations for this office; their OrganizationCode is compared with
                // the cached CompanyID.
                docOrgEntityList = UserSessionManager.CurrentInstance.DocService.GetOrganizations(docCL_Offices.OfficeID);
                // Only companies of the current office are candidates for removal.
                docCL_Companys = (clientListCache.CompanyRow[])clTemp.Company.Select("OfficeID = '" + docCL_Offices.OfficeID + "'");
                for (int iCompany = 0; iCompany < docCL_Companys.Length; iCompany++)
                {
                    Boolean bFound = false;
                    foreach (OrganizationEntity docOrg in docOrgEntityList)
                    {
                        // Key comparison: server OrganizationCode against cached CompanyID; the
                        // loop keeps scanning after a match.
                        if (docOrg.OrganizationCode == docCL_Companys[iCompany].CompanyID)
                        {
                            bFound = true;
                        }
                    }
                    if (!bFound)
                    {
                        //document company no longer exists, remove the local company and related rows
                        clientListCache.ClientRow[] docCL_Clients = (clientListCache.ClientRow[])clTemp.Client.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                        // A vanished company loses its clients, then its client groups, then its
                        // templates, all selected by CompanyRowID.
                        foreach (clientListCache.ClientRow docCL_Client in docCL_Clients)
                        {
                            clTemp.Client.RemoveClientRow(docCL_Client);
                        }
                        // Client groups are selected by the same CompanyRowID as the clients
                        // above.
                        clientListCache.ClientGroupRow[] docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                        foreach (clientListCache.ClientGroupRow docCL_ClientGroup in docCL_ClientGroups)
                        {
                            clTemp.ClientGroup.RemoveClientGroupRow(docCL_ClientGroup);
                        }
                        // Template rows are removed only after the clients that reference them.
                        clientListCache.CompanyTemplatesRow[] docCL_CompanyTemplates = (clientListCache.CompanyTemplatesRow[])clTemp.CompanyTemplates.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                        foreach (clientListCache.CompanyTemplatesRow docCL_CompanyTemplate in docCL_CompanyTemplates)
                        {
                            clTemp.CompanyTemplates.RemoveCompanyTemplatesRow(docCL_CompanyTemplate);
                        }
                        // The company row is removed only after all three dependant tables are
                        // cleared.
                        clTemp.Company.RemoveCompanyRow(docCL_Companys[iCompany]);
                    }
                }
                docCL_Companys = null;
                foreach (OrganizationEntity docOrg in docOrgEntityList)
                {
                    // Matches on both CompanyID and OfficeID. Example: organization code X under
                    // offices 1 and 2 yields two separate company rows, each with its own
                    // CompanyRowID.
                    docCL_Companys = (clientListCache.CompanyRow[])clTemp.Company.Select("CompanyID = '" + docOrg.OrganizationCode + "' AND OfficeID = '" + docCL_Offices.OfficeID + "'");
                    if (docCL_Companys.Length <= 0)
                    {
                        // Reached only for companies with no cached row, so the settings below are
                        // copied at creation and never refreshed for companies already cached.
                        clientListCache.CompanyRow companyRow = clTemp.Company.NewCompanyRow();
                        companyRow.CompanyID = docOrg.OrganizationCode;
                        companyRow.CompanyName = docOrg.OrganizationName;
                        companyRow.OfficeID = docCL_Offices.OfficeID;
                        // Sets the typed parent link as well as the OfficeID column.
                        companyRow.OfficeRow = docCL_Offices;
                        // From here the company settings are copied one for one from the server
                        // entity.
                        companyRow.CheckOutRetentionDays = docOrg.CheckoutRetentionDays;
                        companyRow.ClassCode = docOrg.ClassCode;
                        companyRow.CurrentYear = docOrg.CurrentYear;
                        companyRow.EditExpiration = docOrg.EditExpiration;
                        companyRow.FolderCode = docOrg.FolderCode;
                        companyRow.MapClientFolderWithYear = docOrg.MapClientFolderWithYear;
                        companyRow.MappingFolderName = docOrg.MappingFolderName;
                        companyRow.MappingYear = docOrg.MappingYear;
                        companyRow.OrganizationTemplates = docOrg.OrganizationTemplates;
                        companyRow.PermanentFolderName = docOrg.PermanentFolderName;
                        companyRow.ShowCaseware = docOrg.ShowCaseware;
                        companyRow.SubClassCode = docOrg.SubClassCode;
                        companyRow.TotalClients = docOrg.TotalClients;
                        clTemp.Company.AddCompanyRow(companyRow);
                        // Committed before the client and group syncs, which select rows by this
                        // company's CompanyRowID.
                        clTemp.Company.AcceptChanges();
                        // Passing an empty prefix makes the local filter "ClientName LIKE '%'", so
                        // all names match. That method walks every company row in clTemp, not only
                        // the new one, with one GetClients request per company each time a company
                        // is added.
                        SyncClientsForClientList(String.Empty);
                        // Groups are synced only for the new company.
                        SyncClientGroupsForClientList(companyRow);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Per-office variant used when a new office is found. It takes no copy and extends the
        /// clTemp the caller holds.
        /// </summary>
        public Boolean GetCompaniesForClientList(clientListCache.OfficeRow office)
        {
            OrganizationEntityList docOrgEntityList = UserSessionManager.CurrentInstance.DocService.GetOrganizations(office.OfficeID);
            // Cached companies of this office only; when none exist, every server organization is
            // added below.
            clientListCache.CompanyRow[] docCL_Companys = (clientListCache.CompanyRow[])clTemp.Company.Select("OfficeID = '" + office.OfficeID + "'");
            for (int iCompany = 0; iCompany < docCL_Companys.Length; iCompany++)
            {
                Boolean bFound = false;
                foreach (OrganizationEntity docOrg in docOrgEntityList)
                {
                    // Compared the same way as in the parameterless method: OrganizationCode
                    // against CompanyID.
                    if (docOrg.OrganizationCode == docCL_Companys[iCompany].CompanyID)
                    {
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    //document company no longer exists, remove the local company and related rows
                    clientListCache.ClientRow[] docCL_Clients = (clientListCache.ClientRow[])clTemp.Client.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                    foreach (clientListCache.ClientRow docCL_Client in docCL_Clients)
                    {
                        clTemp.Client.RemoveClientRow(docCL_Client);
                    }
                    clientListCache.ClientGroupRow[] docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                    foreach (clientListCache.ClientGroupRow docCL_ClientGroup in docCL_ClientGroups)
                    {
                        clTemp.ClientGroup.RemoveClientGroupRow(docCL_ClientGroup);
                    }
                    clientListCache.CompanyTemplatesRow[] docCL_CompanyTemplates = (clientListCache.CompanyTemplatesRow[])clTemp.CompanyTemplates.Select("CompanyRowID = '" + docCL_Companys[iCompany].CompanyRowID + "'");
                    foreach (clientListCache.CompanyTemplatesRow docCL_CompanyTemplate in docCL_CompanyTemplates)
                    {
                        clTemp.CompanyTemplates.RemoveCompanyTemplatesRow(docCL_CompanyTemplate);
                    }
                    // Company row removed last, after its dependants, as in the parameterless
                    // method.
                    clTemp.Company.RemoveCompanyRow(docCL_Companys[iCompany]);
                }
            }
            docCL_Companys = null;
            foreach (OrganizationEntity docOrg in docOrgEntityList)
            {
                // Same two-key lookup, CompanyID plus OfficeID, as in the parameterless method.
                docCL_Companys = (clientListCache.CompanyRow[])clTemp.Company.Select("CompanyID = '" + docOrg.OrganizationCode + "' AND OfficeID = '" + office.OfficeID + "'");
                if (docCL_Companys.Length <= 0)
                {
                    clientListCache.CompanyRow companyRow = clTemp.Company.NewCompanyRow();
                    companyRow.CompanyID = docOrg.OrganizationCode;
                    companyRow.CompanyName = docOrg.OrganizationName;
                    companyRow.OfficeID = office.OfficeID;
                    // The new company is linked to the office row passed in.
                    companyRow.OfficeRow = office;
                    companyRow.CheckOutRetentionDays = docOrg.CheckoutRetentionDays;
                    companyRow.ClassCode = docOrg.ClassCode;
                    companyRow.CurrentYear = docOrg.CurrentYear;
                    companyRow.EditExpiration = docOrg.EditExpiration;
                    companyRow.FolderCode = docOrg.FolderCode;
                    companyRow.MapClientFolderWithYear = docOrg.MapClientFolderWithYear;
                    companyRow.MappingFolderName = docOrg.MappingFolderName;
                    companyRow.MappingYear = docOrg.MappingYear;
                    companyRow.OrganizationTemplates = docOrg.OrganizationTemplates;
                    companyRow.PermanentFolderName = docOrg.PermanentFolderName;
                    companyRow.ShowCaseware = docOrg.ShowCaseware;
                    companyRow.SubClassCode = docOrg.SubClassCode;
                    companyRow.TotalClients = docOrg.TotalClients;
                    clTemp.Company.AddCompanyRow(companyRow);
                    // Committed before the nested client and group syncs select by its
                    // CompanyRowID.
                    clTemp.Company.AcceptChanges();
                    // Triggers a full client pass over every cached company, not only this one.
                    SyncClientsForClientList(String.Empty);
                    SyncClientGroupsForClientList(companyRow);
                }
            }
            return true;
        }
        /// <summary>
        /// Public client entry point: it takes a fresh copy of the session list, then runs the
        /// shared client sync on it.
        /// </summary>
        public bool GetClientsForClientList(String startingCharacter)
        {
            clTemp = null;
            clTemp = (clientListCache)UserSessionManager.ClientList.Copy();
            return SyncClientsForClientList(startingCharacter);
        }
        /// <summary>
        /// Client sync on the current clTemp, without taking a new copy.
        /// </summary>
        private bool SyncClientsForClientList(String startingCharacter)
        {
            clientListCache.ClientRow[] docCL_Clients;
            ClientEntityList docClientEntityList;
            // Single quotes are doubled so a prefix such as D' stays valid inside the filter
            // literal: "ClientName LIKE 'D''%'". A null prefix stays null, and concatenating null
            // gives an empty string, so null and "" both match every name.
            String filterCharacter = startingCharacter == null ? null : startingCharacter.Replace("'", "''");
            // One pass per cached company; removals and additions happen per company.
            foreach (clientListCache.CompanyRow docCL_Companys in clTemp.Company)
            {
                // Only cached clients of this company whose name starts with the prefix are
                // candidates for removal. Syncing with "A" therefore leaves clients starting with
                // other letters untouched.
                docCL_Clients = (clientListCache.ClientRow[])clTemp.Client.Select("CompanyRowID = '" + docCL_Companys.CompanyRowID + "' AND ClientName LIKE '" + filterCharacter + "%'");
                // The service receives the raw prefix, not the quote-doubled one, along with an
                // empty final argument.
                docClientEntityList = UserSessionManager.CurrentInstance.DocService.GetClients(docCL_Companys.OfficeID, docCL_Companys.CompanyID, startingCharacter, String.Empty);
                for (int iClient = 0; iClient < docCL_Clients.Length; iClient++)
                {
                    Boolean bFound = false;
                    foreach (ClientEntity docClient in docClientEntityList)
                    {
                        // Clients are matched on ClientGuid only.
                        if (docClient.ClientGuid == docCL_Clients[iClient].ClientGuid)
                        {
                            bFound = true;
                        }
                    }
                    if (!bFound)
                    {
                        //document client no longer exists, remove the local client
                        clTemp.Client.RemoveClientRow(docCL_Clients[iClient]);
                    }
                }
                docCL_Clients = null;
                //check for new clients on the document server
                foreach (ClientEntity docClient in docClientEntityList)
                {
                    // The existence check looks at the whole Client table, so a guid already
                    // cached under any company is not added again.
                    docCL_Clients = (clientListCache.ClientRow[])clTemp.Client.Select("ClientGuid = '" + docClient.ClientGuid + "'");
                    // Inactive clients are never added. An inactive client that is already cached
                    // stays, because the removal pass only checks whether the guid is in the
                    // server list.
                    if (docCL_Clients.Length <= 0 && docClient.IsActive)
                    {
                        clientListCache.ClientRow clientRow = clTemp.Client.NewClientRow();
                        clientRow.ClientGuid = docClient.ClientGuid;
                        clientRow.ClientID = docClient.ClientId;
                        clientRow.ClientName = docClient.ClientName;
                        clientRow.CompanyID = docClient.OrganizationCode;
                        // Sets both the typed parent link and, below, the CompanyRowID column to
                        // the company being walked.
                        clientRow.CompanyRow = docCL_Companys;
                        clientRow.CompanyRowID = docCL_Companys.CompanyRowID;
                        XmlDocument docXML = new XmlDocument();
                        // The template comes back from the service as an XML string; LoadXml
                        // throws on text that is not well-formed XML.
                        docXML.LoadXml(UserSessionManager.CurrentInstance.DocService.GetClientTemplate(docCL_Companys.OfficeID, docClient.ClientGuid, docClient.ClientName));
                        XmlDocument docXMLTemp = new XmlDocument();
                        // The template is re-rooted under a new ClientTemplate element that keeps
                        // only the inner XML of the server's root. The stored string therefore no
                        // longer depends on the server's root element name or its attributes.
                        docXMLTemp.AppendChild(docXMLTemp.CreateElement("ClientTemplate"));
                        docXMLTemp.DocumentElement.InnerXml = docXML.DocumentElement.InnerXml;
                        // Exact match on the whole serialized template within this company, with
                        // quotes doubled for the filter literal. Clients with identical templates
                        // share one CompanyTemplatesRow.
                        clientListCache.CompanyTemplatesRow[] clCompanyTemplates = (clientListCache.CompanyTemplatesRow[])clTemp.CompanyTemplates.Select("Template = '" + docXMLTemp.OuterXml.Replace("'", "''") + "' AND CompanyRowID = '" + docCL_Companys.CompanyRowID + "'");
                        if (clCompanyTemplates.Length > 0)
                        {
                            // Reuses the first matching template row and its TemplateCode.
                            clientRow.CompanyTemplatesRow = clCompanyTemplates[0];
                            clientRow.TemplateCode = clCompanyTemplates[0].TemplateCode;
                        }
                        else
                        {
                            // With no matching template in this company, a new template row is
                            // created, owned by the company.
                            clientListCache.CompanyTemplatesRow clTemplates = clTemp.CompanyTemplates.NewCompanyTemplatesRow();
                            clTemplates.CompanyRow = docCL_Companys;
                            clTemplates.CompanyRowID = docCL_Companys.CompanyRowID;
                            clTemplates.Template = docXMLTemp.OuterXml;
                            clientRow.CompanyTemplatesRow = clTemplates;
                            clientRow.TemplateCode = clTemplates.TemplateCode;
                            clTemp.CompanyTemplates.AddCompanyTemplatesRow(clTemplates);
                            // Committed before the client row that refers to it is added.
                            clTemp.CompanyTemplates.AcceptChanges();
                        }
                        // HasPortal is copied only at creation, like the other client fields.
                        clientRow.HasPortal = docClient.HasPortal;
                        clTemp.Client.AddClientRow(clientRow);
                        // Each new client is committed as soon as it is added.
                        clTemp.Client.AcceptChanges();
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Reconciles client groups for every cached company, one GetClientGroups request per
        /// company.
        /// </summary>
        public Boolean GetClientGroupsForClientList()
        {
            clTemp = null;
            clTemp = (clientListCache)UserSessionManager.ClientList.Copy();
            ClientGroupEntityList docClientGroups;
            clientListCache.ClientGroupRow[] docCL_ClientGroups;
            foreach (clientListCache.CompanyRow docCL_Companys in clTemp.Company)
            {
                docClientGroups = UserSessionManager.CurrentInstance.DocService.GetClientGroups(docCL_Companys.OfficeID, docCL_Companys.CompanyID);
                // Only groups of the current company are candidates for removal.
                docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("CompanyRowID = '" + docCL_Companys.CompanyRowID + "'");
                for (int iClientGroup = 0; iClientGroup < docCL_ClientGroups.Length; iClientGroup++)
                {
                    Boolean bFound = false;
                    foreach (ClientGroupEntity docClientGroup in docClientGroups)
                    {
                        // Groups are matched on ClientGroupGuid.
                        if (docClientGroup.ClientGroupGuid == docCL_ClientGroups[iClientGroup].ClientGroupGuid)
                        {
                            bFound = true;
                        }
                    }
                    if (!bFound)
                    {
                        //document client group no longer exists, remove the local client group.
                        clTemp.ClientGroup.RemoveClientGroupRow(docCL_ClientGroups[iClientGroup]);
                    }
                }
                docCL_ClientGroups = null;
                //check for new client Groups on the document server
                foreach (ClientGroupEntity docClientGroup in docClientGroups)
                {
                    // The existence check is global by ClientGroupGuid, so a group already cached
                    // under another company is not added again.
                    docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("ClientGroupGuid = '" + docClientGroup.ClientGroupGuid + "'");
                    if (docCL_ClientGroups.Length <= 0)
                    {
                        clientListCache.ClientGroupRow clientGroupRow = clTemp.ClientGroup.NewClientGroupRow();
                        clientGroupRow.ClientGroupName = docClientGroup.ClientGroupName;
                        clientGroupRow.ClientGroupGuid = docClientGroup.ClientGroupGuid;
                        // The group is attached to the company being walked, both as parent row
                        // and as CompanyRowID.
                        clientGroupRow.CompanyRow = docCL_Companys;
                        clientGroupRow.CompanyRowID = docCL_Companys.CompanyRowID;
                        // Fetches the group's members, passing the guid as a string plus the
                        // office id and organization code taken from the server group entity.
                        ClientEntityList docClients = UserSessionManager.CurrentInstance.DocService.GetClients(docClientGroup.ClientGroupGuid.ToString(), docClientGroup.OfficeId, docClientGroup.OrganizationCode);
                        foreach (ClientEntity docClient in docClients)
                        {
                            //set the client group for the cached client
                            DataRow[] rows = clTemp.Client.Select("ClientGuid = '" + docClient.ClientGuid + "'");
                            // Only the first cached row with this guid is updated; members not in
                            // the cache are skipped.
                            if (rows.Length > 0)
                            {
                                // Written through the untyped column name "ClientGroup", taking
                                // the new group's ClientGroupID before the group row is added to
                                // its table.
                                rows[0]["ClientGroup"] = clientGroupRow.ClientGroupID;
                                // Each membership update is committed straight away.
                                clTemp.Client.AcceptChanges();
                            }
                        }
                        // The group row is added only after all its members have been tagged.
                        clTemp.ClientGroup.AddClientGroupRow(clientGroupRow);
                        clTemp.ClientGroup.AcceptChanges();
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Public single-company entry point: it takes a fresh copy, then runs the shared group
        /// sync for just that company.
        /// </summary>
        public Boolean GetClientGroupsForClientList(clientListCache.CompanyRow company)
        {
            clTemp = null;
            clTemp = (clientListCache)UserSessionManager.ClientList.Copy();
            return SyncClientGroupsForClientList(company);
        }
        /// <summary>
        /// Single-company group sync on the current clTemp, without taking a new copy.
        /// </summary>
        private Boolean SyncClientGroupsForClientList(clientListCache.CompanyRow company)
        {
            // One service request for this company's groups.
            ClientGroupEntityList docClientGroups = UserSessionManager.CurrentInstance.DocService.GetClientGroups(company.OfficeID, company.CompanyID);
            // Cached groups of this company only, keyed by CompanyRowID.
            clientListCache.ClientGroupRow[] docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("CompanyRowID = '" + company.CompanyRowID + "'");
            for (int iClientGroup = 0; iClientGroup < docCL_ClientGroups.Length; iClientGroup++)
            {
                Boolean bFound = false;
                foreach (ClientGroupEntity docClientGroup in docClientGroups)
                {
                    // Matched on ClientGroupGuid, scanning the full server list.
                    if (docClientGroup.ClientGroupGuid == docCL_ClientGroups[iClientGroup].ClientGroupGuid)
                    {
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    //document client group no longer exists, remove the local client group.
                    clTemp.ClientGroup.RemoveClientGroupRow(docCL_ClientGroups[iClientGroup]);
                }
            }
            docCL_ClientGroups = null;
            //check for new client Groups on the document server
            foreach (ClientGroupEntity docClientGroup in docClientGroups)
            {
                // Global guid lookup, as in the all-companies version.
                docCL_ClientGroups = (clientListCache.ClientGroupRow[])clTemp.ClientGroup.Select("ClientGroupGuid = '" + docClientGroup.ClientGroupGuid + "'");
                if (docCL_ClientGroups.Length <= 0)
                {
                    clientListCache.ClientGroupRow clientGroupRow = clTemp.ClientGroup.NewClientGroupRow();
                    clientGroupRow.ClientGroupName = docClientGroup.ClientGroupName;
                    clientGroupRow.ClientGroupGuid = docClientGroup.ClientGroupGuid;
                    clientGroupRow.CompanyRow = company;
                    clientGroupRow.CompanyRowID = company.CompanyRowID;
                    // Members of the new group, used to tag cached clients.
                    ClientEntityList docClients = UserSessionManager.CurrentInstance.DocService.GetClients(docClientGroup.ClientGroupGuid.ToString(), docClientGroup.OfficeId, docClientGroup.OrganizationCode);
                    foreach (ClientEntity docClient in docClients)
                    {
                        //set the client group for the cached client
                        DataRow[] rows = clTemp.Client.Select("ClientGuid = '" + docClient.ClientGuid + "'");
                        if (rows.Length > 0)
                        {
                            // Stores the group's ClientGroupID on the first cached client with the
                            // member's guid.
                            rows[0]["ClientGroup"] = clientGroupRow.ClientGroupID;
                            clTemp.Client.AcceptChanges();
                        }
                    }
                    // Added and committed after its members are tagged, as in the all-companies
                    // version.
                    clTemp.ClientGroup.AddClientGroupRow(clientGroupRow);
                    clTemp.ClientGroup.AcceptChanges();
                }
            }
            return true;
        }

        /// <summary>
        /// Persists clTemp to the per-user cache file, then makes a copy of it the session's client
        /// list. This must follow a copying sync so that clTemp is not null.
        /// </summary>
        public void CommitCacheChanges()
        {
            //first write the cache file to disk.
            String filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                System.IO.Path.DirectorySeparatorChar +
                UserSessionManager.CurrentInstance.DocUserSettings.UserSettingsFolder +
                System.IO.Path.DirectorySeparatorChar +
                UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId +
                System.IO.Path.DirectorySeparatorChar +
                UserSessionManager.CurrentInstance.DocUserSettings.ClientListFileName;
            // The file path is built from the Personal special folder, the settings folder, the
            // current user's id and the configured file name.
            DirectoryInfo currentExplorerFilePath = new DirectoryInfo(System.IO.Path.GetDirectoryName(filePath));
            FileInfo currentExplorerFile = new FileInfo(filePath);
            if (currentExplorerFile.Exists)
            {
                // Attributes are reset to Normal first so a read-only flag does not make Delete
                // throw.
                currentExplorerFile.Attributes = FileAttributes.Normal;
                currentExplorerFile.Delete();
            }//end if
            // The user's folder is created only when it is not there yet.
            if (!currentExplorerFilePath.Exists)
            {
                currentExplorerFilePath.Create();
            }// if Exists***
            try
            {
                // WriteSchema stores the schema alongside the data, so the file carries its table
                // and column definitions when read back.
                clTemp.WriteXml(filePath, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (IOException ex)
            {
                // Only IOException is caught and logged, after the old file was already deleted.
                // Any other exception escapes and skips the session update below.
                LogFunctions.WriteLog(ex, true);
            }
            //replace the in-memory copy of the cache as well so the application doesn't need to be restarted to show those changes
            UserSessionManager.ClientList = null;
            // The session receives its own copy, so later edits to clTemp do not leak into it.
            // This line also runs after a logged IOException, so the in-memory list can then
            // differ from disk.
            UserSessionManager.ClientList = (clientListCache)clTemp.Copy();
        }
    }
}
