/*
 * Signs a user in offline over hand-written data files and then exercises client logic that works
 * without a server: status captions, file-name checks, settings and preferences files, the tax and
 * scan queues, adding a document offline, and the client-list cache. The fixture's constructor
 * writes the files before it calls GetToken, so the services load that profile as they sign in.
 * xUnit builds one fixture for the whole test class, so every test shares its session and data
 * folder. Disposing the fixture empties the session user, disposes the install and deletes the
 * user's folder.
 */
using System;
using System.IO;
using System.Xml;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Services.Entity;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// Signs a user in offline, the way the client does when the sign-on server can't be reached,
    /// over the data files an earlier online session left behind.
    /// </summary>
    public class OfflineSessionFixture : IDisposable
    {
        /// <summary>
        /// A fresh id per fixture gives the session a data folder of its own under
        /// ApplicationDataPath, which Dispose can delete whole.
        /// </summary>
        public readonly string UserId = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly PfxDocumentServices Services;
        private readonly IDisposable install;

        public OfflineSessionFixture()
        {
            // An install whose servers don't answer.
            install = TestInstall.Register(false);

            // The path is built by concatenation, so ApplicationDataPath is expected to end with a
            // separator.
            string data = GeneralFunctions.ApplicationDataPath + UserId + "/Data/";
            Directory.CreateDirectory(data);
            // One account with one default office whose id is 1 and whose DocumentUrl is loopback
            // port 1. OfflineSignInLoadsProfileAndCreatesDefaultPreferences checks that
            // DefaultOffice.OfficeId comes out as 1.
            File.WriteAllText(data + "Organizations.XML",
                "<Accounts xmlns='http://profxdocument/schemas/Organizations.xsd'><Account AccountId='1' Name='Firm'>" +
                "<Office OfficeId='1' Name='Main' DocumentUrl='http://127.0.0.1:1' Default='true'>" +
                "<Organization Code='ORG' Name='Org' Default='true'><ClientsCount>1</ClientsCount><Templates></Templates>" +
                "<Config Name='SYSCURRENTTAXYEAR' Value='2024' /></Organization></Office></Account></Accounts>");
            // Empty document stores, with each root element in its own schema's namespace.
            File.WriteAllText(data + "Metadata.XML", "<Clients xmlns='http://profxdocument/schemas/Metadata.xsd' />");
            File.WriteAllText(data + "TaxDocuments.XML", "<TaxDocuments xmlns='http://profxdocument/schemas/TaxDocuments.xsd' />");
            File.WriteAllText(data + "ScanDocuments.XML", "<ScanDocuments xmlns='http://profxdocument/schemas/ScanDocuments.xsd' />");

            // The session the sign-on left.
            UserEntity user = new UserEntity();
            user.UserId = UserId;
            user.Token = "token-" + UserId;
            // The user and token are in place before GetToken runs below.
            GeneralFunctions.SetUserDetails(user);

            Services = new PfxDocumentServices();
            string userId = UserId;
            // GetToken takes the id by ref, so it gets a local copy, and UserId stays as generated
            // whatever the call writes back.
            Services.GetToken(ref userId, string.Empty, false, false);
        }

        public void Dispose()
        {
            // An empty UserEntity replaces the session user, so nothing run later in the process
            // sees this one.
            GeneralFunctions.SetUserDetails(new UserEntity());
            install.Dispose();
            Directory.Delete(GeneralFunctions.ApplicationDataPath + UserId, true);
            // The shared data path goes only when no other entry is left in it.
            if (Directory.GetFileSystemEntries(GeneralFunctions.ApplicationDataPath).Length == 0)
                Directory.Delete(GeneralFunctions.ApplicationDataPath);
        }
    }

    /// <summary>
    /// The fixture is shared and never rebuilt between tests, so a test that adds tax, scan or
    /// routing entries deletes them again.
    /// </summary>
    public class CoreTests : IClassFixture<OfflineSessionFixture>
    {
        private readonly OfflineSessionFixture session;

        public CoreTests(OfflineSessionFixture session)
        {
            this.session = session;
        }

        // The grid's Status captions: a status with another name for the same value still shows its own.
        [Fact]
        public void StatusCaptionsComeFromTheNamedStatus()
        {
            Assert.Equal("New", GeneralFunctions.GetDescription(DocumentStatus.New));
            Assert.Equal("Deleted", GeneralFunctions.GetDescription(DocumentStatus.Deleted));
            Assert.Equal("Checked Out in Portal", GeneralFunctions.GetDescription(DocumentStatus.PortalCheckedOut));
        }

        // Every invalid character goes, and a long name is cut to fit the data path's limit.
        [Fact]
        public void FileNamesAreMadeValidAndShortEnough()
        {
            // The slashes are dropped from "a/b/c.txt", which leaves "abc.txt".
            Assert.Equal("abc.txt", MELRILIX.Document.ClientLogic.DocumentClientFunctions.ValidateFileName("a/b/c.txt"));
            // The 300-character name is cut so that path plus name totals 250 characters; for
            // example, a 60-character data path leaves 190 characters for the name.
            Assert.Equal(250, PfxDocumentServices.ApplicationDataPath.Length + MELRILIX.Document.ClientLogic.DocumentClientFunctions.ValidateFileName(new string('x', 300)).Length);
        }

        [Fact]
        public void OfflineSignInLoadsProfileAndCreatesDefaultPreferences()
        {
            // The install's servers do not answer, so the fixture's sign-in ends offline, with the
            // id and office taken from the fixture's files.
            Assert.Equal(ConnectionStates.Offline, session.Services.ConnectionStatus);
            Assert.Equal(session.UserId, session.Services.CurrentUser.UserId);
            Assert.Equal(1, session.Services.CurrentUser.DefaultOffice.OfficeId);

            XmlDocument preferences = new XmlDocument();
            preferences.Load(PfxDocumentServices.UserPreferenceXML);
            // Signing in has written a preferences file with these defaults.
            Assert.Equal("100", preferences.DocumentElement["CacheSize"].InnerText);
            Assert.Equal("true", preferences.DocumentElement["DisplayTaxFolder"].InnerText);
        }

        [Fact]
        public void ReadOnlyUserSettingsAreRead()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<DocumentUserSettings><RecentClientsShown>7</RecentClientsShown></DocumentUserSettings>");
            // The settings file is read-only before Load runs.
            File.SetAttributes(file, FileAttributes.ReadOnly);
            DocumentUserSettings settings = null;
            // Load runs on a task with a 10-second limit, so a load that hangs on the read-only
            // file fails this test instead of blocking the run.
            Assert.True(System.Threading.Tasks.Task.Run(() => settings = new DocumentUserSettings { CurrentUserSettingsPath = file }.Load()).Wait(10000));
            Assert.Equal((byte)7, settings.RecentClientsShown);
            // The read-only attribute is cleared first so that the file can be deleted.
            File.SetAttributes(file, FileAttributes.Normal);
            File.Delete(file);
        }

        [Fact]
        public void TaxAndScanQueuesKeepTheirEntries()
        {
            RoutingServices routing = new RoutingServices();
            string taxes = PfxDocumentServices.UserTaxFolderPath, scans = PfxDocumentServices.UserScanFolderPath;
            Directory.CreateDirectory(taxes);
            File.WriteAllText(taxes + "1040.pdf", "return");
            TaxEntity tax = new TaxEntity();
            tax.Name = "1040.pdf";
            // The entity is passed by ref and comes back with the DocumentGuid that the lookups,
            // the rename and the delete below use.
            routing.AddTaxDocument(ref tax, taxes + "1040.pdf");
            Assert.Equal(RoutingStatus.UnSent, routing.GetTaxDocument(tax.DocumentGuid).Status);
            // a rename renames the file that the upload and the delete look for
            Assert.Equal("1040-final.pdf", routing.RenameTaxDocument(tax.DocumentGuid, "1040-final.pdf").Name);
            Assert.Equal(tax.DocumentGuid, routing.GetTaxDocument("1040-final.pdf").DocumentGuid);
            // The rename moved the file on disk, so only the new name is left in the folder.
            Assert.Equal(new[] { taxes + "1040-final.pdf" }, Directory.GetFiles(taxes));
            routing.DeleteTaxDocument(tax.DocumentGuid);
            Assert.False(routing.IsTaxDocumentExists(tax.DocumentGuid));
            Assert.Empty(Directory.GetFiles(taxes));
            // a name with letters beyond a to z is found again
            tax = new TaxEntity();
            tax.Name = "Bélanger 1040.pdf";
            // A null path adds only the queue entry, with no file behind it.
            routing.AddTaxDocument(ref tax, null);
            Assert.Equal(tax.DocumentGuid, routing.GetTaxDocument("Bélanger 1040.pdf").DocumentGuid);
            routing.DeleteTaxDocument(tax.DocumentGuid);

            ScanEntity scan = new ScanEntity();
            scan.Name = "receipt.tif";
            routing.AddScanDocument(ref scan, null);
            Assert.Single(routing.GetScanDocuments());
            Assert.True(routing.IsScanDocumentExists(scan.DocumentGuid));
            routing.DeleteScanDocument(scan.DocumentGuid);
            Assert.Empty(routing.GetScanDocuments());
            scan = new ScanEntity();
            scan.Name = "Bélanger receipt.tif";
            routing.AddScanDocument(ref scan, null);
            Assert.Equal(scan.DocumentGuid, routing.GetScanDocument("Bélanger receipt.tif").DocumentGuid);
            routing.DeleteScanDocument(scan.DocumentGuid);
            // a rename whose entry can't be written (the store is open elsewhere) fails and puts the file back
            Directory.CreateDirectory(scans);
            File.WriteAllText(scans + "scan1.tif", "scan");
            scan = new ScanEntity();
            scan.Name = "scan1.tif";
            routing.AddScanDocument(ref scan, scans + "scan1.tif");
            // The store's text is kept so that it can be written back once the rename has failed.
            string store = File.ReadAllText(PfxDocumentServices.UserScanDocumentsXML);
            // Opening the store with FileShare.Read stops others from writing it, so the rename
            // cannot save its entry and throws.
            using (new FileStream(PfxDocumentServices.UserScanDocumentsXML, FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.Throws<ApplicationException>(() => routing.RenameScanDocument(scan.DocumentGuid, "scan2.tif"));
            // The failed rename left the file under its old name.
            Assert.Equal(new[] { scans + "scan1.tif" }, Directory.GetFiles(scans));
            // Mono empties a file that it then refuses to write
            File.WriteAllText(PfxDocumentServices.UserScanDocumentsXML, store);
            Assert.Equal("scan1.tif", routing.GetScanDocument(scan.DocumentGuid).Name);
            routing.DeleteScanDocument(scan.DocumentGuid);
        }

        [Fact]
        public void OfflineAddKeepsMetadataAndFile()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "engagement letter");
            MetadataEntity metadata = new MetadataEntity();
            metadata.OfficeId = 1;
            metadata.OrganizationCode = "ORG";
            metadata.ClientGuid = Guid.NewGuid();
            metadata.ClientId = "C001";
            metadata.ClientName = "Smith & Sons";
            metadata.DisplayName = "letter.txt";
            metadata.SourceFileName = file;
            metadata.Keywords = "engagement";
            metadata.ExpirationDate = new DateTime(2030, 1, 31);
            session.Services.AddDocument(ref metadata, file);
            // The source is deleted before the read-back, so the check-in copy read below must be
            // a copy that AddDocument made.
            File.Delete(file);

            MetadataEntity stored = session.Services.GetMetadataLocal(1, metadata.DocumentGuid);
            Assert.Equal("letter.txt", stored.DisplayName);
            Assert.Equal("engagement", stored.Keywords);
            Assert.Equal(new DateTime(2030, 1, 31), stored.ExpirationDate);
            Assert.Equal(DocumentStatus.New, stored.Status);
            // State is masked with New, so only that flag is checked, whatever other flags are
            // set.
            Assert.Equal(DocumentState.New, stored.State & DocumentState.New);
            Assert.Equal("engagement letter", File.ReadAllText(
                GeneralFunctions.GetPath(PfxDocumentServices.UserCheckInPath, metadata.DocumentGuid, "letter.txt")));

            DocumentEntityList documents = session.Services.GetDocuments(1, metadata.ClientGuid);
            Assert.Single(documents);
            Assert.Equal(metadata.DocumentGuid, documents[0].DocumentGuid);
        }

        [Fact]
        public void ClientListCacheWrittenAndReadBack()
        {
            // Rows are built from parent to child (account, office, company, client), and each one
            // is linked through its parent-row property before it is added.
            clientListCache cache = new clientListCache();
            clientListCache.AccountRow account = cache.Account.NewAccountRow();
            account.AccountID = 1;
            account.FirmName = "Firm";
            cache.Account.AddAccountRow(account);
            clientListCache.OfficeRow office = cache.Office.NewOfficeRow();
            office.OfficeID = 1;
            office.OfficeName = "Main";
            office.DocumentURL = "http://127.0.0.1:1";
            office.AccountRow = account;
            cache.Office.AddOfficeRow(office);
            clientListCache.CompanyRow company = cache.Company.NewCompanyRow();
            company.CompanyID = "ORG";
            company.CompanyName = "Org";
            company.OfficeRow = office;
            cache.Company.AddCompanyRow(company);
            clientListCache.ClientRow client = cache.Client.NewClientRow();
            client.ClientGuid = Guid.NewGuid();
            client.ClientID = "C001";
            client.ClientName = "Smith & Sons";
            client.CompanyRow = company;
            cache.Client.AddClientRow(client);

            string file = Path.GetTempFileName();
            // WriteSchema puts the tables and relations into the file with the data, so the read
            // copy's CompanyRow and OfficeRow navigation works.
            cache.WriteXml(file, System.Data.XmlWriteMode.WriteSchema);
            clientListCache read = new clientListCache();
            read.ReadXml(file);
            File.Delete(file);

            // The filter matches the guid's string form against the ClientGuid column.
            clientListCache.ClientRow[] clients = (clientListCache.ClientRow[])read.Client.Select("ClientGuid = '" + client.ClientGuid + "'");
            Assert.Single(clients);
            Assert.Equal("Smith & Sons", clients[0].ClientName);
            Assert.Equal("Org", clients[0].CompanyRow.CompanyName);
            Assert.Equal("Main", clients[0].CompanyRow.OfficeRow.OfficeName);
            // The office found its company through the relation that was read back.
            Assert.Single(((clientListCache.OfficeRow)read.Office.Rows[0]).GetCompanyRows());
        }
    }
}
