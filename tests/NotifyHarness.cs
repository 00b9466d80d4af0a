using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DocumentServiceNotify;
using MELRILIX.Document.ClientLogic.Classes;
using Microsoft.Win32;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The document server stand-in on a port and data folder of the tests' own, with users of
    /// their own, an install whose settings point at it, and a registry store naming that install.
    /// </summary>
    public class NotifyServerFixture : IDisposable
    {
        public const string Password = "tray-pass";
        public readonly string Root, Folder, Data, Install, Registry, Home;
        public readonly int Port;
        private readonly string[] users = new string[16];
        private int nextUser;
        private Process server;
        private readonly string[] homeFolders;

        public NotifyServerFixture()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "MELRILIX.Document.sln")))
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            Folder = Path.Combine(Path.GetTempPath(), "notify-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Data = Path.Combine(Folder, "data");
            Install = Path.Combine(Folder, "install");
            Registry = Path.Combine(Folder, "registry");
            Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Folders the program makes under the home that were not there before go again.
            homeFolders = new string[] { Path.Combine(Home, "DocumentClient", "Watcher"), Path.Combine(Home, "DocumentClient"),
                Path.Combine(Home, ".mono/registry/CurrentUser/software/melrilix") }.Where(f => !Directory.Exists(f)).ToArray();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The server's seed with this port, and users of these tests.
            string seed = Path.Combine(Root, "stubs/DocumentServer/bin/Debug/seed");
            foreach (string file in Directory.GetFiles(seed, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Data, file.Substring(seed.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            XDocument store = LoadStore();
            foreach (XElement office in store.Root.Element("Offices").Elements())
                office.SetAttributeValue("DocumentUrl", "http://127.0.0.1:" + Port);
            for (int i = 0; i < users.Length; i++)
            {
                users[i] = "tray" + Guid.NewGuid().ToString("N").Substring(0, 6);
                store.Root.Element("Users").Add(new XElement("User", new XAttribute("UserId", users[i]),
                    new XAttribute("PasswordHash", Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(users[i] + "\n" + Password)))),
                    new XAttribute("FirstName", "Tray"), new XAttribute("LastName", "Tester"), new XAttribute("UserKey", 100 + i),
                    new XAttribute("AccountId", 1), new XAttribute("OfficeId", 1)));
            }
            store.Save(Path.Combine(Data, "store.xml"));

            // The install: the program's settings files, pointed at this server.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config")))
            {
                Directory.CreateDirectory(Path.Combine(Install, "Config"));
                File.WriteAllText(Path.Combine(Install, "Config", Path.GetFileName(file)), File.ReadAllText(file).Replace("127.0.0.1:8086", "127.0.0.1:" + Port));
            }
            string key = Path.Combine(Registry, "LocalMachine/software/melrilix incorporated/prosystem fx document");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"INSTALLDIR\" type=\"string\">" + Install +
                "</value><value name=\"INSTALLVERSION\" type=\"string\">NONASP</value><value name=\"Country\" type=\"string\">USA</value></values>");
            StartServer();
        }

        public string NextUser()
        {
            return users[nextUser++];
        }

        /// <summary>
        /// The user's own folder of settings, client list and watched folders.
        /// </summary>
        public string UserFolder(string userId)
        {
            return Path.Combine(Home, "DocumentClient", userId);
        }

        public XDocument LoadStore()
        {
            return XDocument.Load(Path.Combine(Data, "store.xml"));
        }

        /// <summary>
        /// A client added on the server: written into its data store while it is stopped.
        /// </summary>
        public Guid AddClient(string name, string organizationCode = "DEMO", bool hasPortal = false)
        {
            StopServer();
            XDocument store = LoadStore();
            Guid clientGuid = Guid.NewGuid();
            string now = System.Xml.XmlConvert.ToString(DateTime.Now, System.Xml.XmlDateTimeSerializationMode.Unspecified);
            store.Root.Element("Clients").Add(new XElement("Client", new XAttribute("ClientGuid", clientGuid),
                new XAttribute("ClientId", name.Substring(0, 4).ToUpper() + "01"), new XAttribute("ClientName", name),
                new XAttribute("OfficeId", 1), new XAttribute("OrganizationCode", organizationCode), new XAttribute("ClientGroupGuid", Guid.Empty),
                new XAttribute("HasPortal", hasPortal), new XAttribute("IsActive", true), new XAttribute("Created", now), new XAttribute("Updated", now),
                new XElement("Directory", new XAttribute("Code", 1), new XAttribute("Path", "\\Correspondence"), new XAttribute("Caseware", false))));
            store.Save(Path.Combine(Data, "store.xml"));
            StartServer();
            return clientGuid;
        }

        /// <summary>
        /// A company added to the users' office on the server, with the seed company's settings.
        /// </summary>
        public void AddCompany(string code, string name)
        {
            StopServer();
            XDocument store = LoadStore();
            XElement office = store.Root.Element("Offices").Element("Office");
            XElement company = new XElement(office.Element("Organization"));
            company.SetAttributeValue("Code", code);
            company.SetAttributeValue("Name", name);
            company.SetAttributeValue("Default", false);
            office.Add(company);
            store.Save(Path.Combine(Data, "store.xml"));
            StartServer();
        }

        private void StartServer()
        {
            string bin = Path.Combine(Root, "stubs/DocumentServer/bin/Debug");
            ProcessStartInfo start = new ProcessStartInfo("mono", "DocumentServer.exe " + Port + " \"" + Data + "\"");
            start.WorkingDirectory = bin;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            server = Process.Start(start);
            server.BeginOutputReadLine();
            NotifyProgram.WaitUntil(() =>
            {
                try
                {
                    using (new WebClient().OpenRead("http://127.0.0.1:" + Port + "/DeskTopSSO/DeskTopSSOWebService.asmx"))
                        return true;
                }
                catch (WebException)
                {
                    return false;
                }
            }, 60);
        }

        private void StopServer()
        {
            server.Kill();
            server.WaitForExit();
            server.Dispose();
        }

        public void Dispose()
        {
            StopServer();
            Directory.Delete(Folder, true);
            foreach (string folder in users.Select(UserFolder).Concat(homeFolders))
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }

    /// <summary>
    /// One start of the tray program, from its Main, in an application domain of its own (its own
    /// statics, registry store and client session) as one server user. Disposing it ends the
    /// program and puts back what it changed under the user's home.
    /// </summary>
    public sealed class NotifyRun : IDisposable
    {
        public readonly NotifyProgram Program;
        public readonly string UserId, UserFolder;
        private readonly AppDomain domain;
        private readonly string[] sharedFiles;
        private readonly string[] savedFiles;

        public NotifyRun(NotifyServerFixture server) : this(server, server.NextUser())
        {
        }

        /// <summary>
        /// A later start as a user who has run the program before.
        /// </summary>
        public NotifyRun(NotifyServerFixture server, string userId)
        {
            UserId = userId;
            UserFolder = server.UserFolder(userId);
            string clientFolder = Path.GetDirectoryName(UserFolder);
            // The signed-in session, the users known offline and stored sign-in credentials are
            // kept per home; an earlier sign-in would be picked up instead of this user's.
            sharedFiles = new string[] {
                Path.Combine(server.Home, ".mono/registry/CurrentUser/software/melrilix/pfxdocumentdrive/desktopsso/values.xml"),
                Path.Combine(clientFolder, "Users.xml"),
                Path.Combine(clientFolder, "Autologin.xml") };
            savedFiles = sharedFiles.Select(f => File.Exists(f) ? File.ReadAllText(f) : null).ToArray();
            foreach (string file in sharedFiles.Where(File.Exists))
                File.Delete(file);

            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = typeof(NotifyRun).Assembly.Location + ".config";
            domain = AppDomain.CreateDomain("DocumentServiceNotify " + UserId, null, setup);
            Program = (NotifyProgram)domain.CreateInstanceAndUnwrap(typeof(NotifyProgram).Assembly.FullName, typeof(NotifyProgram).FullName);
            // Mono reads the machine store's folder from the environment once per domain, at its
            // first registry use: this domain's is read now, the test domain's already was.
            using (Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE")) { }
            string registry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", server.Registry);
            try
            {
                Program.OpenRegistry();
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            }
            Program.Start();
        }

        /// <summary>
        /// Login from the tray menu, and the user's name and password in the sign-in dialog.
        /// </summary>
        public void Login()
        {
            Program.Click("Login");
            SignIn();
            Program.WaitIdle();
        }

        public void SignIn()
        {
            Program.SignIn(UserId, NotifyServerFixture.Password);
        }

        public string ClientList
        {
            get { return File.ReadAllText(Path.Combine(UserFolder, "ClientList.xml")); }
        }

        public void Dispose()
        {
            Program.Stop();
            // An unload that cannot end its threads is left behind rather than waited for.
            Thread unload = new Thread(() =>
            {
                try
                {
                    AppDomain.Unload(domain);
                }
                catch (CannotUnloadAppDomainException)
                {
                }
            });
            unload.IsBackground = true;
            unload.Start();
            unload.Join(30000);
            for (int i = 0; i < sharedFiles.Length; i++)
            {
                if (savedFiles[i] != null)
                    File.WriteAllText(sharedFiles[i], savedFiles[i]);
                else if (File.Exists(sharedFiles[i]))
                    File.Delete(sharedFiles[i]);
            }
        }
    }

    /// <summary>
    /// Lives in the program's domain: starts Main on a thread of its own and works the tray form
    /// and its dialogs on that thread, as a person does with the mouse and keyboard.
    /// </summary>
    public class NotifyProgram : MarshalByRefObject
    {
        private Thread uiThread;
        private DocServiceNotify tray;
        private Exception failure;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public static void WaitUntil(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Gave up waiting after " + seconds + " s.");
                Thread.Sleep(100);
            }
        }

        public void OpenRegistry()
        {
            using (Registry.LocalMachine.OpenSubKey("SOFTWARE")) { }
        }

        public void Start()
        {
            uiThread = new Thread(() =>
            {
                try
                {
                    typeof(DocServiceNotify).Assembly.EntryPoint.Invoke(null, null);
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    failure = ex.InnerException;
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            WaitUntil(() => { tray = Application.OpenForms.OfType<DocServiceNotify>().FirstOrDefault(); return (tray != null && tray.IsHandleCreated) || !uiThread.IsAlive; }, 30);
            if (!uiThread.IsAlive)
                throw new InvalidOperationException("The program ended at its start.");
        }

        public bool Running
        {
            get { return uiThread.IsAlive; }
        }

        /// <summary>
        /// Clicks and double-clicks not finished yet, with the dialogs they opened.
        /// </summary>
        private int pending;

        /// <summary>
        /// Waits until the program has done what it was asked.
        /// </summary>
        public void WaitIdle()
        {
            WaitUntil(() => pending == 0, 60);
        }

        /// <summary>
        /// Runs a click on the program's thread without waiting for what it opens.
        /// </summary>
        private void Post(MethodInvoker click)
        {
            Interlocked.Increment(ref pending);
            tray.BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    click();
                }
                finally
                {
                    Interlocked.Decrement(ref pending);
                }
            }));
        }

        /// <summary>
        /// Opens the tray menu (which sets the items by the sign-in state) and gives the enabled
        /// items.
        /// </summary>
        public string[] EnabledMenuItems()
        {
            return (string[])tray.Invoke(new Func<string[]>(delegate
            {
                ContextMenuStrip menu = Tray.ContextMenuStrip;
                menu.Show(System.Drawing.Point.Empty);
                string[] enabled = menu.Items.Cast<ToolStripItem>().Where(i => i is ToolStripMenuItem && i.Enabled).Select(i => i.Text).ToArray();
                menu.Close();
                return enabled;
            }));
        }

        private NotifyIcon Tray
        {
            get { return (NotifyIcon)Field("documentServiceSysTrayIcon"); }
        }

        /// <summary>
        /// Clicks a tray menu item, by its text, without waiting for what it opens.
        /// </summary>
        public void Click(string text)
        {
            Post(delegate
            {
                // The menu sets its items by the sign-in state as it opens; a disabled one does
                // nothing.
                ContextMenuStrip menu = Tray.ContextMenuStrip;
                menu.Show(System.Drawing.Point.Empty);
                menu.Close();
                menu.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
            });
        }

        public void DoubleClickTray()
        {
            Post(delegate
            {
                typeof(DocServiceNotify).GetMethod("documentServiceSysTrayIcon_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(tray, new object[] { Tray, EventArgs.Empty });
            });
        }

        private object Field(string name)
        {
            return typeof(DocServiceNotify).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tray);
        }

        /// <summary>
        /// Sets the interval of one of the program's timers, so a test need not wait its minutes.
        /// </summary>
        public void SetInterval(string timer, int milliseconds)
        {
            tray.Invoke(new MethodInvoker(delegate { ((System.Windows.Forms.Timer)Field(timer)).Interval = milliseconds; }));
        }

        /// <summary>
        /// The type name of the open dialog, once one is shown.
        /// </summary>
        public string WaitForDialog(int seconds)
        {
            Form dialog = null;
            WaitUntil(() => (dialog = Dialog()) != null, seconds);
            return dialog.GetType().Name;
        }

        private Form Dialog()
        {
            return (Form)tray.Invoke(new Func<Form>(delegate
            {
                return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != tray && f.Visible && f.Modal);
            }));
        }

        public void SignIn(string userId, string password)
        {
            WaitForDialog(30);
            Form dialog = Dialog();
            dialog.Invoke(new MethodInvoker(delegate
            {
                Find(dialog, "txtUserId").Text = userId;
                Find(dialog, "txtPassword").Text = password;
            }));
            Press(dialog, "cmdOk");
        }

        /// <summary>
        /// Presses OK in the open dialog.
        /// </summary>
        public void Accept()
        {
            WaitForDialog(30);
            Press(Dialog(), "cmdOk");
        }

        /// <summary>
        /// Presses Cancel in the open dialog and waits until it has gone.
        /// </summary>
        public void Cancel()
        {
            Press(Dialog(), "cmdCancel");
            WaitUntil(() => Dialog() == null, 30);
        }

        /// <summary>
        /// In the Add Documents dialog: picks the client (the company's default class and subclass
        /// stay), then Upload.
        /// </summary>
        public void Upload(Guid clientGuid)
        {
            WaitForDialog(30);
            Form dialog = Dialog();
            dialog.Invoke(new MethodInvoker(delegate { ((DevExpress.XtraEditors.LookUpEdit)Find(dialog, "clientLookupEdit")).EditValue = clientGuid; }));
            Press(dialog, "cmdOk");
        }

        /// <summary>
        /// In the open dialog: picks an entry of a drop-down list by its text, as a user's choice
        /// does (setting the index alone does not raise SelectionChangeCommitted).
        /// </summary>
        public void Choose(string list, string text)
        {
            Form dialog = Dialog();
            dialog.Invoke(new MethodInvoker(delegate
            {
                ComboBox box = (ComboBox)Find(dialog, list);
                box.SelectedIndex = box.FindStringExact(text);
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            }));
        }

        /// <summary>
        /// In the Add Documents dialog: the code of the organization its company stands for.
        /// </summary>
        public string SelectedOrganization()
        {
            Form dialog = Dialog();
            return (string)dialog.Invoke(new Func<string>(() => ((MELRILIX.Document.ClientLogic.UI.Controls.DocumentMetadataManifest)Find(dialog, "metadataManifest")).SelectedOrgEntity.OrganizationCode));
        }

        /// <summary>
        /// In the Add Documents dialog: picks the client and ticks Publish; gives the number of
        /// portal cabinets offered.
        /// </summary>
        public int Publish(Guid clientGuid)
        {
            Form dialog = Dialog();
            return (int)dialog.Invoke(new Func<int>(delegate
            {
                ((DevExpress.XtraEditors.LookUpEdit)Find(dialog, "clientLookupEdit")).EditValue = clientGuid;
                ((CheckBox)Find(dialog, "PublishOption")).Checked = true;
                return ((ComboBox)Find(dialog, "PortalCabinetDropdown")).Items.Count;
            }));
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).First();
        }

        private static void Press(Form form, string button)
        {
            form.BeginInvoke(new MethodInvoker(delegate { ((Button)Find(form, button)).PerformClick(); }));
        }

        public bool LoggedIn
        {
            get { return UserSessionManager.CurrentInstance.IsUserLoggedIn; }
        }

        /// <summary>
        /// Sets one of the user's settings on the program's thread, as the settings dialog does.
        /// </summary>
        public void SetSetting(string name, object value)
        {
            tray.Invoke(new MethodInvoker(delegate { typeof(DocumentUserSettings).GetProperty(name).SetValue(UserSessionManager.CurrentInstance.DocUserSettings, value, null); }));
        }

        /// <summary>
        /// In the open dialog, types into the text box that shows one text.
        /// </summary>
        public void Retype(string text, string newText)
        {
            WaitForDialog(30);
            Form dialog = Dialog();
            dialog.Invoke(new MethodInvoker(delegate
            {
                TextBox box = Controls(dialog).OfType<TextBox>().First(t => t.Text == text);
                box.Focus();
                box.Text = newText;
            }));
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new Control[] { c }.Concat(Controls(c)));
        }

        /// <summary>
        /// Exit from the tray menu; true when the program has ended, and not by an exception.
        /// </summary>
        public bool Exit()
        {
            WaitIdle();
            Click("Exit");
            return uiThread.Join(30000) && failure == null;
        }

        /// <summary>
        /// Ends the program if it still runs, and closes its IPC channel.
        /// </summary>
        public void Stop()
        {
            if (uiThread.IsAlive && !tray.IsDisposed)
            {
                tray.BeginInvoke(new MethodInvoker(Application.Exit));
                uiThread.Join(20000);
            }
            // A message box that a watcher's thread still shows.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.BeginInvoke(new MethodInvoker(form.Close));
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                ChannelServices.UnregisterChannel(channel);
        }
    }
}

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The tray program started as the README says, as a process of its own, on an X display of
    /// its own where trayer shows its icon; a test works it with xdotool as a person does with the
    /// mouse and keyboard.
    /// </summary>
    public sealed class TrayProcess : IDisposable
    {
        public readonly string UserId, UserFolder;
        public readonly StringBuilder Output = new StringBuilder();
        public Process Program;
        private readonly NotifyServerFixture server;
        private readonly Process xvfb, trayer;
        private readonly string display;
        private readonly string[] sharedFiles;
        private readonly string[] savedFiles;

        public TrayProcess(NotifyServerFixture server)
        {
            this.server = server;
            UserId = server.NextUser();
            UserFolder = server.UserFolder(UserId);
            // The sign-in kept per home, as NotifyRun keeps it.
            sharedFiles = new string[] {
                Path.Combine(server.Home, ".mono/registry/CurrentUser/software/melrilix/pfxdocumentdrive/desktopsso/values.xml"),
                Path.Combine(server.Home, "DocumentClient", "Users.xml"), Path.Combine(server.Home, "DocumentClient", "Autologin.xml") };
            savedFiles = sharedFiles.Select(f => File.Exists(f) ? File.ReadAllText(f) : null).ToArray();
            foreach (string file in sharedFiles.Where(File.Exists))
                File.Delete(file);
            ProcessStartInfo start = new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1024x768x24");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            xvfb = Process.Start(start);
            display = ":" + xvfb.StandardOutput.ReadLine().Trim();
            string trayerArguments = "--edge top --align right --widthtype request --height 24";
            trayer = Run("trayer", trayerArguments);
            try
            {
                // On a busy machine a new Xvfb can turn away its first client; trayer then ends
                // with "cannot open display" and is started once more.
                NotifyProgram.WaitUntil(() => Window("^panel$") != null || trayer.HasExited, 30);
                if (trayer.HasExited)
                {
                    Thread.Sleep(1000);
                    trayer = Run("trayer", trayerArguments);
                    NotifyProgram.WaitUntil(() => Window("^panel$") != null, 30);
                }
            }
            catch (TimeoutException)
            {
                throw new TimeoutException("No tray on " + display + ": " + Output);
            }
            Start();
        }

        private Process Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = start.RedirectStandardError = true;
            start.EnvironmentVariables["DISPLAY"] = display;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The install the tests' server is named in, and the IPC channel's socket in a
            // folder of these tests.
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = server.Registry;
            start.EnvironmentVariables["TMPDIR"] = server.Folder;
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Process process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>
        /// `mono DocumentServiceNotify.exe` in its build output; true once its tray menu opens.
        /// </summary>
        public void Start()
        {
            Program = Run("mono", "DocumentServiceNotify.exe");
            NotifyProgram.WaitUntil(() => Window("Document Watcher$") != null || Program.HasExited, 60);
            Assert.False(Program.HasExited, "The program ended at its start.");
        }

        public string Xdo(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.EnvironmentVariables["DISPLAY"] = display;
            using (Process xdo = Process.Start(start))
            {
                string output = xdo.StandardOutput.ReadToEnd();
                xdo.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// The top-level window whose title matches, as x, y, width and height on the screen.
        /// </summary>
        public int[] Window(string title)
        {
            // Mono names some child windows as their form; a form's own window is the largest.
            return Xdo("search --name \"" + title + "\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => Xdo("getwindowgeometry --shell " + id).Split('\n').Where(l => l.StartsWith("X=") || l.StartsWith("Y=") || l.StartsWith("WIDTH=") || l.StartsWith("HEIGHT="))
                    .Select(l => int.Parse(l.Substring(l.IndexOf('=') + 1))).ToArray())
                .Where(g => g.Length == 4).OrderByDescending(g => g[2] * g[3]).FirstOrDefault();
        }

        public int[] WaitForWindow(string title, int seconds)
        {
            int[] window = null;
            NotifyProgram.WaitUntil(() => (window = Window(title)) != null, seconds);
            return window;
        }

        public void Click(int x, int y, int button = 1)
        {
            Xdo("mousemove " + x + " " + y + " click " + button);
            Thread.Sleep(500);
        }

        /// <summary>
        /// Right-click on the tray icon, then the menu item (the menu opens to the left of the
        /// icon, its items one under the other).
        /// </summary>
        public void Menu(string item)
        {
            int[] panel = WaitForWindow("^panel$", 10);
            int x = panel[0] + panel[2] / 2, y = panel[1] + panel[3] / 2;
            Click(x, y, 3);
            // the menu's first showing can take a while on a busy machine
            Thread.Sleep(1000);
            int offset = new[] { 12, 34, 63, 85, 107, 136 }[Array.IndexOf(new[] { "Login", "Logout", "Settings", "Sync Client List", "Sync Data Files", "Exit" }, item)];
            Click(x - 100, y + offset);
        }

        /// <summary>
        /// Login from the tray menu, the user's name and password typed into the sign-in dialog.
        /// </summary>
        public void Login()
        {
            Menu("Login");
            int[] login = WaitForWindow("^Login$", 60);
            Click(login[0] + 206, login[1] + 65);
            Xdo("type " + UserId);
            Xdo("key Tab");
            Xdo("type " + NotifyServerFixture.Password);
            Xdo("key Return");
            NotifyProgram.WaitUntil(() => File.Exists(Path.Combine(UserFolder, "ClientList.xml")) && Window("^Login$") == null, 60);
            // The folder watchers start once the client list is loaded.
            Thread.Sleep(3000);
        }

        /// <summary>
        /// Presses OK in the message box with this title.
        /// </summary>
        public void Ok(string title)
        {
            int[] box = WaitForWindow("^" + title + "$", 60);
            Click(box[0] + box[2] / 2, box[1] + box[3] - 22);
            NotifyProgram.WaitUntil(() => Window("^" + title + "$") == null, 30);
        }

        /// <summary>
        /// Presses Yes, No or Cancel in the question box with this title (No in the middle).
        /// </summary>
        public void Answer(string title, string button)
        {
            int[] box = WaitForWindow("^" + title + "$", 60);
            Click(box[0] + box[2] / 2 + 91 * (Array.IndexOf(new[] { "Yes", "No", "Cancel" }, button) - 1), box[1] + box[3] - 22);
            NotifyProgram.WaitUntil(() => Window("^" + title + "$") == null, 30);
        }

        /// <summary>
        /// True when the program ends within the seconds given.
        /// </summary>
        public bool Ended(int seconds)
        {
            return Program.WaitForExit(seconds * 1000);
        }

        public void Dispose()
        {
            foreach (Process process in new[] { Program, trayer, xvfb }.Where(p => p != null))
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit();
                process.Dispose();
            }
            for (int i = 0; i < sharedFiles.Length; i++)
            {
                if (savedFiles[i] != null)
                    File.WriteAllText(sharedFiles[i], savedFiles[i]);
                else if (File.Exists(sharedFiles[i]))
                    File.Delete(sharedFiles[i]);
            }
        }
    }
}
