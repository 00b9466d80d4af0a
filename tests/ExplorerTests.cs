/*
 * The fixture moves the user's DocumentClient folder aside and saves the stored session, then
 * restores both after every fact of the class has run. Each fact calls Run, which creates an
 * application domain and an ExplorerDriver proxy in it. The driver invokes the named ExplorerJobs
 * method by reflection, returns any failure as text, and always calls Stop. A job starts the
 * program's entry point on a background STA thread and then drives it from the test thread. The
 * helpers read private fields by reflection, run code on the UI thread with Invoke, post actions
 * that open modal dialogs with BeginInvoke, and poll with WaitFor. The static fields are per
 * domain, so every job starts with fresh ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DocumentExplorer;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.UI.Controls;
using MELRILIX.Document.Services.Entity;
using Microsoft.Win32;
using Xunit;

// The explorer's jobs share the registry, the user's folder and the server with the other tests.

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// Keeps the user's DocumentClient folder aside while the explorer's jobs run, and puts it back.
    /// </summary>
    public class ExplorerFixture : IDisposable
    {
        /// <summary>
        /// The user's DocumentClient folder under the Personal folder, which the jobs create and
        /// fill.
        /// </summary>
        private readonly string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DocumentClient");
        /// <summary>
        /// The side name is unique, so a leftover from another run does not collide with it.
        /// </summary>
        private readonly string saved;
        // The signed-in session the client keeps for the user (HKCU).
        private readonly string sessionKey = (string)typeof(GeneralFunctions).GetMethod("GetDeskTopSSORegistryKeyPath", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
        private readonly UserEntity session;

        public ExplorerFixture()
        {
            saved = folder + ".saved-" + Guid.NewGuid().ToString("N");
            // Moved only when it exists, so jobs start without the user's own settings and cached
            // files.
            if (Directory.Exists(folder))
                Directory.Move(folder, saved);
            // The stored session is read before any job signs in or clears it.
            session = GeneralFunctions.GetUserDetails();
        }

        public void Dispose()
        {
            // An earlier session is written back; otherwise the key the jobs created is removed,
            // and false makes a missing key no error.
            if (session != null)
                GeneralFunctions.SetUserDetails(session);
            else
                Registry.CurrentUser.DeleteSubKeyTree(sessionKey, false);
            // Whatever the jobs left is deleted before the saved folder is moved back into place.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            if (Directory.Exists(saved))
                Directory.Move(saved, folder);
        }
    }

    /// <summary>
    /// Each job starts DocumentExplorer from its Main in an application domain of its own, so
    /// every run is a fresh program start; needs the document server on 8086 and install.sh run
    /// for 004's build output.
    /// </summary>
    public partial class ExplorerTests : IClassFixture<ExplorerFixture>
    {
        private static void Run(string job)
        {
            AppDomainSetup setup = new AppDomainSetup();
            // The new domain uses the test's base directory and config file, so it resolves the
            // same assemblies and settings.
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            AppDomain domain = AppDomain.CreateDomain(job, null, setup);
            // The domain is left loaded: Mono may stop the test host when one that ran windows is unloaded.
            ExplorerDriver driver = (ExplorerDriver)domain.CreateInstanceAndUnwrap(typeof(ExplorerDriver).Assembly.FullName, typeof(ExplorerDriver).FullName);
            string failure = driver.Run(job);
            // A null result is success; otherwise the job's exception text becomes the failure
            // message.
            Assert.True(failure == null, failure);
        }

        [Fact] public void SignInRefusesAnEmptyUserIdAndAWrongPasswordThenOpensTheMainWindow() { Run("SignIn"); }
        [Fact] public void MainWindowShowsClientsRecentFoldersAlphaGroupsAndLocalFiles() { Run("MainWindow"); }
        [Fact] public void ChoosingAClientFillsTheGrid() { Run("ChooseClient"); }
        [Fact] public void GridCheckOutAndCancelCheckOut() { Run("GridCommands"); }
        [Fact] public void EditChecksOutOpensAndChecksInWhenTheEditorCloses() { Run("DirectEdit"); }
        [Fact] public void WordAndAdvancedSearchFillTheGrid() { Run("Search"); }
        [Fact] public void SettingsKeepTheDialogOpenWithoutATaxFolderAreSavedAndReadBack() { Run("Settings"); }
        [Fact] public void HelpOpensThePdfThroughTheFileAssociation() { Run("Help"); }
    }

    /// <summary>
    /// Lives in the job's application domain: runs one job and hands back its failure as text.
    /// </summary>
    public class ExplorerDriver : MarshalByRefObject
    {
        public string Run(string job)
        {
            try
            {
                // GetMethod finds only public methods, so each job must be public and static and
                // take no parameters.
                typeof(ExplorerJobs).GetMethod(job).Invoke(null, null);
                return null;
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is the job's own failure; ToString carries its stack trace
                // across the domain as plain text.
                return e.InnerException.ToString();
            }
            finally
            {
                // Stop runs after success and failure alike, so editors and the window never
                // outlive the job.
                ExplorerJobs.Stop();
            }
        }
    }

    /// <summary>
    /// The jobs, driven through the window's own controls and menu items from the test's thread;
    /// modal dialogs are found in Application.OpenForms and answered there.
    /// </summary>
    public static partial class ExplorerJobs
    {
        /// <summary>
        /// The thread running the program's Main, with its UI.
        /// </summary>
        private static Thread program;
        /// <summary>
        /// Set by Opened once the main window has loaded.
        /// </summary>
        private static docExplorerBrowser window;
        /// <summary>
        /// Every editor process found by Editor, which Stop kills.
        /// </summary>
        private static readonly List<Process> editors = new List<Process>();
        /// <summary>
        /// Any exception escaping the program's Main; WaitFor stops on it early and attaches it.
        /// </summary>
        private static Exception ended;

        #region Helpers
        private static T Field<T>(object owner, string name)
        {
            // GetField does not return private fields declared on a base class, so each base type
            // is searched in turn.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            // Thrown only when no type in the chain declares the field; a wrong T fails at the
            // cast instead.
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static T On<T>(Control control, Func<T> action)
        {
            // Invoke blocks until the delegate has run on the control's UI thread and passes its
            // result and any exception back.
            return (T)control.Invoke(action);
        }

        private static void On(Control control, Action action)
        {
            control.Invoke(action);
        }

        /// <summary>Starts what opens a modal dialog without waiting for it.</summary>
        private static void Post(Control control, Action action)
        {
            // BeginInvoke returns at once, while an Invoke of a click that shows a modal dialog
            // would block the test until the dialog closed.
            control.BeginInvoke(action);
        }

        private static void WaitFor(Func<bool> condition, string what, int seconds = 60)
        {
            // The condition is checked first, so a condition already true returns even when the
            // program has ended.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // A timeout or a crashed program thread throws with the names of the open forms,
                // hidden ones marked, and the program's exception as inner.
                if (DateTime.Now > end || ended != null)
                    throw new TimeoutException("Waited for " + what + "; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Visible ? "" : " (hidden)"))), ended);
                // Polling every 200 ms gives a 60-second wait about 300 checks.
                Thread.Sleep(200);
            }
        }

        private static Form Dialog(string typeName, int seconds = 60)
        {
            Form found = null;
            // On Mono a dialog is visible, with its handle, before its Load has run; Shown comes after.
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible && Field<bool>(f, "shown_raised"))) != null, typeName, seconds);
            return found;
        }

        /// <summary>Answers the message box shown and gives back its text.</summary>
        private static string Answer(string button)
        {
            Form box = Dialog("MessageBoxForm");
            string text = On(box, () => Field<string>(box, "msgbox_text"));
            // Mnemonic ampersands are removed before matching, e.g. "&Yes" matches "Yes"; the
            // click is posted so the next step is not blocked.
            Post(box, () => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());
            return text;
        }

        private static void SignIn(string password)
        {
            Form login = Dialog("LoginFormNONASP");
            On(login, () =>
            {
                // The fields are set and OK is clicked in one call on the login form's thread.
                Field<TextBox>(login, "txtUserId").Text = "demo";
                Field<TextBox>(login, "txtPassword").Text = password;
                Field<Button>(login, "cmdOk").PerformClick();
            });
        }

        private static void Start(bool freshSignIn = false)
        {
            // An empty UserEntity replaces the stored session, so the program asks for a sign-in.
            if (freshSignIn)
                GeneralFunctions.SetUserDetails(new UserEntity());
            // Main is invoked with no arguments, and whatever escapes it is stored in ended for
            // WaitFor.
            program = new Thread(() => { try { typeof(docExplorerBrowser).Assembly.EntryPoint.Invoke(null, null); } catch (Exception e) { ended = e; } });
            // Windows Forms needs an STA thread for dialogs, the clipboard and drag and drop.
            program.SetApartmentState(ApartmentState.STA);
            // As a background thread it cannot keep the test host alive.
            program.IsBackground = true;
            program.Start();
        }

        /// <summary>Waits until the window has loaded the client list.</summary>
        private static void Opened()
        {
            // Mono creates the handle before Load shows the progress panel, so the start counts as
            // done once the client lists have been loaded and the panel is gone.
            WaitFor(() => (window = Application.OpenForms.OfType<docExplorerBrowser>().FirstOrDefault()) != null
                && window.IsHandleCreated && On(window, () => !Panel.SkipLoadingClients && Field<object>(window, "_syncPanel") == null), "the main window");
        }

        private static void StartSignedIn()
        {
            Start();
            // A stored session may open the main window without any login form, so the loop
            // handles both cases within 60 seconds.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (Application.OpenForms.OfType<docExplorerBrowser>().FirstOrDefault() == null && DateTime.Now < end)
            {
                // Matched by Name, not by type name as Dialog does.
                Form login = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Name == "LoginFormNONASP" && f.Visible);
                if (login != null)
                    SignIn("demo");
                Thread.Sleep(200);
            }
            // The full load is awaited separately, with its own 60 seconds.
            Opened();
        }

        internal static void Stop()
        {
            // Editors are killed first, since an open document makes closing the window ask a
            // question.
            foreach (Process editor in editors)
                if (!editor.HasExited)
                    editor.Kill();
            if (window != null && program != null && program.IsAlive)
            {
                // BeginInvoke throws InvalidOperationException once the window's handle is gone;
                // that is ignored.
                try { Post(window, () => window.Close()); } catch (InvalidOperationException) { }
                // Waits up to 30 seconds for Main to return after the close.
                program.Join(30000);
            }
        }

        /// <summary>
        /// Each read fetches the private field again from the window.
        /// </summary>
        private static expClientListPanel Panel { get { return Field<expClientListPanel>(window, "clientListPanel"); } }
        private static directoryGrid Grid { get { return Field<directoryGrid>(window, "documentGrid"); } }
        /// <summary>
        /// The label's text is read on the UI thread.
        /// </summary>
        private static string Status { get { return On(window, () => Field<ToolStripStatusLabel>(window, "docStatusStripLabel").Text); } }

        private static TreeNode Node(params string[] path)
        {
            return On(window, () =>
            {
                // Starts at the tree's top level and takes the first node whose text matches at
                // each level.
                TreeNodeCollection nodes = Field<TreeView>(Panel, "clientTreeView").Nodes;
                TreeNode node = null;
                foreach (string text in path)
                {
                    node = nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
                    // Fails with the missing text; Invoke passes the assertion back to the caller.
                    Assert.True(node != null, "no node " + text);
                    nodes = node.Nodes;
                }
                return node;
            });
        }

        private static string[] Children(params string[] path)
        {
            TreeNode node = Node(path);
            return On(window, () => node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }

        /// <summary>Chooses a client folder in the list and waits for the grid to show it.</summary>
        private static void Choose(params string[] path)
        {
            TreeNode node = Node(path);
            // Setting the panel's SelectedNode starts the load; the callers then poll the grid
            // with WaitFor.
            On(window, () => { Panel.SelectedNode = node; });
        }

        private static DataRow[] Rows()
        {
            // Select with no filter gives a snapshot of every row in the grid's Documents table.
            return On(window, () => Field<DataSet>(Grid, "directoryViewData").Tables["Documents"].Select());
        }

        private static string[] Documents()
        {
            return Rows().Select(r => (string)r["DisplayName"]).ToArray();
        }

        private static string Cell(string document, string column)
        {
            // ToString makes DBNull read "" and a boolean read "True"; First throws when the
            // document is absent.
            return Rows().Where(r => (string)r["DisplayName"] == document).Select(r => r[column].ToString()).First();
        }

        /// <summary>Selects one document in the grid, as a click on its row does.</summary>
        private static void Select(string document)
        {
            On(window, () =>
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(Grid, "documentGridView");
                // Every row is checked, so with duplicate names the last match ends up focused.
                for (int row = 0; row < view.DataRowCount; row++)
                {
                    if ((string)view.GetDataRow(row)["DisplayName"] == document)
                    {
                        view.FocusedRowHandle = row;
                        view.SelectRow(row);
                    }
                }
            });
        }

        private static void Command(string menuItem)
        {
            // The menu items are fields of the grid control, and the click is posted because most
            // commands open dialogs.
            ToolStripMenuItem item = Field<ToolStripMenuItem>(Grid, menuItem);
            Post(window, () => item.PerformClick());
        }

        /// <summary>Clicks OK without waiting, so a message box it opens is seen by the next wait.</summary>
        private static void ClickOk(Form dialog)
        {
            // The dialog's own OK button is clicked by a posted call.
            Post(dialog, () => Field<Button>(dialog, "cmdOk").PerformClick());
        }

        /// <summary>Whether a button shows its caption: it draws dark text on its face, and no other control lies over its middle.</summary>
        private static bool ShowsCaption(Button button)
        {
            return On(button, () =>
            {
                // The button draws itself into a bitmap of its own size.
                using (Bitmap face = new Bitmap(button.Width, button.Height))
                {
                    button.DrawToBitmap(face, new Rectangle(Point.Empty, face.Size));
                    bool text = false;
                    // A 4-pixel margin skips the border, e.g. a 75×23 button is scanned over x
                    // 4–70 and y 4–18 for any pixel with brightness under 0.4.
                    for (int x = 4; x < face.Width - 4; x++)
                        for (int y = 4; y < face.Height - 4; y++)
                            text |= face.GetPixel(x, y).GetBrightness() < 0.4;
                    // The parent's child at the button's centre must be the button itself, or
                    // something covers the caption.
                    return text && button.Parent.GetChildAtPoint(new Point(button.Left + button.Width / 2, button.Top + button.Height / 2)) == button;
                }
            });
        }

        /// <summary>The program the desktop opened for a file (xedit, or xpdf.real for a PDF), found by the file on its command line.</summary>
        private static Process Editor(string fileName, string program = "xedit")
        {
            Process found = null;
            // /proc/<id>/cmdline holds the arguments separated by NUL, and the first matching
            // process by name whose arguments contain the file name is taken.
            WaitFor(() => (found = Process.GetProcessesByName(program).FirstOrDefault(p => File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(fileName))) != null, program + " for " + fileName);
            // Recorded so that Stop kills it if the job does not.
            editors.Add(found);
            return found;
        }

        /// <summary>The file an editor the desktop opened is showing: the last argument on its command line.</summary>
        private static string OpenedFile(Process editor)
        {
            // cmdline ends with a NUL, so the last non-empty piece is the final argument.
            return File.ReadAllText("/proc/" + editor.Id + "/cmdline").Split('\0').Last(a => a.Length > 0);
        }
        #endregion

        public static void SignIn()
        {
            // Start(true) clears the stored session, so the login form always appears.
            Start(true);
            Form login = Dialog("LoginFormNONASP");
            // An emptied user id has to be refused with a message box.
            On(login, () => { Field<TextBox>(login, "txtUserId").Text = ""; });
            ClickOk(login);
            Assert.Equal("Enter your User ID.", Answer("OK"));
            // After the refusal the same login form is still open.
            Assert.Same(login, Dialog("LoginFormNONASP"));
            SignIn("wrong");
            // A wrong password is refused with a message box as well.
            Assert.Contains("We are unable to verify the information that you have entered", Answer("OK"));
            SignIn("demo");
            Opened();
            // The title and the Online status confirm that the main window opened after the
            // correct password.
            Assert.Equal("ProSystem fx Document Explorer", window.Text);
            Assert.Equal("Online", Status);
        }

        public static void MainWindow()
        {
            StartSignedIn();
            // The Key Clients folder comes first, followed by the clients in name order.
            Assert.Equal(new[] { "Key Clients", "3 Rivers Ltd", "Acme Corporation", "Baker & Sons", "Carter Family Trust" }, Children("Demo Accounting Firm", "Main Office", "Demo Company"));
            Assert.Equal(new[] { "Acme Corporation", "Baker & Sons" }, Children("Demo Accounting Firm", "Main Office", "Demo Company", "Key Clients"));
            // With alphabetic folders on and a minimum of 3 clients, the clients are grouped by
            // first letter, and "#" collects a name that starts with a digit.
            On(window, () => { Panel.ShowAlphaClientMin = 3; Panel.ShowAlphaFolders = true; });
            Assert.Equal(new[] { "Key Clients", "#", "A", "B", "C" }, Children("Demo Accounting Firm", "Main Office", "Demo Company"));
            Assert.Equal(new[] { "Acme Corporation" }, Children("Demo Accounting Firm", "Main Office", "Demo Company", "A"));

            // The client is chosen through its letter folder, which must also add it to the recent
            // folders.
            Choose("Demo Accounting Firm", "Main Office", "Demo Company", "A", "Acme Corporation");
            WaitFor(() => On(window, () => Field<ListView>(Panel, "recentFoldersListView").Items.Cast<ListViewItem>().Any(i => i.Text == "Acme Corporation")), "the recent folder");

            TreeView drives = Field<TreeView>(window, "localHostTreeView");
            Assert.Equal("My Computer", On(window, () => drives.Nodes[0].Text));
            // The local tree's first node has a drive entry for the root file system.
            Assert.Contains("Drive /", On(window, () => drives.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            string home = Path.GetFileName(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // Last is used in case several nodes carry the home folder's name.
            On(window, () => { drives.SelectedNode = drives.Nodes[0].Nodes.Cast<TreeNode>().Last(n => n.Text == home); });
            // The list must show a DocumentClient folder, created during this run since the
            // fixture moved the original away.
            Assert.Contains("DocumentClient", On(window, () => Field<ListView>(window, "localDriveListView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
        }

        public static void ChooseClient()
        {
            StartSignedIn();
            Choose("Demo Accounting Firm", "Main Office", "Demo Company", "Acme Corporation");
            WaitFor(() => Documents().Contains("Trial Balance.csv"), "the client's documents");
            // The client's Correspondence subfolder must list exactly one document.
            Choose("Demo Accounting Firm", "Main Office", "Demo Company", "Acme Corporation", "Correspondence");
            WaitFor(() => Documents().SequenceEqual(new[] { "Engagement Letter.txt" }), "the folder's documents");
            Assert.Equal("Checked In", Cell("Engagement Letter.txt", "Status"));
        }

        public static void GridCommands()
        {
            StartSignedIn();
            Choose("Demo Accounting Firm", "Main Office", "Demo Company", "Acme Corporation");
            WaitFor(() => Documents().Contains("Trial Balance.csv"), "the client's documents");

            Select("Trial Balance.csv");
            Command("checkOutToolStripMenuItem");
            // The check-out dialog's OK must be clicked before the status changes.
            ClickOk(Dialog("DocumentCheckout"));
            WaitFor(() => Cell("Trial Balance.csv", "Status") == "Checked Out", "the check-out");

            Select("Trial Balance.csv");
            Command("cancelCheckOutMenuItem");
            // Cancelling the check-out is confirmed with OK in a message box.
            Answer("OK");
            WaitFor(() => Cell("Trial Balance.csv", "Status") == "Checked In", "the cancelled check-out");
        }

        public static void DirectEdit()
        {
            StartSignedIn();
            Choose("Demo Accounting Firm", "Main Office", "Demo Company", "Acme Corporation", "Correspondence");
            WaitFor(() => Documents().Contains("Engagement Letter.txt"), "the folder's documents");
            Select("Engagement Letter.txt");
            // A read-only view opens first; its path is kept to check it still exists at the end.
            Command("viewReadOnly");
            Process viewer = Editor("Engagement Letter.txt");
            string shown = OpenedFile(viewer);
            viewer.Kill();
            Select("Engagement Letter.txt");
            // The direct edit checks the document out while its editor runs.
            Command("directEditToolStripMenuItem");
            Process editor = Editor("Engagement Letter.txt");
            WaitFor(() => Cell("Engagement Letter.txt", "Status") == "Checked Out", "the direct edit's check-out");

            // Closing now warns about the document still open; No keeps the window.
            Post(window, () => window.Close());
            // Closing the window warns in a message box naming the open document, and answering No
            // must leave the window visible.
            Assert.Contains("Engagement Letter.txt", Answer("No"));
            Assert.True(On(window, () => window.Visible));

            string file = OpenedFile(editor);
            // An appended line changes the file, so the check-in that follows the editor's end
            // stores version 2.
            File.AppendAllText(file, "Signed copy received.\n");
            editor.Kill();
            WaitFor(() => Cell("Engagement Letter.txt", "Status") == "Checked In", "the check-in after the editor closed", 90);
            Assert.Equal("2", Cell("Engagement Letter.txt", "Version"));
            // the read-only copy goes only when the window does
            Assert.True(File.Exists(shown));
        }

        public static void Search()
        {
            StartSignedIn();
            VertSearchTool search = Field<VertSearchTool>(window, "vertSearchTool");
            // Posted, since activating the search may run while the test waits for the panel.
            Post(window, () => Field<Button>(window, "searchActivateButton").PerformClick());
            WaitFor(() => On(window, () => search.Visible), "the search panel");
            On(window, () =>
            {
                Field<TextBox>(search, "DocumentSearchInput").Text = "Engagement";
                Field<Button>(search, "WordSearchButton").PerformClick();
            });
            // The word search must give exactly one result, and the status must start with "Search
            // Results".
            WaitFor(() => Documents().SequenceEqual(new[] { "Engagement Letter.txt" }), "the word search's results");
            Assert.StartsWith("Search Results", Status);

            On(window, () =>
            {
                Field<TextBox>(search, "DocumentName").Text = "Trial";
                // The advanced search by name replaces the earlier results.
                Field<Button>(search, "searchButton").PerformClick();
            });
            WaitFor(() => Documents().SequenceEqual(new[] { "Trial Balance.csv" }), "the advanced search's results");
            Assert.Equal("Search Results", Status);

            On(window, () =>
            {
                Field<TextBox>(search, "DocumentName").Text = "No such document";
                Field<Button>(search, "searchButton").PerformClick();
            });
            // Asserted without waiting, so the status must already be set when the invoked click
            // returns.
            Assert.Equal("Search Results (No results found)", Status);
        }

        public static void Settings()
        {
            StartSignedIn();
            Post(window, () => Field<ToolStripMenuItem>(window, "backgroundServiceToolStripMenuItem").PerformClick());
            Form preferences = Dialog("DocUserPreferences");
            // The tax folder is kept so it can be put back after the refusal.
            string tax = On(preferences, () => Field<TextBox>(preferences, "txtTaxFolder").Text);
            On(preferences, () => { Field<TextBox>(preferences, "txtTaxFolder").Text = ""; });
            ClickOk(preferences);
            // OK with an empty tax folder is refused with a message box, and the same dialog stays
            // open.
            Assert.Equal("Please enter the tax, scan and Drop-Box folders.", Answer("OK"));
            Assert.Same(preferences, Dialog("DocUserPreferences"));
            Button[] browse = On(preferences, () => preferences.Controls.OfType<Button>().Where(b => b.Text == "...").ToArray());
            // Exactly three browse buttons with "..." are expected, and each must show its
            // caption.
            Assert.Equal(3, browse.Length);
            Assert.All(browse, b => Assert.True(ShowsCaption(b), "A browse button's caption is hidden."));
            On(preferences, () =>
            {
                Field<TextBox>(preferences, "txtTaxFolder").Text = tax;
                // Seven recent folders and Verbose logging are set, then read back from the saved
                // file.
                Field<NumericUpDown>(preferences, "numRecentFolders").Value = 7;
                Field<ComboBox>(preferences, "cboLoggingLevel").SelectedItem = "Verbose";
            });
            ClickOk(preferences);
            WaitFor(() => !preferences.Visible, "the settings dialog to close");

            DocumentUserSettings saved = new DocumentUserSettings();
            // Load reads from the path the session uses and returns a new instance.
            saved.CurrentUserSettingsPath = UserSessionManager.CurrentInstance.DocUserSettings.CurrentUserSettingsPath;
            saved = saved.Load();
            Assert.Equal(7, saved.RecentClientsShown);
            Assert.Equal("Verbose", saved.LoggingLevel);

            Post(window, () => Field<ToolStripMenuItem>(window, "backgroundServiceToolStripMenuItem").PerformClick());
            preferences = Dialog("DocUserPreferences");
            // NumericUpDown.Value is a decimal, hence 7m.
            Assert.Equal(7m, On(preferences, () => Field<NumericUpDown>(preferences, "numRecentFolders").Value));
            // Cancel closes the reopened dialog without saving.
            Post(preferences, () => Field<Button>(preferences, "cmdCancel").PerformClick());
            WaitFor(() => !preferences.Visible, "the settings dialog to close");
        }

        public static void Help()
        {
            StartSignedIn();
            Post(window, () => Field<ToolStripMenuItem>(window, "helpToolStripMenuItem").PerformClick());
            // Help is shown only when xpdf.real is found holding the PDF; Editor records it so
            // Stop kills it.
            Editor("Document Explorer Help.pdf", "xpdf.real");
        }

    }
}
