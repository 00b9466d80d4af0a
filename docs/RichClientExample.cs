// The page's part for the web-page controls (009): a page hosts them, gives them what the portal
// put into it (session, client, folder), sinks their events and calls them.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MELRILIX.Document.RichClient;

class Page
{
    static string server = "http://127.0.0.1:8086";

    static void Main(string[] args)
    {
        if (args.Length > 0) server = args[0];
        string token = SignIn("demo", "demo");                  // the portal's session of the user
        string acme = "a3e1c0d2-5f4b-4b6a-8e21-1c9d7f0a2b11";   // the client the page shows
        string handler = server + "/Portal/upload.ashx";
        string metadata = null, selected = "";

        Form page = new Form();
        RichClientUpload upload = new RichClientUpload();
        RichClientCheckInCtrl checkIn = new RichClientCheckInCtrl();
        checkIn.Top = 40;
        page.Controls.Add(upload);
        page.Controls.Add(checkIn);
        page.Show();

        upload.FileSelected += (path, name) => { selected += ">" + path + ">"; Console.WriteLine("selected " + name); };
        upload.UploadStarted += () => Console.WriteLine("upload started");
        upload.GetMetaData += (index, path) => upload.MetaData = metadata;
        upload.ShowUploadStatus += (count, index, size, sent) => Console.WriteLine("  file {0} of {1}: {2} of {3} bytes", index + 1, count, sent, size);
        upload.UploadCompleted += () => Console.WriteLine("upload completed");
        upload.SetDocumentInfo(1, 1, "DEMO", "Demo Company", acme, "Acme Corporation", "\\Correspondence", "1", 1, "demo");
        upload.SetPortalDocumentInfo(true, "DEMO", "ACME01", 1);
        upload.SetCookieInfo("browser-1", "/", token, "/");
        upload.NeedCookies = true;

        // 1. Several files with their metadata:
        //    Keyword*ClassName*ClassCode*SubClassCode*SubClassName*ProjectGUID*Perm*Publish*ExpiryDate*Caseware*Year
        UserPicks(upload, "minutes.txt", "budget.csv");
        metadata = "board minutes*General*1*1*Correspondence**false*false**false*2024";
        upload.UploadFiles(handler, 4096);
        Report(upload);

        // 2. The client's portal area and the collaboration area: Keyword*CabinetName*CabinetCode*FolderCode*FolderName
        upload.DeleteFiles(selected);
        upload.FileUploadStatus = "";
        UserPicks(upload, "return.txt");
        metadata = "2024 return*Client Portal*1*1*Tax Returns";
        upload.AddToClientArea(handler + "?DskTSSOAuth=" + token, 4096);
        upload.DeleteFiles(selected);
        UserPicks(upload, "statements.txt");
        metadata = "year-end statements*Client Portal*1*2*Financial Statements";
        upload.AddToCollaborationArea(server + "/Portal/PortalWebService.asmx?DskTSSOAuth=" + token, 1024);
        Report(upload);

        // 3. Check in over the engagement letter; then an empty file.
        checkIn.UploadCompleted += () => Console.WriteLine("check-in: " + checkIn.UploadStatus + ", " + checkIn.UploadStatusMessage);
        checkIn.FileUploadHandlerURL = handler + "?DskTSSOAuth=" + token;
        checkIn.XMLDocumentInfo = "<doc_metadata><do_documentguid>f1c6d9e5-0e7a-4b12-9d56-6c4a2e5f7a66</do_documentguid>" +
            "<do_title>Engagement Letter.txt</do_title><do_filesize>0</do_filesize><do_status>I</do_status><do_description/>" +
            "<do_officeid>1</do_officeid><do_staticpath>\\Correspondence</do_staticpath><do_caseware>false</do_caseware></doc_metadata>";
        checkIn.CheckInType = (int)CheckInStatus.CheckedIn;
        checkIn.Comments = "Signed by the client.";
        UserTypes(checkIn, "signed/Engagement Letter.txt");
        checkIn.CheckIn();
        UserTypes(checkIn, "empty/Engagement Letter.txt");
        checkIn.CheckIn();

        // 4 and 5. The share the user mapped to a drive (on Linux a folder that mounts it), read back;
        // then direct edit of a file behind the share, opened through the drive.
        string share = Path.GetFullPath("fileserver/docs"), drive = Path.GetFullPath("z");
        MapDrive(drive, share);
        Console.WriteLine("mapped: " + NetworkShares.GetConnectedNetworkShare(share).LocalDriveName);
        new DirectEdit().DoDirectEdit(share + "/Acme/Notes.txt");
        Console.WriteLine("direct edit: " + UserSeesEditor("Notes.txt"));
    }

    static void Report(RichClientUpload upload)
    {
        string[] s = Regex.Split(upload.FileUploadStatus, "#\\*#");
        for (int i = 0; i + 4 < s.Length; i += 5)
            Console.WriteLine("  {0}: {1}, {2} (published {3}, {4})", s[i + 1], s[i], s[i + 2], s[i + 3], s[i + 4]);
    }

    // The portal's part: the session it puts into the page.
    static string SignIn(string user, string password)
    {
        WebClient client = new WebClient();
        client.Headers["Content-Type"] = "text/xml; charset=utf-8";
        client.Headers["SOAPAction"] = "\"http://profxdocument/services/DeskTopSSOWebService/AuthenticateUser\"";
        string reply = client.UploadString(server + "/DeskTopSSO/DeskTopSSOWebService.asmx",
            "<s:Envelope xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'><s:Body><AuthenticateUser xmlns='http://profxdocument/services/DeskTopSSOWebService'>" +
            "<userId>" + user + "</userId><password>" + password + "</password></AuthenticateUser></s:Body></s:Envelope>");
        return Regex.Match(reply, "<token>(.*)</token>").Groups[1].Value;
    }

    // The user's part: Browse, the file names typed into the open dialog, Open.
    static void UserPicks(RichClientUpload upload, params string[] files)
    {
        Timer timer = new Timer();
        timer.Tick += delegate
        {
            timer.Stop();
            Control[] dialog = All(Application.OpenForms[Application.OpenForms.Count - 1]);
            dialog.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = string.Join(" ", files.Select(f => "\"" + Path.GetFullPath(f) + "\""));
            dialog.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        };
        timer.Start();
        upload.Controls.OfType<Button>().First().PerformClick();
    }

    static void UserTypes(RichClientCheckInCtrl checkIn, string file)
    {
        checkIn.Controls.OfType<TextBox>().First().Text = Path.GetFullPath(file);
    }

    static Control[] All(Control control)
    {
        return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All)).ToArray();
    }

    // The user's part: the editor the desktop's file association opened the document in (its
    // command line), closed again.
    static string UserSeesEditor(string file)
    {
        for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep(100))
            foreach (System.Diagnostics.Process editor in System.Diagnostics.Process.GetProcesses())
            {
                string command = File.Exists("/proc/" + editor.Id + "/cmdline") ? File.ReadAllText("/proc/" + editor.Id + "/cmdline").Replace('\0', ' ').Trim() : "";
                if (command.EndsWith(file) && !command.Contains("xdg-open"))
                {
                    editor.Kill();
                    return command;
                }
            }
        return "none";
    }

    // The user's part: the drive mapped to the share, as "net use" does.
    [StructLayout(LayoutKind.Sequential)]
    class NetResource { public int Scope, Type = 1, DisplayType, Usage; public string LocalName, RemoteName, Comment, Provider; }

    [DllImport("Mpr.dll")]
    static extern int WNetAddConnection2A(NetResource resource, string password, string user, int flags);

    static void MapDrive(string drive, string share)
    {
        WNetAddConnection2A(new NetResource { LocalName = drive, RemoteName = share }, null, null, 0);
    }
}
