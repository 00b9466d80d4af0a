// Outlook's part for the add-in, on the stand-in Outlook: it loads the add-in, connects and
// starts it, then does in Outlook what a user does. Prints each job's result.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MELRILIX.Document.ClientLogic;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.EmailManagement;
using Outlook = Microsoft.Office.Interop.Outlook;

static class OutlookHost
{
    static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).First();
    }

    // The user's answer to a window the add-in opens, given when it shows.
    static void When(string title, Action<Form> answer)
    {
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title);
            if (form != null) { timer.Stop(); answer(form); }
        };
        timer.Start();
    }

    static void Option(Outlook.Application outlook, string box)
    {
        Outlook.PropertyPages options = outlook.ShowOptionsDialog();    // Tools, Options
        ButtonBase option = Find<ButtonBase>((Control)options.Item(1), box);
        if (option is RadioButton) ((RadioButton)option).Checked = true; else ((CheckBox)option).Checked = true;
        Find<Button>(options, "apply").PerformClick();
        options.Close();
    }

    static Outlook.MailItem Deliver(Outlook.Application outlook, string subject, string attachment, string text)
    {
        Outlook.MailItem mail = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
        mail.SenderName = "pat@acme.example";
        mail.Subject = subject;
        mail.HTMLBody = "<p>Please find the " + attachment + " attached.</p>";
        File.WriteAllText(attachment, text);
        mail.Attachments.Add(Path.GetFullPath(attachment), 1, 1, attachment);
        mail.Move(outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox));
        return mail;
    }

    // Select the mail, run "Save to Document", set the attachments' action, press Upload.
    static void Upload(Outlook.Application outlook, Outlook.MailItem mail, string attachmentAction)
    {
        outlook.ActiveExplorer().ClearSelection();
        outlook.ActiveExplorer().AddToSelection(mail);
        When("Add Documents", dialog =>
        {
            foreach (DataGridViewRow row in Find<DataGridView>(dialog, "grdAttachments").Rows)
                row.Cells["colAddDocumentAction"].Value = attachmentAction;
            Find<Button>(dialog, "cmdOk").PerformClick();
        });
        When("Data Loss Possible", box => box.DialogResult = DialogResult.Yes);
        outlook.ActiveExplorer().CommandBars.FindControl(1, null, "MELRILIX.Document.EmailManagement.Upload", null).Execute();
    }

    static void Choose(AddinModule module, string client)
    {
        TreeView tree = Find<TreeView>(module.CurrentCLP, "clientTreeView");
        Func<TreeNodeCollection, TreeNode[]> all = null;
        all = nodes => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(all(node.Nodes))).ToArray();
        tree.SelectedNode = all(tree.Nodes).First(node => node.Text == client);
    }

    static string Rows(GridView grid)
    {
        return string.Join(", ", Enumerable.Range(0, grid.DataRowCount).Select(i => grid.GetDataRow(i)["DisplayName"] + " (" + grid.GetDataRow(i)["Status"] + ")"));
    }

    [STAThread]
    static void Main()
    {
        Outlook.Application outlook = new Outlook.Application();
        Outlook.MailItem letter = Deliver(outlook, "RE: Engagement letter 2024", "letter.txt", "Engagement letter 2024, signed.");
        Outlook.MailItem invoice = Deliver(outlook, "Invoice 118", "invoice.txt", "Invoice 118: 30 days net.");

        // The user signed in here before and kept the password.
        UserSessionManager.CurrentInstance.DocService.SetAutologinCredentials("demo", "demo");

        // Outlook creates the add-in, connects it and finishes starting: the host form shows.
        AddinModule module = new AddinModule();
        module.OnConnection(outlook);
        module.OnStartupComplete();
        WebViewFormHost host = module.CurrentWVFH;
        GridControl grid = Find<GridControl>(host, "documentGridControl");
        GridView view = (GridView)grid.MainView;

        // The Sent Items timer runs at the interval saved when the add-in started: 2 minutes at
        // first, at least 5 once the options page has saved it (on an earlier run).
        int sentItemsMinutes = UserSettings.Default.ClientSyncTimerMinuteCount;

        // (1) Options, "Document Management": auto-save sent mail, "Detach" removes attachments,
        // keep the mail saved (an earlier run chose to delete it).
        Option(outlook, "autoSaveEmailOption");
        Option(outlook, "RemoveAttachmentOnDetachOption");
        Option(outlook, "keepEmailAfterSaveOption");
        Console.WriteLine("(1) saved settings: auto-save {0}, detach removes {1}, keep mail {2}", UserSettings.Default.AutoSaveEmails,
            UserSettings.Default.AttachmentRemovedOnSave, !UserSettings.Default.EmailDeletedFromInbox);

        // (4) The client chosen in the add-in's client list is shown in the grid.
        Choose(module, "Acme Corporation");
        Console.WriteLine("(4) {0}: {1}", host.WebViewFormHostLabel.Text, Rows(view));

        // (2) The selected mail saved, its attachment detached; the mail stays in the Inbox.
        Upload(outlook, letter, "DetachAndUpload");
        Console.WriteLine("(2) mail in {0}, {1} attachment(s), {2} notices", letter.Parent.Name, letter.Attachments.Count,
            letter.HTMLBody.Split(new[] { "saved to" }, StringSplitOptions.None).Length - 1);

        // (3) A mail sent is stamped and queued; the Sent Items timer uploads it.
        Outlook.MailItem reply = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
        reply.To = "pat@acme.example";
        reply.Subject = "Engagement letter received";
        reply.HTMLBody = "<p>Thank you, we have received the signed letter.</p>";
        reply.Send();
        Console.WriteLine("(3) sent, stamped {0}, queued {1}; waiting for the timer", reply.UserProperties.Find("CCHUID", true).Value,
            UserSettings.Default.SaveToDocumentQueue.Count);
        for (DateTime end = DateTime.Now.AddMinutes(sentItemsMinutes + 1); UserSettings.Default.SaveToDocumentQueue.Count > 0 && DateTime.Now < end; System.Threading.Thread.Sleep(50))
            Application.DoEvents();
        Console.WriteLine("(3) queue {0}, noted in Sent Items: {1}", UserSettings.Default.SaveToDocumentQueue.Count, reply.HTMLBody.Contains("was saved to the client"));

        // (2) With "delete from Outlook" chosen, the mail saved goes to Deleted Items.
        Option(outlook, "deleteSavedEmailFromOutlookOption");
        Upload(outlook, invoice, "Upload");
        Console.WriteLine("(2) the other mail is in {0}", invoice.Parent.Name);

        // (4) The grid's commands on a document: Lock, Unlock, Send as Attachment.
        Choose(module, "Baker & Sons");
        Choose(module, "Acme Corporation");
        view.FocusedRowHandle = Enumerable.Range(0, view.DataRowCount).First(i => (string)view.GetDataRow(i)["DisplayName"] == "letter.txt");
        When("Lock", box => box.DialogResult = DialogResult.Yes);
        grid.ContextMenuStrip.Items["lockToolStripMenuItem"].PerformClick();
        Console.WriteLine("(4) {0}", Rows(view));
        When("Unlock", box => box.DialogResult = DialogResult.Yes);
        grid.ContextMenuStrip.Items["unlockToolStripMenuItem"].PerformClick();
        grid.ContextMenuStrip.Items["sendAsAttachment"].PerformClick();
        Outlook.MailItem draft = (Outlook.MailItem)outlook.ActiveInspector().CurrentItem;
        Console.WriteLine("(4) {0}; new mail \"{1}\" with {2}", Rows(view), draft.Subject, draft.Attachments.Item(1).FileName);

        // (5) Word search, and the advanced search tool, in the host form.
        Find<TextBox>(host, "DocumentSearchInput").Text = "signed";
        Find<Button>(host, "DoWordSearchButton").PerformClick();
        Console.WriteLine("(5) word search \"signed\": {0}", Rows(view));
        Find<DevExpress.XtraEditors.CheckEdit>(host, "showSearchToolOption").Checked = true;
        Find<TextBox>(host, "DocumentName").Text = "Engagement";
        Find<Button>(host, "searchButton").PerformClick();
        Console.WriteLine("(5) search by name \"Engagement\": {0}", Rows(view));

        module.OnBeginShutdown();
        module.OnDisconnection();
    }
}
