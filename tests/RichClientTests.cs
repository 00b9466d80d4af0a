/*
 * Integration tests that start the document server from the build output as a child process on a
 * loopback port and log in over SOAP to get a session token. They then drive the upload and
 * check-in controls on a real form, and check the results both in the controls' status strings and
 * in the server's store.xml and files folder. One collection fixture holds a single server for
 * both test classes, and the collection is not run in parallel with others. The mapped-drive tests
 * call native connection functions through P/Invoke against a per-test connections file, then read
 * the mappings back and open a document through DirectEdit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using MELRILIX.Document.RichClient;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The document server stand-in from the build output, on a free port with a fresh data
    /// folder, and the session the portal would put into its page (user demo).
    /// </summary>
    public class PortalServerFixture : IDisposable
    {
        /// <summary>
        /// Url is the loopback base address, Token comes from the login reply, and Data is the temp
        /// folder the server writes store.xml and
        /// files/&lt;guid&gt;/&lt;version&gt;&lt;extension&gt; into.
        /// </summary>
        public readonly string Url, Token, Data;
        private readonly Process server;

        public PortalServerFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test's base directory until the solution file is found; TrimEnd is
            // needed because BaseDirectory ends in a separator, and GetDirectoryName of "a/b/"
            // would return "a/b" without moving up.
            while (!System.IO.File.Exists(Path.Combine(root, "MELRILIX.Document.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // the server can bind the same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            Data = Path.Combine(Path.GetTempPath(), "richclient-" + Guid.NewGuid().ToString("N"));
            // The server takes the port and the data folder as its two arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "DocumentServer.exe " + port + " " + Data);
            start.WorkingDirectory = Path.Combine(root, "stubs/DocumentServer/bin/Debug");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // MONO_IOMAP=all makes Mono ignore case and backslash differences in paths, which the
            // backslash folder paths in the requests rely on.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            server = Process.Start(start);
            // ReadLine blocks until the server prints its first line, so no request is sent before
            // it is listening.
            string line = server.StandardOutput.ReadLine();
            Assert.StartsWith("Document server on", line);

            WebClient client = new WebClient();
            client.Headers["Content-Type"] = "text/xml; charset=utf-8";
            // The SOAP 1.1 action header must be a quoted URI.
            client.Headers["SOAPAction"] = "\"http://profxdocument/services/DeskTopSSOWebService/AuthenticateUser\"";
            string reply = client.UploadString(Url + "/DeskTopSSO/DeskTopSSOWebService.asmx",
                "<s:Envelope xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'><s:Body><AuthenticateUser xmlns='http://profxdocument/services/DeskTopSSOWebService'>" +
                "<userId>demo</userId><password>demo</password></AuthenticateUser></s:Body></s:Envelope>");
            Token = Regex.Match(reply, "<token>(.*)</token>").Groups[1].Value;
        }

        /// <summary>
        /// The stored metadata of a document, as the server keeps it.
        /// </summary>
        public XElement Document(string documentGuid)
        {
            // store.xml is reloaded on every call so it reflects the latest writes; Single throws
            // unless exactly one Metadata entry has that guid.
            return XDocument.Load(Path.Combine(Data, "store.xml")).Descendants("Metadata").Single(m => (string)m.Element("DocumentGuid") == documentGuid);
        }

        public string File(string documentGuid, int version, string extension)
        {
            // For example, guid G, version 2 and ".csv" read files/G/2.csv under the data folder.
            return System.IO.File.ReadAllText(Path.Combine(Data, "files", documentGuid, version + extension));
        }

        public void Dispose()
        {
            // Waiting for exit after Kill makes sure the folder is no longer in use before it is
            // deleted.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(Data, true);
        }
    }

    /// <summary>
    /// Both test classes join this collection, so they share one fixture instance and never run at
    /// the same time as other collections.
    /// </summary>
    [CollectionDefinition("RichClient", DisableParallelization = true)]
    public class RichClientCollection : ICollectionFixture<PortalServerFixture>
    {
    }

    /// <summary>
    /// The web-page controls driven as a page drives them, against the server stand-in.
    /// </summary>
    [Collection("RichClient")]
    public class RichClientTests : IDisposable
    {
        private const string Acme = "a3e1c0d2-5f4b-4b6a-8e21-1c9d7f0a2b11";
        private readonly PortalServerFixture server;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rc" + Guid.NewGuid().ToString("N"));
        private readonly Form page = new Form();
        private readonly RichClientUpload upload = new RichClientUpload();
        private readonly RichClientCheckInCtrl checkIn = new RichClientCheckInCtrl();
        /// <summary>
        /// Star-separated field template for GetMetaData; each test sets it before uploading, and
        /// "{index}" is replaced with the file's index.
        /// </summary>
        private string metadata;

        public RichClientTests(PortalServerFixture server)
        {
            this.server = server;
            Directory.CreateDirectory(folder);
            page.Controls.Add(upload);
            page.Controls.Add(checkIn);
            // Showing the form creates the window handles that PerformClick and the modal open
            // dialog need.
            page.Show();
            // The page handles only GetMetaData; a test that counts the other events handles them.
            upload.GetMetaData += (index, path) => upload.MetaData = metadata.Replace("{index}", index.ToString());
            upload.SetDocumentInfo(1, 1, "DEMO", "Demo Company", Acme, "Acme Corporation", "\\Correspondence", "1", 1, "demo");
            upload.SetPortalDocumentInfo(true, "DEMO", "ACME01", 1);
        }

        public void Dispose()
        {
            page.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The name may include a subfolder, which is created first; the full path is returned.
        /// </summary>
        private string NewFile(string name, string content)
        {
            Directory.CreateDirectory(Path.Combine(folder, Path.GetDirectoryName(name)));
            System.IO.File.WriteAllText(Path.Combine(folder, name), content);
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// The user's part: Browse, the file names typed into the open dialog, Open.
        /// </summary>
        private void UserPicks(params string[] files)
        {
            // A Forms timer ticks on the UI thread, and the modal open dialog runs its own message
            // loop, so the tick fires while the dialog is up; stopping it first makes the handler
            // run only once.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Tick += delegate
            {
                timer.Stop();
                // The most recently opened form titled "Open" is taken, and its controls are
                // flattened so the file-name box and button can be found.
                Control[] dialog = All(Application.OpenForms.Cast<Form>().Last(f => f.Text == "Open"));
                // Each path is quoted and the quoted paths are joined by spaces, which is how
                // several files are typed into the file-name box.
                dialog.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
                dialog.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            timer.Start();
            // The upload control's first button is clicked to open the dialog; this call returns
            // only after the tick handler has pressed Open.
            upload.Controls.OfType<Button>().First().PerformClick();
        }

        private static Control[] All(Control control)
        {
            // Returns the control itself followed by all its descendants, depth first.
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All)).ToArray();
        }

        /// <summary>
        /// FileUploadStatus, one row per file: status, name, comments, published, guid.
        /// </summary>
        private string[][] Status()
        {
            // Fields are separated by "#*#" and grouped in fives; for example, 11 pieces from a
            // trailing separator give 11/5 = 2 rows, and the empty tail piece is dropped.
            string[] s = Regex.Split(upload.FileUploadStatus, "#\\*#");
            return Enumerable.Range(0, s.Length / 5).Select(i => s.Skip(i * 5).Take(5).ToArray()).ToArray();
        }

        private void CheckIn(string documentGuid, string title, string file, CheckInStatus type)
        {
            // The session token goes in the query string here, not in a cookie.
            checkIn.FileUploadHandlerURL = server.Url + "/Portal/upload.ashx?DskTSSOAuth=" + server.Token;
            // The guid and title are put into the XML as given, so the title must match the
            // server's stored name for the check-in to be accepted.
            checkIn.XMLDocumentInfo = "<doc_metadata><do_documentguid>" + documentGuid + "</do_documentguid><do_title>" + title + "</do_title>" +
                "<do_filesize>0</do_filesize><do_status>I</do_status><do_description/><do_caseware>false</do_caseware></doc_metadata>";
            checkIn.CheckInType = (int)type;
            checkIn.Comments = "Reviewed.";
            // The control's first TextBox holds the path of the file to check in.
            checkIn.Controls.OfType<TextBox>().First().Text = file;
            checkIn.CheckIn();
        }

        [Fact]
        public void UploadFilesStoresEachFileWithItsMetadata()
        {
            // With a chunk size of 8, the 23-character minutes give chunks of 8, 8 and 7, and the
            // 10-character budget gives 8 and 2, which is the 3 + 2 progress events expected
            // below.
            string minutes = NewFile("minutes.txt", "Minutes of the meeting."), budget = NewFile("budget.csv", "sales,1200");
            int started = 0, completed = 0, chunks = 0;
            upload.UploadStarted += () => started++;
            upload.ShowUploadStatus += (count, index, size, sent) => chunks++;
            upload.UploadCompleted += () => completed++;
            UserPicks(minutes, budget);
            // This test passes the token through the cookie with NeedCookies set, rather than in
            // the handler URL.
            upload.SetCookieInfo("browser-1", "/", server.Token, "/");
            upload.NeedCookies = true;
            // The index is zero based, so the second file stores "keyword 1".
            metadata = "keyword {index}*General*1*2*Financial Statements**false*false**false*2023";
            upload.UploadFiles(server.Url + "/Portal/upload.ashx", 8);

            string[][] status = Status();
            Assert.Equal(new[] { "True", "True" }, status.Select(s => s[0]));
            Assert.Equal(new[] { "minutes.txt", "budget.csv" }, status.Select(s => s[1]));
            Assert.Equal("Document uploaded successfully.", status[0][2]);
            Assert.Equal(1, started);
            Assert.Equal(1, completed);
            Assert.Equal(3 + 2, chunks);
            // status[1][4] is the guid the server returned for the second file.
            XElement stored = server.Document(status[1][4]);
            Assert.Equal("keyword 1", (string)stored.Element("Keywords"));
            Assert.Equal("Financial Statements", (string)stored.Element("SubclassName"));
            Assert.Equal("2023", (string)stored.Element("Year"));
            Assert.Equal("\\Correspondence", (string)stored.Element("DocumentPath"));
            Assert.Equal("sales,1200", server.File(status[1][4], 1, ".csv"));
        }

        [Fact]
        public void UploadFilesReportsTheServersRefusalPerFile()
        {
            // A document with the first name already exists for this client folder in the fresh
            // store, so that file is refused while the second, in a subfolder, still uploads.
            UserPicks(NewFile("Engagement Letter.txt", "again"), NewFile("new/memo.txt", "memo"));
            metadata = "*General*1*1*Correspondence**false*false**false*0";
            upload.UploadFiles(server.Url + "/Portal/upload.ashx?DskTSSOAuth=" + server.Token, 1024);

            string[][] status = Status();
            Assert.Equal(new[] { "False", "True" }, status.Select(s => s[0]));
            Assert.Equal("A document named Engagement Letter.txt already exists in Acme Corporation\\Correspondence.", status[0][2]);
            Assert.Equal("memo", server.File(status[1][4], 1, ".txt"));
        }

        [Fact]
        public void AddToClientAreaPublishesToTheCabinetFolder()
        {
            UserPicks(NewFile("return.txt", "Tax return"));
            metadata = "2024 return*Client Portal*1*1*Tax Returns";
            upload.AddToClientArea(server.Url + "/Portal/upload.ashx?DskTSSOAuth=" + server.Token, 4096);

            // Single also asserts that exactly one row came back.
            string[] status = Status().Single();
            Assert.Equal("True", status[0]);
            XElement stored = server.Document(status[4]);
            Assert.Equal("true", (string)stored.Element("IsPublished"));
            Assert.Equal("1", (string)stored.Element("CabinetCode"));
            Assert.Equal("1", (string)stored.Element("FolderCode"));
            Assert.Equal("2024 return", (string)stored.Element("Keywords"));
            Assert.Equal("Tax return", server.File(status[4], 1, ".txt"));

            // then a plain upload from the same page goes to the document store, unpublished
            upload.DeleteFiles(">" + Path.Combine(folder, "return.txt") + ">");
            upload.FileUploadStatus = "";
            UserPicks(NewFile("notes.txt", "Notes"));
            metadata = "*General*1*1*Correspondence**false*false**false*0";
            upload.UploadFiles(server.Url + "/Portal/upload.ashx?DskTSSOAuth=" + server.Token, 4096);
            status = Status().Single();
            Assert.Equal("True", status[0]);
            Assert.Equal("false", (string)server.Document(status[4]).Element("IsPublished"));
        }

        [Fact]
        public void AddToCollaborationAreaSendsTheFileInChunks()
        {
            string content = string.Concat(Enumerable.Range(0, 250).Select(i => "line " + i + "\n"));
            UserPicks(NewFile("statements.txt", content));
            metadata = "year end*Client Portal*1*2*Financial Statements";
            upload.AddToCollaborationArea(server.Url + "/Portal/PortalWebService.asmx?DskTSSOAuth=" + server.Token, 1000);

            string[] status = Status().Single();
            // In this path the status is lowercase, and the third field holds the cabinet and
            // folder path instead of a comment.
            Assert.Equal(new[] { "true", "statements.txt", "Client Portal\\Financial Statements" }, status.Take(3));
            Assert.Equal(content, server.File(status[4], 1, ".txt"));
            Assert.Equal("2", (string)server.Document(status[4]).Element("FolderCode"));
        }

        [Fact]
        public void CollaborationAreaRefusesAClientWithoutPortal()
        {
            // Switches to a second client whose portal flag is false, so the server refuses the
            // collaboration upload.
            upload.SetDocumentInfo(1, 1, "DEMO", "Demo Company", "b7d2e4f1-6a3c-4d8e-9f12-2e0c8a1b3c22", "Baker & Sons", "\\Correspondence", "1", 1, "demo");
            upload.SetPortalDocumentInfo(false, "DEMO", "BAKER01", 1);
            UserPicks(NewFile("letter.txt", "letter"));
            metadata = "*Client Portal*1*3*Correspondence";
            upload.AddToCollaborationArea(server.Url + "/Portal/PortalWebService.asmx?DskTSSOAuth=" + server.Token, 1000);

            Assert.Equal(new[] { "false", "letter.txt", "The client Baker & Sons has no portal." }, Status().Single().Take(3));
        }

        [Fact]
        public void CheckInStoresTheNextVersionKeptCheckedOut()
        {
            // Checking in while keeping the document checked out should raise the version from 1
            // to 2, set the status to O and record the user as the one holding it.
            CheckIn("0a7d8f16-1f8b-4c23-8e67-7d5b3f6a8b77", "Trial Balance.csv", NewFile("Trial Balance.csv", "account,amount"), CheckInStatus.CheckedInCheckedOut);

            Assert.True(checkIn.UploadStatus);
            Assert.Equal("Document checked in checked out successfully.", checkIn.UploadStatusMessage);
            XElement stored = server.Document("0a7d8f16-1f8b-4c23-8e67-7d5b3f6a8b77");
            Assert.Equal("2", (string)stored.Element("Version"));
            Assert.Equal("O", (string)stored.Element("Status"));
            Assert.Equal("demo", (string)stored.Element("CheckedoutUser"));
            Assert.Equal("Reviewed.", (string)stored.Element("Description"));
            Assert.Equal("account,amount", server.File("0a7d8f16-1f8b-4c23-8e67-7d5b3f6a8b77", 2, ".csv"));
        }

        [Fact]
        public void CheckInRefusesAnotherNameAndAnEmptyFile()
        {
            // The file name differs from the document's title, so the check-in is refused.
            CheckIn("f1c6d9e5-0e7a-4b12-9d56-6c4a2e5f7a66", "Engagement Letter.txt", NewFile("letter.txt", "signed"), CheckInStatus.CheckedIn);
            Assert.False(checkIn.UploadStatus);
            Assert.Equal("New document name conflicts with existing document name.", checkIn.UploadStatusMessage);

            // The name matches this time but the content is empty; after both refusals the stored
            // version is still 1.
            CheckIn("f1c6d9e5-0e7a-4b12-9d56-6c4a2e5f7a66", "Engagement Letter.txt", NewFile("Engagement Letter.txt", ""), CheckInStatus.CheckedIn);
            Assert.False(checkIn.UploadStatus);
            Assert.Equal("Empty document could not be checked in.", checkIn.UploadStatusMessage);
            Assert.Equal("1", (string)server.Document("f1c6d9e5-0e7a-4b12-9d56-6c4a2e5f7a66").Element("Version"));
        }
    }

    /// <summary>
    /// Drives mapped to shares, kept by the network-connection stand-in in a file of the test's own.
    /// </summary>
    [Collection("RichClient")]
    public class MappedDriveTests : IDisposable
    {
        /// <summary>
        /// Sequential layout passes the fields to native code in declaration order; Type defaults
        /// to 1 for every mapping made here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NetResource
        {
            public int Scope, Type = 1, DisplayType, Usage;
            public string LocalName, RemoteName, Comment, Provider;
        }

        /// <summary>
        /// The ANSI entry points are loaded from libwin32.so, so the strings are marshalled as
        /// single-byte text.
        /// </summary>
        [DllImport("libwin32.so")]
        private static extern int WNetAddConnection2A(NetResource resource, string password, string user, int flags);

        [DllImport("libwin32.so")]
        private static extern int WNetCancelConnection2A(string name, int flags, bool force);

        private readonly string folder = Path.Combine(Path.GetTempPath(), "rc" + Guid.NewGuid().ToString("N"));
        private readonly string share, drive;

        public MappedDriveTests()
        {
            // The share and the drive path both sit under the test folder; the drive path is not
            // created here.
            share = Path.Combine(folder, "fileserver", "docs");
            drive = Path.Combine(folder, "z");
            Directory.CreateDirectory(Path.Combine(share, "acme"));
            // The native functions keep mappings in the file named by MPR_CONNECTIONS, which makes
            // each test start with an empty set; Dispose clears the variable again.
            Environment.SetEnvironmentVariable("MPR_CONNECTIONS", Path.Combine(folder, "connections"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MPR_CONNECTIONS", null);
            Directory.Delete(folder, true);
        }

        private static void Run(string program, string arguments)
        {
            Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }).WaitForExit();
        }

        [Fact]
        public void MappedShareIsReadBack()
        {
            // The first two mappings return 0; mapping "y:" again returns 85, so local names are
            // compared without regard to case.
            Assert.Equal(0, WNetAddConnection2A(new NetResource { LocalName = "Y:", RemoteName = "\\\\fileserver\\Docs" }, null, null, 0));
            Assert.Equal(0, WNetAddConnection2A(new NetResource { LocalName = drive, RemoteName = share }, null, null, 0));
            Assert.Equal(85, WNetAddConnection2A(new NetResource { LocalName = "y:", RemoteName = share }, null, null, 0));

            // Mappings are read back in the order they were added.
            Assert.Equal(new[] { "Y: \\\\fileserver\\Docs", drive + " " + share }, NetworkShares.GetConnectedNetworkShares().Select(d => d.LocalDriveName + " " + d.ShareLocation));
            // The remote name is also matched without regard to case.
            Assert.Equal("Y:", NetworkShares.GetConnectedNetworkShare("\\\\FILESERVER\\docs").LocalDriveName);
            // After Y: is cancelled with force, it is no longer found, while the other mapping
            // remains.
            Assert.Equal(0, WNetCancelConnection2A("Y:", 0, true));
            Assert.Null(NetworkShares.GetConnectedNetworkShare("\\\\fileserver\\docs"));
            Assert.Equal(drive, NetworkShares.GetConnectedNetworkShare(share).LocalDriveName);
        }

        /// <summary>
        /// The document is started through the drive, in the path's own case, by the desktop's
        /// file association (associate.sh: a .txt opens in xedit).
        /// </summary>
        [Fact]
        public void DirectEditOpensTheFileThroughTheMappedDrive()
        {
            Directory.CreateDirectory(Path.Combine(share, "Acme Corporation"));
            System.IO.File.WriteAllText(Path.Combine(share, "Acme Corporation", "Board Minutes.txt"), "minutes\n");
            // The symlink makes the drive path exist on disk and point at the share.
            Run("ln", "-s " + share + " " + drive);
            WNetAddConnection2A(new NetResource { LocalName = drive, RemoteName = share }, null, null, 0);

            new DirectEdit().DoDirectEdit(Path.Combine(share, "Acme Corporation", "Board Minutes.txt"));

            Process editor = null;
            // Polls for up to about ten seconds, and picks only editor processes whose command
            // line contains this test's folder.
            for (int i = 0; i < 100 && editor == null; i++, Thread.Sleep(100))
                editor = Process.GetProcessesByName("xedit").FirstOrDefault(p => System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(folder));
            Assert.NotNull(editor);
            // /proc cmdline is NUL separated, so the last non-empty argument is the opened path.
            string opened = System.IO.File.ReadAllText("/proc/" + editor.Id + "/cmdline").Split('\0').Last(a => a.Length > 0);
            // The editor is killed before the assertion, so a failed check does not leave it
            // running.
            editor.Kill();
            Assert.Equal(Path.Combine(drive, "Acme Corporation", "Board Minutes.txt"), opened);
        }
    }
}
