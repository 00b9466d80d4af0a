/*
 * Integration tests that run the client's document services against a live document server. One
 * class fixture is shared by every test in ServerJobTests. It registers the test install and saves
 * the client's user file, autologin file and stored user details. It then deletes the seed user's
 * profile folder and signs in through the autologin credentials and the session manager; its
 * Dispose logs off and puts each saved item back, with the install registration undone last. Each
 * test adds its own documents under names that start with a per-run tag, so runs against the same
 * server do not collide. Tests that log off, use a wrong password or go offline sign in again
 * before they end, so the next test finds an online session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Linq;
using MELRILIX.Document.ClientLogic;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Services.Entity;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The seed user of the document server signed in the way the program does it: autologin
    /// credentials and UserSessionManager.StartUserSession. Needs the server running on the port
    /// of the shipped settings. The user's profile is made afresh, and what the session writes
    /// under the home folder and in the registry goes again after.
    /// </summary>
    public class ServerSessionFixture : IDisposable
    {
        /// <summary>
        /// Credentials of the seed user; SignIn sends them as autologin credentials and then checks
        /// that the signed-in user id equals UserId.
        /// </summary>
        public const string UserId = "demo", Password = "demo";
        /// <summary>
        /// Client GUID that the tests' new documents are filed under, used by NewDocument and by
        /// the tests' document lists.
        /// </summary>
        public static readonly Guid Acme = new Guid("a3e1c0d2-5f4b-4b6a-8e21-1c9d7f0a2b11");
        /// <summary>
        /// Services object of the session manager's current instance, taken once and handed to
        /// every test, so a later SignIn works on this same object.
        /// </summary>
        public readonly PfxDocumentServices Services;
        /// <summary>
        /// Result of TestInstall.Register; disposing it puts back the registry values it replaced,
        /// so Dispose calls it last.
        /// </summary>
        private readonly IDisposable install;
        /// <summary>
        /// Whether the client's application data folder existed before the fixture ran; Dispose
        /// uses it to choose between restoring two files and deleting the whole folder.
        /// </summary>
        private readonly bool hadClientFolder;
        /// <summary>
        /// Text of the user file and of the autologin file before the fixture ran, or null where a
        /// file was absent, in the form that Restore takes.
        /// </summary>
        private readonly string users, autologin;
        /// <summary>
        /// User details stored before the fixture ran; Dispose puts them back, or a fresh empty
        /// entity when this is null.
        /// </summary>
        private readonly UserEntity session;

        public ServerSessionFixture()
        {
            // The install is registered before any GeneralFunctions path is read, and Register
            // throws if the client resolved a different install directory.
            install = TestInstall.Register(true);
            hadClientFolder = Directory.Exists(GeneralFunctions.ApplicationDataPath);
            users = Read(GeneralFunctions.ApplicationDataPath + GeneralFunctions.UserXMLFileName);
            autologin = Read(Path.Combine(GeneralFunctions.ApplicationDataPath, "Autologin.xml"));
            session = GeneralFunctions.GetUserDetails();
            // The profile is deleted and the stored user details cleared so that the sign-in
            // builds the seed user's profile from the server, not from an earlier run.
            RemoveProfile();
            GeneralFunctions.SetUserDetails(new UserEntity());
            Services = UserSessionManager.CurrentInstance.DocService;
            // If sign-in fails, the constructor runs Dispose itself before rethrowing, because no
            // caller receives an object it could dispose, and the registry and files would stay
            // changed.
            try
            {
                SignIn();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Public so that tests which log off or change the credentials can restore the session. It
        /// throws unless the user id matches and the connection is online.
        /// </summary>
        public void SignIn()
        {
            Services.SetAutologinCredentials(UserId, Password);
            UserSessionManager.CurrentInstance.StartUserSession();
            if (Services.CurrentUser == null || Services.CurrentUser.UserId != UserId || Services.ConnectionStatus != ConnectionStates.Online)
                throw new InvalidOperationException("Could not sign in to the document server; is it running?");
        }

        /// <summary>
        /// Returns null for a missing file, so Restore can later tell that the file must be removed
        /// rather than rewritten.
        /// </summary>
        private static string Read(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        /// <summary>
        /// A null content means the file did not exist before the fixture, so it is deleted rather
        /// than written.
        /// </summary>
        private static void Restore(string file, string content)
        {
            if (content != null) File.WriteAllText(file, content); else File.Delete(file);
        }

        /// <summary>
        /// The profile path is built by plain concatenation, the same way as the user file path, so
        /// it relies on ApplicationDataPath ending in a separator.
        /// </summary>
        private void RemoveProfile()
        {
            if (Directory.Exists(GeneralFunctions.ApplicationDataPath + UserId))
                Directory.Delete(GeneralFunctions.ApplicationDataPath + UserId, true);
        }

        /// <summary>
        /// Logs off and removes the autologin credentials first, then restores the user details and
        /// files, and undoes the registry change last. The constructor's failure path also runs
        /// this.
        /// </summary>
        public void Dispose()
        {
            Services.LogOff();
            Services.RemoveAutologinCredentials();
            GeneralFunctions.SetUserDetails(session ?? new UserEntity());
            RemoveProfile();
            // If the folder existed, only the two saved files are put back. Otherwise the whole
            // folder was created by the session and is deleted.
            if (hadClientFolder)
            {
                Restore(GeneralFunctions.ApplicationDataPath + GeneralFunctions.UserXMLFileName, users);
                Restore(Path.Combine(GeneralFunctions.ApplicationDataPath, "Autologin.xml"), autologin);
            }
            else if (Directory.Exists(GeneralFunctions.ApplicationDataPath))
                Directory.Delete(GeneralFunctions.ApplicationDataPath, true);
            // Last, so that the install stays registered while the client is still being logged
            // off and cleaned up.
            install.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds a new instance of this class for each test but passes the same fixture, so the
    /// sign-in and the services are shared across tests.
    /// </summary>
    public class ServerJobTests : IClassFixture<ServerSessionFixture>
    {
        /// <summary>
        /// First six hex characters of a fresh GUID. It is static, so every test in the process
        /// uses the same tag for its temp file names and document names.
        /// </summary>
        private static readonly string run = Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// A document the server is expected to hold already; the listing, metadata and read-only
        /// download tests all look it up.
        /// </summary>
        private static readonly Guid EngagementLetter = new Guid("f1c6d9e5-0e7a-4b12-9d56-6c4a2e5f7a66");
        private readonly ServerSessionFixture session;
        private readonly PfxDocumentServices services;
        private readonly Guid acme = ServerSessionFixture.Acme;

        public ServerJobTests(ServerSessionFixture session)
        {
            this.session = session;
            services = session.Services;
        }

        /// <summary>
        /// A new document of Acme's correspondence, as the add dialog fills it in.
        /// </summary>
        internal static MetadataEntity NewDocument(string name)
        {
            // Gives the fields a new server document needs; the offline test also uses it to add a
            // document without going through Add.
            MetadataEntity metadata = new MetadataEntity();
            metadata.OfficeId = 1;
            metadata.OrganizationCode = "DEMO";
            metadata.ClientGuid = ServerSessionFixture.Acme;
            metadata.ClientId = "ACME01";
            metadata.ClientName = "Acme Corporation";
            metadata.DisplayName = name;
            metadata.FileName = name;
            metadata.SourceFileName = name;
            metadata.ClassCode = 1;
            metadata.SubclassCode = 1;
            metadata.Year = "2024";
            // The leading backslash is the same form the seeded letter's DocumentPath is asserted
            // to have.
            metadata.DocumentPath = "\\Correspondence";
            metadata.Description = "Added by the tests";
            metadata.UploadFlag = true;
            return metadata;
        }

        /// <summary>
        /// Writes the content to a temp file named with the run tag and a hyphen, adds it under a
        /// display name with a space, and returns the metadata that AddDocument filled in through
        /// ref (tests read its DocumentGuid and Version).
        /// </summary>
        private MetadataEntity Add(string name, string content)
        {
            string file = Path.Combine(Path.GetTempPath(), run + "-" + name);
            File.WriteAllText(file, content);
            try
            {
                MetadataEntity metadata = NewDocument(run + " " + name);
                services.AddDocument(ref metadata, file);
                return metadata;
            }
            finally
            {
                // The temp file goes whether AddDocument succeeds or throws; the server copy is
                // what later checks download.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Checks out in office 1 with a return date one week from today and returns the path of
        /// the local copy. CheckOutBringsTheFile asserts that same date back.
        /// </summary>
        private string CheckOut(MetadataEntity document)
        {
            MetadataEntity metadata;
            return services.CheckOutDocument(1, document.DocumentGuid, DateTime.Today.AddDays(7), "editing", string.Empty, false, false, out metadata);
        }

        /// <summary>
        /// Returns the text of the downloaded file, so tests can compare server content with what
        /// they wrote.
        /// </summary>
        private string Download(Guid documentGuid)
        {
            MetadataEntity metadata;
            return File.ReadAllText(services.DownloadDocument(1, documentGuid, out metadata));
        }

        [Fact]
        public void SignInWithAutologinCredentials()
        {
            // Logging off first makes VerifyLogin report false, so the asserts below show that
            // Login itself restored the session.
            services.LogOff();
            Assert.False(UserSessionManager.CurrentInstance.VerifyLogin());

            UserSessionManager.CurrentInstance.Login();

            Assert.True(UserSessionManager.CurrentInstance.IsUserLoggedIn);
            Assert.Equal(ConnectionStates.Online, services.ConnectionStatus);
            Assert.Equal("demo", services.CurrentUser.UserId);
            Assert.True(services.ValidateToken(services.CurrentUser.Token));
            Assert.Equal("Main Office", services.CurrentUser.DefaultOffice.OfficeName);
            Assert.Equal("DEMO", services.CurrentUser.DefaultOrganization.OrganizationCode);
            // kept for signing in offline later
            Assert.NotNull(new GeneralFunctions().GetUserRow("demo"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            services.LogOff();
            // Only the password is wrong; the finally block's SignIn puts the right one back.
            services.SetAutologinCredentials(ServerSessionFixture.UserId, "wrong");
            try
            {
                string token = null;
                Exception error = null;
                // GetToken blocks while the client shows its login form, so it runs on its own
                // thread and stores the token or the exception for the test thread.
                Thread login = new Thread(delegate ()
                {
                    string userId = null;
                    try { token = services.GetToken(ref userId, null, true, false); }
                    catch (Exception e) { error = e; }
                });
                login.Start();

                // refused, the client asks for the password; the user closes the dialog
                Form dialog = null;
                // Polls up to 300 times at 100 ms, about 30 seconds, and stops early once the form
                // appears or the login thread ends.
                for (int i = 0; i < 300 && dialog == null && login.IsAlive; i++)
                {
                    Thread.Sleep(100);
                    dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "LoginFormNONASP");
                }
                // Checking the error first means an exception from GetToken is reported before the
                // missing-dialog assert can hide it.
                Assert.Null(error);
                Assert.NotNull(dialog);
                // Invoke runs Close on the thread that owns the form, which stands in for the user
                // closing the dialog.
                dialog.Invoke(new MethodInvoker(dialog.Close));
                Assert.True(login.Join(30000));

                // After the dialog is closed, GetToken returns an empty token and leaves no stored
                // user details.
                Assert.Equal(string.Empty, token);
                Assert.Null(GeneralFunctions.GetUserDetails());
                // right after a cancel no second dialog comes up
                string again = null;
                Assert.Equal(string.Empty, services.GetToken(ref again, null, true, false));
            }
            finally
            {
                // Waits two seconds, then signs in again with the right credentials so the
                // remaining tests find an online session.
                Thread.Sleep(2000);
                session.SignIn();
            }
        }

        [Fact]
        public void ClientDocumentsListedWithMetadata()
        {
            // Single throws if the seeded letter is missing from the client's list or appears more
            // than once.
            DocumentEntity letter = services.GetDocuments(1, acme).Single(d => d.DocumentGuid == EngagementLetter);
            Assert.Equal("Engagement Letter.txt", letter.DisplayName);
            Assert.Equal(DocumentMode.Server, letter.DocumentMode);

            MetadataEntity metadata = services.GetMetadata(1, EngagementLetter);
            Assert.Equal("Acme Corporation", metadata.ClientName);
            Assert.Equal("General", metadata.ClassName);
            Assert.Equal("Correspondence", metadata.SubclassName);
            Assert.Equal("\\Correspondence", metadata.DocumentPath);
            Assert.Equal("Engagement letter for the 2024 audit.", metadata.Description);
        }

        [Fact]
        public void AddDocument()
        {
            MetadataEntity added = Add("Minutes.txt", "board minutes");

            // A newly added document starts at version 1, created by the signed-in user.
            Assert.Equal(1, added.Version);
            Assert.Equal("demo", added.CreatedUser);
            Assert.Equal("Correspondence", added.SubclassName);
            // The display name carries the run tag and a space, as Add builds it.
            Assert.Contains(services.GetDocuments(1, acme), d => d.DocumentGuid == added.DocumentGuid && d.DisplayName == run + " Minutes.txt");
            Assert.Equal("board minutes", Download(added.DocumentGuid));
        }

        [Fact]
        public void CheckOutBringsTheFile()
        {
            MetadataEntity added = Add("Budget.txt", "budget v1");

            string path = CheckOut(added);

            Assert.Equal("budget v1", File.ReadAllText(path));
            MetadataEntity metadata = services.GetMetadata(1, added.DocumentGuid);
            // Checking out changes the server status and records the user and the expected return
            // date passed by CheckOut.
            Assert.Equal(DocumentStatus.CheckedOut, metadata.Status);
            Assert.Equal("demo", metadata.CheckedoutUser);
            Assert.Equal(DateTime.Today.AddDays(7), metadata.ExpectedReturn);
        }

        [Fact]
        public void CheckInMakesANewVersion()
        {
            MetadataEntity added = Add("Plan.txt", "plan v1");
            string path = CheckOut(added);
            // The checked-out local copy is edited in place; check-in uploads it from that path.
            File.WriteAllText(path, "plan v2");

            // After this check-in the local copy is gone, as the last assert shows.
            services.CheckInDocument(1, added.DocumentGuid, "second draft", string.Empty, path, false, false);

            MetadataEntity metadata = services.GetMetadata(1, added.DocumentGuid);
            Assert.Equal(2, metadata.Version);
            Assert.Equal(DocumentStatus.CheckedIn, metadata.Status);
            Assert.Equal("second draft", metadata.Description);
            Assert.Equal("plan v2", Download(added.DocumentGuid));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void CheckOutOfADocumentViewedThenMovedToAnotherClient()
        {
            MetadataEntity added = Add("Agenda.txt", "agenda");
            // The download creates local metadata for the document before it is moved to another
            // client on the server.
            Download(added.DocumentGuid);
            MetadataEntity moved = services.GetMetadata(1, added.DocumentGuid);
            // A different client's GUID; checking out must still work, and the local metadata must
            // take on the new client.
            moved.ClientGuid = new Guid("b7d2e4f1-6a3c-4d8e-9f12-2e0c8a1b3c22");
            moved.ClientId = "BAKER01";
            moved.ClientName = "Baker & Sons";
            services.UpdateMetadata(ref moved);

            Assert.Equal("agenda", File.ReadAllText(CheckOut(added)));
            MetadataEntity local = services.GetMetadataLocal(1, added.DocumentGuid);
            Assert.Equal(moved.ClientGuid, local.ClientGuid);
            Assert.Equal(DocumentStatus.CheckedOut, local.Status);
        }

        [Fact]
        public void CancelCheckOut()
        {
            MetadataEntity added = Add("Memo.txt", "memo");
            string path = CheckOut(added);

            // Cancelling keeps version 1 and removes both the local copy and the local metadata.
            services.CancelCheckOutDocument(1, added.DocumentGuid, "not needed", string.Empty);

            MetadataEntity metadata = services.GetMetadata(1, added.DocumentGuid);
            Assert.Equal(DocumentStatus.CheckedIn, metadata.Status);
            Assert.Equal(1, metadata.Version);
            Assert.False(File.Exists(path));
            Assert.Null(services.GetMetadataLocal(1, added.DocumentGuid));
        }

        [Fact]
        public void LockAndUnlock()
        {
            MetadataEntity added = Add("Ledger.txt", "ledger");

            // Lock returns the updated metadata. While the document is locked, check-out fails
            // with an ApplicationException whose message contains "is locked".
            Assert.Equal(DocumentStatus.Locked, services.Lock(1, added.DocumentGuid, "year end").Status);
            ApplicationException refused = Assert.Throws<ApplicationException>(() => CheckOut(added));
            Assert.Contains("is locked", refused.Message);

            Assert.Equal(DocumentStatus.CheckedIn, services.Unlock(1, added.DocumentGuid, "done").Status);
            // After unlocking, the same check-out succeeds and brings the original content.
            Assert.Equal("ledger", File.ReadAllText(CheckOut(added)));
        }

        [Fact]
        public void Rename()
        {
            MetadataEntity added = Add("Draft.txt", "draft");

            // The renamed display name is returned at once and also read back from the server.
            MetadataEntity renamed = services.RenameDocument(1, added.DocumentGuid, run + " Final.txt", "final");

            Assert.Equal(run + " Final.txt", renamed.DisplayName);
            Assert.Equal(run + " Final.txt", services.GetMetadata(1, added.DocumentGuid).DisplayName);
            // A name with a slash and a question mark is refused with an ApplicationException.
            Assert.Throws<ApplicationException>(() => services.RenameDocument(1, added.DocumentGuid, "a/b?.txt", string.Empty));
        }

        [Fact]
        public void Delete()
        {
            MetadataEntity added = Add("Obsolete.txt", "old");

            // After deletion the document leaves the client's list, and GetMetadata throws with
            // "not found" in its message.
            services.DeleteDocument(1, added.DocumentGuid, false);

            Assert.DoesNotContain(services.GetDocuments(1, acme), d => d.DocumentGuid == added.DocumentGuid);
            ApplicationException gone = Assert.Throws<ApplicationException>(() => services.GetMetadata(1, added.DocumentGuid));
            Assert.Contains("not found", gone.Message);
        }

        [Fact]
        public void PublishToTheClientPortal()
        {
            MetadataEntity metadata = Add("Statement.txt", "statement");
            // Publishing reads cabinet, folder and comments from the metadata passed by ref; the
            // sync test expects the portal cabinet to have three folders.
            metadata.CabinetCode = 1;
            metadata.FolderCode = 3;
            metadata.PublishComments = "for the client";

            Assert.True(services.Publish(ref metadata));

            MetadataEntity published = services.GetMetadata(1, metadata.DocumentGuid);
            Assert.True(published.IsPublished);
            Assert.Equal(3, published.FolderCode);
            metadata.FolderCode = 99;
            // Publishing again with folder code 99 is refused with an ApplicationException.
            Assert.Throws<ApplicationException>(() => services.Publish(ref metadata));
        }

        [Fact]
        public void HistoryListsEachStep()
        {
            MetadataEntity added = Add("Notes.txt", "notes");
            string path = CheckOut(added);
            services.CheckInDocument(1, added.DocumentGuid, "reviewed", string.Empty, path, false, false);

            DocumentHistoryEntityList history = services.GetHistory(1, added.DocumentGuid);

            // History is newest first: the check-in of version 2, the check-out, then the check-in
            // recorded when the document was added.
            Assert.Equal(new[] { DocumentHistoryAuditTypes.CheckedIn, DocumentHistoryAuditTypes.CheckedOut, DocumentHistoryAuditTypes.CheckedIn },
                history.Select(h => h.AuditType).ToArray());
            Assert.Equal("reviewed", history[0].AuditComments);
            Assert.Equal(2, history[0].DocumentVersion);
            Assert.All(history, h => Assert.Equal("demo", h.DocumentUserId));
        }

        [Fact]
        public void DownloadForReadOnly()
        {
            MetadataEntity metadata;
            // A read-only download lands under UserDownloadPath, leaves the server status checked
            // in, and is listed among the downloaded documents for the organization code.
            string path = services.DownloadDocument(1, EngagementLetter, out metadata);

            Assert.StartsWith(PfxDocumentServices.UserDownloadPath, path);
            Assert.StartsWith("Dear Acme Corporation,", File.ReadAllText(path));
            Assert.Equal(DocumentStatus.CheckedIn, services.GetMetadata(1, EngagementLetter).Status);
            Assert.Contains(services.GetDownloadedDocuments(1, "DEMO"), m => m.DocumentGuid == EngagementLetter);
        }

        [Fact]
        public void MultiOfficeDocumentSearch()
        {
            MetadataEntity added = Add("Searchable.txt", "find me");
            UserEntity user = services.CurrentUser;
            DocumentSearchEntity documentQuery = new DocumentSearchEntity();
            // The title is only the start of the added name "Searchable.txt". Exactly one hit is
            // expected, so the title search matches part of a name, and the run tag keeps other
            // runs' documents out.
            documentQuery.do_title = run + " Search";

            // The search goes to the default office's document URL with the current user's token.
            DocumentSearch1[] found = new MultiOfficeService(user.DefaultOffice.DocumentUrl, user.Token)
                .SearchDocument(documentQuery, new ClientSearchEntity1(), SearchCriteria1.And, 0, user.UserId);

            DocumentSearch1 hit = found.Single();
            Assert.Equal(added.DocumentGuid.ToString(), hit.do_documentGUID);
            Assert.Equal("Acme Corporation", hit.Name1);
            Assert.Equal("Main Office", hit.dc_officename);
        }

        [Fact]
        public void ReferenceDataSyncedLocally()
        {
            // Three reference files are deleted and the organization name is changed in the
            // fourth, so the sync must rewrite all four.
            foreach (string file in new[] { PfxDocumentServices.UserClassSubClassXML, PfxDocumentServices.UserCabinetsXML, PfxDocumentServices.UserYearXML })
                File.Delete(file);
            File.WriteAllText(PfxDocumentServices.UserOrganizationXML, File.ReadAllText(PfxDocumentServices.UserOrganizationXML).Replace("Demo Company", "Old name"));
            List<string> synced = new List<string>();

            // The callback records only modules reported as successful, in the order they are
            // reported.
            services.SyncXmlData(delegate (string module, bool status) { if (status) synced.Add(module); });

            Assert.Equal(new[] { "Organization", "Class", "Cabinets", "Years" }, synced);
            Assert.Equal("Demo Company", services.GetOrganizations(1).Single().OrganizationName);
            ClassEntity general = services.GetClass("DEMO").Single();
            Assert.Equal("General", general.ClassName);
            // Subclass names are compared in the order they are returned.
            Assert.Equal(new[] { "Correspondence", "Financial Statements" }, general.Subclasses.Select(c => c.SubclassName).ToArray());
            CabinetsEntity portal = services.GetCabinets("DEMO").Single();
            Assert.Equal("Client Portal", portal.CabinetName);
            Assert.Equal(3, portal.Folders.Count);
            Assert.Contains(services.GetYears(1, true), y => y.Year == "2024");
        }

        [Fact]
        public void OfflineWorkUploadedWhenTheServerIsBack()
        {
            // The document is checked out while online, so it can be edited and checked in later
            // while offline.
            MetadataEntity taken = Add("Away.txt", "before the trip");
            string path = CheckOut(taken);
            string note = Path.Combine(Path.GetTempPath(), run + "-note.txt");
            File.WriteAllText(note, "written on the train");
            try
            {
                // the server is down: the client signs in from its stored user
                TestInstall.Online(false);
                services.LogOff();
                UserSessionManager.CurrentInstance.Login();
                Assert.Equal(ConnectionStates.Offline, services.ConnectionStatus);
                Assert.Equal("demo", services.CurrentUser.UserId);

                // and works on what it keeps locally
                File.WriteAllText(path, "after the trip");
                // The offline check-in with true as the first flag keeps a local copy, so the
                // document can be checked out again below.
                services.CheckInDocument(1, taken.DocumentGuid, "edited offline", string.Empty, path, true, false);
                // checked in with a local copy kept, it is taken out again at the path returned
                MetadataEntity again;
                Assert.Equal("after the trip", File.ReadAllText(services.CheckOutDocument(1, taken.DocumentGuid, DateTime.Today.AddDays(7), "editing", string.Empty, false, false, out again)));
                services.CheckInDocument(1, taken.DocumentGuid, "edited offline", string.Empty, path, false, false);
                MetadataEntity added = NewDocument(run + " Train note.txt");
                services.AddDocument(ref added, note);
                // A document added offline exists only locally, with status New, until it is
                // synced.
                Assert.Equal(DocumentStatus.New, services.GetMetadataLocal(1, added.DocumentGuid).Status);
                // SyncDocument throws while offline.
                Assert.Throws<ApplicationException>(() => services.SyncDocument(null, delegate { }));
            }
            finally
            {
                // Restores the server address and signs in again even if an offline step failed,
                // so later tests run online.
                TestInstall.Online(true);
                File.Delete(note);
                UserSessionManager.CurrentInstance.Login();
            }

            Assert.Equal(ConnectionStates.Online, services.ConnectionStatus);
            List<string> uploaded = new List<string>();
            // Collects the names reported as successful, skipping Progress reports; the returned
            // list holds the documents that failed.
            SyncDocumentEntityList failed = services.SyncDocument(null, delegate (SyncDocumentModule module, string name, string message, bool success) { if (success && module != SyncDocumentModule.Progress) uploaded.Add(name); });

            Assert.Empty(failed);
            // Sorted before comparing because the upload order is not asserted; after the shared
            // run tag, " Away" sorts before " Train".
            Assert.Equal(new[] { run + " Away.txt", run + " Train note.txt" }, uploaded.OrderBy(n => n).ToArray());
            MetadataEntity checkedIn = services.GetMetadata(1, taken.DocumentGuid);
            // Both offline check-ins reach the server as one new version, 2, with the last content
            // written.
            Assert.Equal(2, checkedIn.Version);
            Assert.Equal(DocumentStatus.CheckedIn, checkedIn.Status);
            Assert.Equal("after the trip", Download(taken.DocumentGuid));
            DocumentEntity train = services.GetDocuments(1, acme).Single(d => d.DisplayName == run + " Train note.txt");
            Assert.Equal("written on the train", Download(train.DocumentGuid));
            // A second sync right after reports no failures.
            Assert.Empty(services.SyncDocument(null, delegate { }));
        }

        [Fact]
        public void ScannedFileQueuedAndUploaded()
        {
            RoutingServices routing = UserSessionManager.CurrentInstance.RoutingServices;
            string name = run + "-receipt.tif";
            // The scan must lie in the user's scan folder; AddScanDocument queues it with status
            // UnSent.
            string file = PfxDocumentServices.UserScanFolderPath + name;
            Directory.CreateDirectory(PfxDocumentServices.UserScanFolderPath);
            File.WriteAllText(file, "scanned receipt");
            ScanEntity scan = new ScanEntity(name);
            routing.AddScanDocument(ref scan, file);
            Assert.Equal(RoutingStatus.UnSent, routing.GetScanDocument(scan.DocumentGuid).Status);

            routing.UploadScanDocument(ref scan);

            // A successful upload removes the queue entry and the scanned file.
            Assert.False(routing.IsScanDocumentExists(scan.DocumentGuid));
            Assert.False(File.Exists(file));

            // the server has one by that name now: a second is refused until it may overwrite
            File.WriteAllText(file, "scanned again");
            ScanEntity again = new ScanEntity(name);
            routing.AddScanDocument(ref again, file);
            DocumentWebException refused = Assert.Throws<DocumentWebException>(() => routing.UploadScanDocument(ref again));
            Assert.Contains("already exists", refused.Message);
            // The status is masked with Failed because it can combine flags; only the Failed bit
            // is checked.
            Assert.Equal(RoutingStatus.Failed, routing.GetScanDocument(again.DocumentGuid).Status & RoutingStatus.Failed);
            // Overwriting replaces the server's file of that name and removes the scan from the
            // queue.
            routing.OverwriteScanDocument(again.DocumentGuid);
            Assert.False(routing.IsScanDocumentExists(again.DocumentGuid));
        }

        [Fact]
        public void ComBatchCallsOnDocumentLists()
        {
            MetadataEntity first = Add("Batch 1.txt", "one"), second = Add("Batch 2.txt", "two");
            // The COM-style batch calls take semicolon-joined GUID strings and dates as strings.
            string both = first.DocumentGuid + ";" + second.DocumentGuid;

            services.CheckOut(1, both, DateTime.Today.AddDays(3).ToString(), "batch", string.Empty, false);
            Assert.True(services.IsDocumentCheckedOut(1, first.DocumentGuid.ToString()));
            Assert.True(services.IsDocumentCheckedOut(1, second.DocumentGuid.ToString()));

            services.CheckIn(1, both, "batch done", string.Empty, false, false);
            Assert.False(services.IsDocumentCheckedOut(1, first.DocumentGuid.ToString()));
            Assert.Equal(2, services.GetMetadata(1, second.DocumentGuid).Version);

            services.Download(1, both);
            // Both documents must show up in the downloaded list after the batch download.
            Assert.Equal(2, services.GetDownloadedDocuments(1, "DEMO").Count(m => m.DocumentGuid == first.DocumentGuid || m.DocumentGuid == second.DocumentGuid));

            // each document that fails is named in the error; the others are done
            Guid missing = Guid.NewGuid();
            // The list is processed past a failure: the unknown GUID is named in the exception,
            // followed by "##Document not found.##", while the other document is still checked
            // out.
            COMException failed = Assert.Throws<COMException>(() => services.CheckOut(1, missing + ";" + first.DocumentGuid, DateTime.Today.ToString(), string.Empty, string.Empty, false));
            Assert.StartsWith(missing + "##Document not found.##", failed.Message);
            Assert.True(services.IsDocumentCheckedOut(1, first.DocumentGuid.ToString()));
        }

        [Fact]
        public void ProjectCallsThroughTheProjectService()
        {
            // The project calls return XML strings, which are parsed with XElement to check their
            // attributes.
            Assert.Equal("1", services.GetOfficeID());
            Assert.Contains(XElement.Parse(services.ClientList("1", true)).Elements(), c => (string)c.Attribute("ClientName") == "Acme Corporation");
            Assert.Equal("2024 Audit", (string)XElement.Parse(services.ProjectInfo("e2b5c8d4-9d6f-4a01-8c45-5b3f1d4e6f55")).Element("Project").Attribute("ProjectName"));

            string projectGuid = services.AddProject(acme.ToString(), "P-" + run, "Tax review", "2025-06-30T00:00:00");

            XElement project = XElement.Parse(services.ProjectList(acme.ToString())).Elements().Single(p => (string)p.Attribute("ProjectId") == "P-" + run);
            // The stored ProjectGuid is upper-cased before comparing, so the value AddProject
            // returns is expected in upper case.
            Assert.Equal(projectGuid, ((string)project.Attribute("ProjectGuid")).ToUpper());
            Assert.Equal("Tax review", (string)project.Attribute("ProjectName"));
            // Adding a project with an ID already in use fails with a SoapException whose message
            // contains "already used".
            Assert.Contains("already used", Assert.Throws<SoapException>(() => services.AddProject(acme.ToString(), "P-" + run, "Again", string.Empty)).Message);
        }

        [Fact]
        public void ClientListCacheBuiltFromTheServer()
        {
            // The cache file sits in the user's Personal folder under DocumentClient and the user
            // id. Deleting it forces CacheClientList to build the cache from the server.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DocumentClient", "demo", "ClientList.xml");
            File.Delete(file);

            UserSessionManager.CurrentInstance.CacheClientList();

            Assert.True(File.Exists(file));
            // Selects the client's row by GUID and casts it to the typed row, then follows its
            // company and office parent rows.
            clientListCache.ClientRow acmeRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + acme + "'").Single();
            Assert.Equal("Acme Corporation", acmeRow.ClientName);
            Assert.Equal("Demo Company", acmeRow.CompanyRow.CompanyName);
            Assert.Equal("Main Office", acmeRow.CompanyRow.OfficeRow.OfficeName);
            Assert.Equal(4, UserSessionManager.ClientList.Client.Rows.Count);

            // the next refresh only asks for what changed since, and keeps the list
            DateTime built = SyncHelper.GetLastSyncTime();
            new SyncService().RefreshClientList();
            Assert.True(SyncHelper.GetLastSyncTime() > built);
            Assert.Equal(4, UserSessionManager.ClientList.Client.Rows.Count);
            clientListCache saved = new clientListCache();
            saved.ReadXml(file);
            Assert.Equal(4, saved.Client.Rows.Count);
        }
    }
}
