/*
 * Runs the tray program end to end against the shared server fixture and checks the results on
 * disk, in the server's store and in the dialogs that open. Most facts drive the program through
 * NotifyRun and its Program object. The others use TrayProcess, which works the program from
 * outside by menu names, window titles, mouse clicks and xdo keystrokes. xUnit gives every fact
 * the same NotifyServerFixture, so companies and clients added by one fact stay for later ones.
 * Many file names carry the run's user id so that facts do not collide. Waits use polling with
 * WaitUntil, fixed sleeps and timer intervals shortened with SetInterval; a dialog that must not
 * appear is checked by expecting WaitForDialog to throw TimeoutException.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CSharp;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The tray program's jobs, each from the program's start against the server stand-in.
    /// </summary>
    public class NotifyTests : IClassFixture<NotifyServerFixture>
    {
        /// <summary>
        /// One fixture instance, injected by xUnit and shared by every fact in the class. Its Data,
        /// Folder and Home paths and its store are where the checks look for uploads.
        /// </summary>
        private readonly NotifyServerFixture server;

        public NotifyTests(NotifyServerFixture server)
        {
            this.server = server;
        }

        private static void WaitUntil(Func<bool> condition, int seconds)
        {
            // Polls the condition until it holds, for at most the given number of seconds. All the
            // waits for the program's background work go through here.
            NotifyProgram.WaitUntil(condition, seconds);
        }

        private XElement[] ServerDocuments(string displayName)
        {
            // Reloads the server store on every call and returns each Document element that has a
            // DisplayName descendant equal to the name. A name that was never uploaded gives an
            // empty array, so callers check Length, Single or Empty to pin the exact count.
            return server.LoadStore().Descendants("Document").Where(d => d.Descendants("DisplayName").Any(n => n.Value == displayName)).ToArray();
        }

        [Fact]
        public void TrayMenuLogsInLogsOutAndExits()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                // Before login only Login and Exit are enabled, and they come back in this order.
                Assert.Equal(new[] { "Login", "Exit" }, run.Program.EnabledMenuItems());
                run.Login();
                Assert.True(run.Program.LoggedIn);
                Assert.Equal(new[] { "Logout", "Settings", "Sync Client List", "Sync Data Files", "Exit" }, run.Program.EnabledMenuItems());
                // Logging in is expected to have filled the client list cache already.
                Assert.Contains("Acme Corporation", run.ClientList);

                run.Program.Click("Logout");
                run.Program.WaitIdle();
                Assert.False(run.Program.LoggedIn);
                Assert.Equal(new[] { "Login", "Exit" }, run.Program.EnabledMenuItems());

                // Logged in again, one scan watcher takes the file: it goes up once, with no error.
                run.Login();
                File.WriteAllText(Path.Combine(run.UserFolder, "Scan", "again.pdf"), "scanned page");
                WaitUntil(() => File.Exists(Path.Combine(server.Data, "scan", run.UserId, "again.pdf")), 60);
                // The three seconds give a second upload of the same scan time to fail. After
                // that, no dialog may open within one more second.
                System.Threading.Thread.Sleep(3000);
                Assert.Throws<TimeoutException>(() => run.Program.WaitForDialog(1));

                run.Program.Click("Logout");
                // Exit is expected to report true once the program is logged out.
                Assert.True(run.Program.Exit());
            }
        }

        [Fact]
        public void SettingsAreSavedAndTheWatchersFollowThem()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                run.Login();
                string dropBox = Path.Combine(run.UserFolder, "Drop-Box");
                string newDropBox = Path.Combine(run.UserFolder, "Inbox");
                run.Program.Click("Settings");
                // WaitForDialog returns the name of the dialog that opened.
                Assert.Equal("DocUserPreferences", run.Program.WaitForDialog(30));
                // Replaces the drop-box path in the settings dialog with the new folder before OK
                // is pressed.
                run.Program.Retype(dropBox, newDropBox);
                run.Program.Accept();
                run.Program.WaitIdle();

                // Accepting the dialog must write the new path into DocumentUserSettings.xml in
                // the user's folder.
                Assert.Contains("<DropboxWatcherFolder>" + newDropBox + "</DropboxWatcherFolder>", File.ReadAllText(Path.Combine(run.UserFolder, "DocumentUserSettings.xml")));
                // At 300 ms the drop-box timer ticks ten times within the three-second window used
                // below.
                run.Program.SetInterval("dropboxWatcherSyncTimer", 300);
                // The old folder is no longer watched; the new one is.
                DropIdle(Path.Combine(dropBox, "old.txt"));
                Assert.Throws<TimeoutException>(() => run.Program.WaitForDialog(3));
                DropIdle(Path.Combine(newDropBox, "letter.txt"));
                Assert.Equal("AddDocument", run.Program.WaitForDialog(30));
                run.Program.Cancel();
            }
        }

        [Fact]
        public void DoubleClickSignsInAndOpensTheSettings()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                // A double-click while logged out must first ask for sign-in, and then open the
                // settings dialog.
                run.Program.DoubleClickTray();
                run.SignIn();
                Assert.Equal("DocUserPreferences", run.Program.WaitForDialog(30));
                run.Program.Accept();
                run.Program.WaitIdle();

                Assert.True(run.Program.LoggedIn);
                Assert.True(File.Exists(Path.Combine(run.UserFolder, "DocumentUserSettings.xml")));
                // The ampersand is matched in its escaped form, as it stands in XML text. The
                // upload helper's ClientName check reads XElement.Value, which gives the plain
                // ampersand.
                Assert.Contains("Baker &amp; Sons", run.ClientList);
            }
        }

        [Fact]
        public void SyncClientListRebuildsTheCacheAndSyncDataFilesShowsTheSync()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                run.Login();
                string cache = Path.Combine(run.UserFolder, "ClientList.xml");
                // An empty cache root means the client names can only come back through the
                // rebuild.
                File.WriteAllText(cache, "<clientListCache />");
                run.Program.Click("Sync Client List");
                run.Program.WaitIdle();
                Assert.Contains("Carter Family Trust", File.ReadAllText(cache));

                // The synchronization dialog closes by itself once nothing failed.
                run.Program.Click("Sync Data Files");
                // WaitIdle returns only after the synchronization dialog has closed by itself.
                Assert.Equal("SynchronizationDialog", run.Program.WaitForDialog(30));
                run.Program.WaitIdle();
            }
        }

        [Fact]
        public void ScanAndTaxFilesAreUploaded()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                run.Login();
                // The user id in the tax file name lets ServerDocuments find only this run's
                // return.
                File.WriteAllText(Path.Combine(run.UserFolder, "Tax", "1040-" + run.UserId + ".pdf"), "tax return");
                // A scan written in two goes, seconds apart, waits for the second.
                string scan = Path.Combine(run.UserFolder, "Scan", "receipt.pdf");
                // The write, three seconds of waiting and the append must reach the server as one
                // file. The content check at the end proves that the upload waited for the second
                // write.
                File.WriteAllText(scan, "scanned ");
                System.Threading.Thread.Sleep(3000);
                File.AppendAllText(scan, "receipt");

                string uploaded = Path.Combine(server.Data, "scan", run.UserId, "receipt.pdf");
                WaitUntil(() => File.Exists(uploaded), 60);
                // Exactly one server document with the name: the tax return must not be uploaded
                // twice.
                WaitUntil(() => ServerDocuments("1040-" + run.UserId + ".pdf").Length == 1, 60);
                // the local scan goes once its upload has returned
                WaitUntil(() => !File.Exists(scan), 30);
                Assert.Equal("scanned receipt", File.ReadAllText(uploaded));
            }
        }

        [Fact]
        public void TaxReturnOfAStoredNameIsAddedUnderATimestampOrSetAside()
        {
            using (TrayProcess tray = new TrayProcess(server))
            {
                tray.Login();
                // Returns of these names are stored already, as a refused upload leaves them.
                string stored = Path.Combine(tray.UserFolder, "Data", "TaxDocuments.XML");
                XDocument taxes = XDocument.Load(stored);
                XNamespace ns = "http://profxdocument/schemas/TaxDocuments.xsd";
                foreach (string name in new[] { "again.pdf", "kept.pdf" })
                    taxes.Root.Add(new XElement(ns + "TaxDocument", new XAttribute("DocumentGuid", Guid.NewGuid()), new XElement(ns + "Name", name),
                        new XElement(ns + "Status", 0), new XElement(ns + "Message"), new XElement(ns + "Created", "2024-04-15T09:00:00"),
                        new XElement(ns + "LastModified", "2024-04-15T09:00:00"), new XElement(ns + "Size", 0), new XElement(ns + "Retry", "false")));
                // Saved before either file is dropped, so the watcher already sees the names as
                // stored when it checks.
                taxes.Save(stored);
                string folder = Path.Combine(tray.UserFolder, "Tax");

                // No: added as another return, its name stamped with the time
                File.WriteAllText(Path.Combine(folder, "again.pdf"), "tax return");
                // Answer presses the named button in the message box with this title.
                tray.Answer("Tax return already exists", "No");
                // Both must hold: a document whose name starts with "again_", and no files left
                // directly in Tax. GetFiles does not recurse, so the Incomplete subfolder does not
                // count.
                WaitUntil(() => server.LoadStore().Descendants("DisplayName").Any(n => n.Value.StartsWith("again_")) && !Directory.GetFiles(folder).Any(), 60);

                // Cancel: not uploaded, set aside, and not asked again
                File.WriteAllText(Path.Combine(folder, "kept.pdf"), "tax return");
                tray.Answer("Tax return already exists", "Cancel");
                // The set-aside copy also carries a suffix after "kept_", so it is matched by
                // pattern.
                WaitUntil(() => Directory.GetFiles(Path.Combine(folder, "Incomplete"), "kept_*.pdf").Length == 1, 30);
                // Twenty seconds give the watcher time to ask again. The anchored title pattern
                // matches only that exact box, and Window returns null when no window matches.
                System.Threading.Thread.Sleep(20000);
                Assert.Null(tray.Window("^Tax return already exists$"));
                Assert.Empty(ServerDocuments("kept.pdf"));
            }
        }

        [Fact]
        public void DropBoxFileIsOfferedOnceIdleThenUploadedAndMovedBesideAnEarlierOneOfItsName()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                run.Login();
                // The name carries the user id so that the Complete folder and the server store
                // hold only this run's files.
                string folder = Path.Combine(run.UserFolder, "Drop-Box"), name = "dropped-" + run.UserId;
                UploadThroughTheDialog(run, folder, name);
                // the same name, without an extension, again: Complete holds it already
                DropIdle(Path.Combine(folder, name));
                Assert.Equal("AddDocument", run.Program.WaitForDialog(30));
                run.Program.Upload(new Guid("b7d2e4f1-6a3c-4d8e-9f12-2e0c8a1b3c22"));
                WaitUntil(() => !File.Exists(Path.Combine(folder, name)), 60);
                // Complete already holds the first file of this name. The second one must sit
                // there under the name with a suffix in parentheses, and be the only such file.
                Assert.Single(Directory.GetFiles(Path.Combine(folder, "Complete"), name + "(*)"));
            }
        }

        [Fact]
        public void AddDocumentsDialogChoosesTheOfficesCompanyAndPublishesWhereTheCompanyHasNoCabinets()
        {
            // listed ahead of the users' default company, Demo Company
            server.AddCompany("ABBY", "Abbey Books");
            Guid reader = server.AddClient("Abbey Reader", "ABBY", true);
            using (NotifyRun run = new NotifyRun(server))
            {
                run.Login();
                run.Program.SetInterval("dropboxWatcherSyncTimer", 300);
                DropIdle(Path.Combine(run.UserFolder, "Drop-Box", "office-" + run.UserId + ".txt"));
                Assert.Equal("AddDocument", run.Program.WaitForDialog(30));
                // the user's office chosen again brings back its default company
                run.Program.Choose("CompanyDropdown", "Abbey Books");
                run.Program.Choose("OfficeDropdown", "Main Office");
                // Choosing the user's office again resets the company to the code DEMO, even
                // though another company had been chosen.
                Assert.Equal("DEMO", run.Program.SelectedOrganization());
                // a portal client of a company with no portal cabinets
                run.Program.Choose("CompanyDropdown", "Abbey Books");
                // A portal client of a company without portal cabinets is expected to make Publish
                // return 0.
                Assert.Equal(0, run.Program.Publish(reader));
                run.Program.Cancel();
            }
        }

        [Fact]
        public void EngagementFolderFileIsOfferedOnceIdleThenUploadedAndMoved()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                run.Login();
                // The engagement watcher's folder lies under the server's Home, not under the
                // user's folder. Apart from that it goes through the same idle, offer, upload and
                // move steps as the drop box.
                UploadThroughTheDialog(run, Path.Combine(server.Home, "DocumentClient", "Watcher"), "engagement-" + run.UserId + ".txt");
            }
        }

        /// <summary>
        /// The file as the drop-box queue sees it half a minute after it was written.
        /// </summary>
        private static void Idle(string file)
        {
            // Forty seconds back, past the half minute, and both write and access times are set.
            // The queue then treats the file as finished.
            DateTime idle = DateTime.Now.AddSeconds(-40);
            File.SetLastWriteTime(file, idle);
            File.SetLastAccessTime(file, idle);
        }

        private static void DropIdle(string file)
        {
            // Writes the file and backdates it at once, so the drop-box queue can offer it without
            // waiting.
            File.WriteAllText(file, "letter");
            Idle(file);
        }

        private void UploadThroughTheDialog(NotifyRun run, string folder, string name)
        {
            // At 300 ms the 1.5-second sleep covers about five timer ticks. The file is still
            // fresh then, so no dialog may open.
            run.Program.SetInterval("dropboxWatcherSyncTimer", 300);
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, "letter");
            System.Threading.Thread.Sleep(1500);
            // Not offered while it may still be written to.
            Assert.Throws<TimeoutException>(() => run.Program.WaitForDialog(1));

            // Only after backdating may the AddDocument dialog appear.
            Idle(file);
            Assert.Equal("AddDocument", run.Program.WaitForDialog(30));
            run.Program.Upload(new Guid("b7d2e4f1-6a3c-4d8e-9f12-2e0c8a1b3c22"));

            // After upload the file is moved into the Complete subfolder beside it and is gone
            // from its first place.
            WaitUntil(() => File.Exists(Path.Combine(folder, "Complete", name)), 60);
            Assert.False(File.Exists(file));
            XElement document = ServerDocuments(name).Single();
            // The single server document must record the client chosen for the upload, so the
            // client is checked there.
            Assert.Equal("Baker & Sons", document.Descendants("ClientName").First().Value);
        }

        [Fact]
        public void ClientListTimerBringsInAClientAddedOnTheServer()
        {
            string userId;
            using (NotifyRun run = new NotifyRun(server))
            {
                // The user id is kept so that the second run reuses the same user folder and
                // client list cache.
                userId = run.UserId;
                run.Login();
                Assert.True(run.Program.Exit());
            }
            // Added while the program is stopped. The restarted run's cache therefore lacks this
            // client until a sync runs.
            server.AddClient("Abbott Holdings");
            using (NotifyRun run = new NotifyRun(server, userId))
            {
                run.Login();
                // Login alone does not refresh a cache that already exists; the timer has to bring
                // in the new client.
                Assert.DoesNotContain("Abbott Holdings", run.ClientList);
                run.Program.SetInterval("clientListSyncTimer", 200);
                WaitUntil(() => run.ClientList.Contains("Abbott Holdings"), 90);
            }
        }

        [Fact]
        public void ClientListTimerBringsInACompanyAddedOnTheServerWithItsClient()
        {
            string userId;
            using (NotifyRun run = new NotifyRun(server))
            {
                userId = run.UserId;
                run.Login();
                Assert.True(run.Program.Exit());
            }
            server.AddCompany("HARB", "Harbor Partners");
            // The new client belongs to the new company, so both names must arrive together.
            server.AddClient("Quill Bakery", "HARB");
            using (NotifyRun run = new NotifyRun(server, userId))
            {
                run.Login();
                Assert.DoesNotContain("Harbor Partners", run.ClientList);
                // Account, office, then the company stage, which finds the new company.
                run.Program.SetInterval("clientListSyncTimer", 200);
                WaitUntil(() => run.ClientList.Contains("Harbor Partners") && run.ClientList.Contains("Quill Bakery"), 90);
                // Existing clients stay in the cache, so the sync must add the new entries without
                // dropping the old ones.
                Assert.Contains("Acme Corporation", run.ClientList);
            }
        }

        [Fact]
        public void FullRebuildRunsInTheConfiguredHourAndTempFilesArePurged()
        {
            using (NotifyRun run = new NotifyRun(server))
            {
                run.Login();
                string cache = Path.Combine(run.UserFolder, "ClientList.xml");
                File.WriteAllText(cache, "<clientListCache />");
                int hour = DateTime.Now.Hour;
                run.Program.SetSetting("FullClientListSyncEnabled", true);
                // Sets the next hour on a 12-hour clock. For example, at hour 11, (11+1)%12 is 0
                // and becomes 12, and since 12 is not below 12 nor 24 the half is PM: noon. At
                // hour 23, (23+1)%12 is 0 and becomes 12, and 24 gives AM: midnight.
                run.Program.SetSetting("FullClientListSyncTimeOfDay", (hour + 1) % 12 == 0 ? 12 : (hour + 1) % 12);
                run.Program.SetSetting("FullClientListSyncAMPM", hour + 1 < 12 || hour + 1 == 24 ? "AM" : "PM");
                run.Program.SetSetting("ClientSyncTimerMinuteCount", 60);
                run.Program.SetInterval("clientListFullSyncTimer", 200);
                System.Threading.Thread.Sleep(1000);
                // Five ticks of the 200 ms timer pass, but the configured hour is not yet due, so
                // the cache must stay untouched.
                Assert.Equal("<clientListCache />", File.ReadAllText(cache));

                // Switching to the current hour makes the rebuild due. For example, hour 0 gives
                // 12 AM and hour 13 gives 1 PM.
                run.Program.SetSetting("FullClientListSyncTimeOfDay", hour % 12 == 0 ? 12 : hour % 12);
                run.Program.SetSetting("FullClientListSyncAMPM", hour < 12 ? "AM" : "PM");
                WaitUntil(() => File.ReadAllText(cache).Contains("Acme Corporation"), 30);

                // The purge timer empties the Complete folders, then waits the day count again.
                string complete = Path.Combine(run.UserFolder, "Scan", "Complete");
                Directory.CreateDirectory(complete);
                File.WriteAllText(Path.Combine(complete, "old.pdf"), "x");
                run.Program.SetInterval("purgeTempTimer", 200);
                // The purge removes the Complete folder itself, not only its files.
                WaitUntil(() => !Directory.Exists(complete), 30);
                // The purge is recorded once the folders are gone.
                WaitUntil(() => File.ReadAllText(Path.Combine(run.UserFolder, "DocumentUserSettings.xml")).Contains("<TempFilePurgeLastRun>" + DateTime.Now.ToString("yyyy-MM-dd")), 10);
                Directory.CreateDirectory(complete);
                File.WriteAllText(Path.Combine(complete, "new.pdf"), "x");
                System.Threading.Thread.Sleep(1000);
                // The date recorded in the settings keeps the timer from purging again at its next
                // ticks, so the new file survives.
                Assert.True(File.Exists(Path.Combine(complete, "new.pdf")));
            }
        }

        [Fact]
        public void AnotherProcessRefreshesTheClientListAndASecondStartFindsTheFirst()
        {
            string userId;
            using (NotifyRun run = new NotifyRun(server))
            {
                userId = run.UserId;
                run.Login();
                Assert.True(run.Program.Exit());
            }
            server.AddClient("Ipswich Partners");
            using (NotifyRun run = new NotifyRun(server, userId))
            {
                run.Login();
                Assert.DoesNotContain("Ipswich Partners", run.ClientList);
                // The cache is checked with no wait, so the refresh must be finished by the time
                // the other process exits with 0.
                Assert.Equal(0, RunProcess(CompileRefreshClient()));
                Assert.Contains("Ipswich Partners", run.ClientList);

                // A second start asks the first to come forward and ends.
                Assert.Equal(0, RunProcess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocumentServiceNotify.exe")));
                Assert.True(run.Program.Running);
            }
        }

        /// <summary>
        /// A scan put in the scan folder a second time, whose upload the server refuses; its
        /// message box stays open.
        /// </summary>
        private void RefusedScan(TrayProcess tray, string folder, string name)
        {
            // The first write is uploaded and removed locally. The second write of the same name
            // is then refused, and the failure box stays open for the caller.
            File.WriteAllText(Path.Combine(folder, name), "scanned " + name);
            WaitUntil(() => File.Exists(Path.Combine(server.Data, "scan", tray.UserId, name)) && !File.Exists(Path.Combine(folder, name)), 60);
            File.WriteAllText(Path.Combine(folder, name), "scanned again");
            tray.WaitForWindow("^Add Scan File Failed$", 60);
        }

        [Fact]
        public void SyncClientListAfterRefusedScanUploadsRefreshesTheCacheAtOnce()
        {
            using (TrayProcess tray = new TrayProcess(server))
            {
                tray.Login();
                string cache = Path.Combine(tray.UserFolder, "ClientList.xml");
                // Every 12 s a scan and a tax return; from the fourth on each scan name comes a
                // second time and its upload is refused. The client list is synchronized after
                // every second round.
                for (int round = 1; round <= 6; round++)
                {
                    // Each round is timed from its start, so every round lasts twelve seconds
                    // whatever the writes cost.
                    DateTime next = DateTime.Now.AddSeconds(12);
                    // round % 3 gives s1, s2, s0 and then s1, s2, s0 again, so rounds four to six
                    // repeat the scan names of rounds one to three. round % 2 alternates t1 and
                    // t0.
                    File.WriteAllText(Path.Combine(tray.UserFolder, "Scan", "s" + round % 3 + ".pdf"), "scanned " + round);
                    File.WriteAllText(Path.Combine(tray.UserFolder, "Tax", "t" + round % 2 + ".pdf"), "tax return " + round);
                    // From round four on, each repeated scan is refused, and its failure box is
                    // dismissed before the round waits out its time.
                    if (round > 3)
                        tray.Ok("Add Scan File Failed");
                    // Math.Max keeps the sleep at zero when the round has already taken more than
                    // twelve seconds.
                    System.Threading.Thread.Sleep(Math.Max(0, (int)(next - DateTime.Now).TotalMilliseconds));
                    // Rounds two, four and six empty the cache and must see it rebuilt within
                    // fifteen seconds of the menu click.
                    if (round % 2 == 0)
                    {
                        File.WriteAllText(cache, "<clientListCache />");
                        tray.Menu("Sync Client List");
                        WaitUntil(() => File.Exists(cache) && File.ReadAllText(cache).Contains("Carter Family Trust"), 15);
                    }
                }
            }
        }

        [Fact]
        public void SettingsOkWhileAScanUploadIsRefusedRaisesNoErrorAndWatchesTheNewFolder()
        {
            using (TrayProcess tray = new TrayProcess(server))
            {
                tray.Login();
                RefusedScan(tray, Path.Combine(tray.UserFolder, "Scan"), "page.pdf");
                // With the upload's message box still open, another scan folder in the settings.
                string scans = Path.Combine(server.Folder, "scans-" + tray.UserId);
                tray.Menu("Settings");
                // The first two numbers returned are used as the window's origin, and the clicks
                // below are offsets from it.
                int[] settings = tray.WaitForWindow("^Settings$", 60);
                // Mono maps the dialog before its Load has filled it
                System.Threading.Thread.Sleep(2000);
                // The old folder deleted from its start and the new one typed, with no modifier
                // key and no scrolling of the text: while the upload's box runs on another
                // thread, Mono's X11 driver can miss a Ctrl and hang a text box that scrolls.
                tray.Click(settings[0] + 190, settings[1] + 288);
                tray.Xdo("key Home");
                // 150 Delete presses, 10 ms apart, clear a path of up to 150 characters from its
                // start.
                tray.Xdo("key --repeat 150 --repeat-delay 10 Delete");
                tray.Xdo("type " + scans);
                // This click presses OK; the settings window must then close within thirty
                // seconds.
                tray.Click(settings[0] + 366, settings[1] + 471);
                WaitUntil(() => tray.Window("^Settings$") == null, 30);
                tray.Ok("Add Scan File Failed");
                System.Threading.Thread.Sleep(3000);
                // Only after the failure box is dismissed may no Error window appear.
                Assert.Null(tray.Window("^Error$"));

                File.WriteAllText(Path.Combine(scans, "new.pdf"), "scanned");
                WaitUntil(() => File.Exists(Path.Combine(server.Data, "scan", tray.UserId, "new.pdf")), 60);
                // The refused scan is found in the Incomplete subfolder of the new scan folder.
                Assert.True(File.Exists(Path.Combine(scans, "Incomplete", "page.pdf")));
            }
        }

        [Fact]
        public void ExitEndsTheProgramAtOnceAndAStartRightAfterWorks()
        {
            using (TrayProcess tray = new TrayProcess(server))
            {
                tray.Login();
                // Exit while the scan watcher waits before it uploads a new scan.
                File.WriteAllText(Path.Combine(tray.UserFolder, "Scan", "waiting.pdf"), "scanned");
                // Two seconds put the exit into the watcher's wait before it uploads.
                System.Threading.Thread.Sleep(2000);
                tray.Menu("Exit");
                // The process must end within five seconds.
                Assert.True(tray.Ended(5));

                // The same TrayProcess is started again right away.
                tray.Start();
                tray.Login();
                tray.Menu("Logout");
                System.Threading.Thread.Sleep(3000);
                tray.Menu("Exit");
                Assert.True(tray.Ended(5));
                // Exiting after a logout must log no FATAL line on the program's output.
                Assert.DoesNotContain("FATAL", tray.Output.ToString());

                tray.Start();
                tray.Menu("Login");
                // The third start must still open its Login window when asked.
                tray.WaitForWindow("^Login$", 30);
            }
        }

        /// <summary>
        /// A small program of its own that asks the tray program, over its IPC channel, to
        /// refresh the client list.
        /// </summary>
        private string CompileRefreshClient()
        {
            string exe = Path.Combine(server.Folder, "RefreshClientList.exe");
            // References System.dll and the ClientLogic assembly from the test's base directory.
            // The program is built as an executable in the fixture's folder.
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MELRILIX.Document.ClientLogic.dll") }, exe);
            parameters.GenerateExecutable = true;
            // The compiled Main gets a remoting proxy for ISyncService at the IPC server name the
            // tray program publishes, and calls RefreshClientList once.
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "using System; using MELRILIX.Document.ClientLogic.Classes;" +
                "class RefreshClientList { static void Main() { ((ISyncService)Activator.GetObject(typeof(ISyncService), \"ipc://\" + SyncHelper.IpcServerName + \"/SyncService\")).RefreshClientList(); } }");
            // Any compile error fails the fact here, before the program is run.
            Assert.Empty(results.Errors);
            return exe;
        }

        private static int RunProcess(string exe)
        {
            // The path is quoted so that folders with spaces reach mono as one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"");
            start.UseShellExecute = false;
            // MONO_PATH points at the base directory so that the started program can load
            // ClientLogic and its other assemblies from there.
            start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            using (Process process = Process.Start(start))
            {
                // After sixty seconds without exit the fact fails. Otherwise the exit code is
                // returned for the caller to check.
                Assert.True(process.WaitForExit(60000));
                return process.ExitCode;
            }
        }
    }
}
