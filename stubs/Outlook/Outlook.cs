// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which needs Outlook
// itself: an Outlook kept in memory, with one store of default folders. Its mail items save a file
// (SaveAs, written as a MIME message), hold attachments and user properties, and raise ItemSend
// when sent; the Options dialog takes the add-ins' pages. Only the members the add-in and its host
// use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlSaveAsType { olTXT = 0, olMSG = 3 }

    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }

    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderDrafts = 16 }

    public enum OlItemType { olMailItem = 0 }

    public enum OlUserPropertyType { olText = 1 }

    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);

    public delegate void ApplicationEvents_11_OptionsPagesAddEventHandler(PropertyPages Pages);

    public interface _Application
    {
        NameSpace Session { get; }
        Explorer ActiveExplorer();
        Inspector ActiveInspector();
        NameSpace GetNamespace(string Type);
        object CreateItem(OlItemType ItemType);
    }

    public class Application : _Application
    {
        private readonly NameSpace session = new NameSpace();
        private readonly Explorer explorer;
        private Inspector inspector;

        public event ApplicationEvents_11_ItemSendEventHandler ItemSend;
        public event ApplicationEvents_11_OptionsPagesAddEventHandler OptionsPagesAdd;

        public Application()
        {
            explorer = new Explorer(session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
        }

        public NameSpace Session { get { return session; } }
        public Explorer ActiveExplorer() { return explorer; }
        /// <summary>The window of the item shown last with Display; null when none is open.</summary>
        public Inspector ActiveInspector() { return inspector; }
        /// <summary>
        /// Type is ignored and the one session is returned for any value, whereas Outlook supports
        /// only "MAPI" here.
        /// </summary>
        public NameSpace GetNamespace(string Type) { return session; }
        public object CreateItem(OlItemType ItemType) { return new MailItem(this); }

        /// <summary>
        /// What the user does with Tools, Options: the dialog asks the add-ins for their pages and
        /// shows them, each on its own tab.
        /// </summary>
        public PropertyPages ShowOptionsDialog()
        {
            PropertyPages pages = new PropertyPages();
            if (OptionsPagesAdd != null)
                OptionsPagesAdd(pages);
            pages.Show();
            return pages;
        }

        internal void Display(MailItem item) { inspector = new Inspector(item); }

        internal void Close(MailItem item)
        {
            if (inspector != null && inspector.CurrentItem == item)
                inspector = null;
        }

        internal bool Send(MailItem item)
        {
            bool cancel = false;
            if (ItemSend != null)
                ItemSend(item, ref cancel);
            return !cancel;
        }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> folders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        internal NameSpace()
        {
            // Each Application gets a new random store ID, whereas a real Outlook store keeps the
            // same StoreID from one session to the next.
            string storeId = Guid.NewGuid().ToString("N").ToUpper();
            // Each folder's name is the enum name with its "olFolder" prefix removed, so the
            // folders are named "SentMail" and "DeletedItems", not Outlook's "Sent Items" and
            // "Deleted Items".
            foreach (OlDefaultFolders folder in Enum.GetValues(typeof(OlDefaultFolders)))
                folders[folder] = new MAPIFolder(folder.ToString().Substring(8), storeId);
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) { return folders[FolderType]; }

        /// <summary>
        /// EntryIDStore is ignored; every folder of the single store is searched for the EntryID.
        /// </summary>
        public object GetItemFromID(string EntryIDItem, object EntryIDStore)
        {
            foreach (MAPIFolder folder in folders.Values)
                foreach (MailItem item in folder.Items)
                    if (item.EntryID == EntryIDItem)
                        return item;
            throw new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
        }
    }

    public class MAPIFolder
    {
        private readonly Items items = new Items();

        internal MAPIFolder(string name, string storeId)
        {
            Name = name;
            StoreID = storeId;
        }

        public string Name { get; private set; }
        public string StoreID { get; private set; }
        public Items Items { get { return items; } }
    }

    public class Items : IEnumerable
    {
        internal readonly List<object> List = new List<object>();

        public int Count { get { return List.Count; } }
        /// <summary>1-based, as every Outlook collection.</summary>
        public object Item(object Index) { return List[Convert.ToInt32(Index) - 1]; }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class Explorer
    {
        private readonly Selection selection = new Selection();
        private readonly Microsoft.Office.Core.CommandBars commandBars = new Microsoft.Office.Core.CommandBars();

        internal Explorer(MAPIFolder folder) { CurrentFolder = folder; }

        public MAPIFolder CurrentFolder { get; set; }
        public Microsoft.Office.Core.CommandBars CommandBars { get { return commandBars; } }
        public Selection Selection { get { return selection; } }
        public void AddToSelection(object Item) { selection.List.Add(Item); }
        public void ClearSelection() { selection.List.Clear(); }
    }

    public class Selection : Items
    {
    }

    public class Inspector
    {
        internal Inspector(object item) { CurrentItem = item; }
        public object CurrentItem { get; private set; }
    }

    public interface _MailItem
    {
        string EntryID { get; }
        string Subject { get; set; }
        string To { get; set; }
        string SenderName { get; }
        DateTime CreationTime { get; }
        string HTMLBody { get; set; }
        bool Sent { get; }
        Attachments Attachments { get; }
        UserProperties UserProperties { get; }
        void SaveAs(string Path, object Type);
        void Save();
        void Close(OlInspectorClose SaveMode);
        object Move(MAPIFolder DestFldr);
        void Display(object Modal);
        void Send();
    }

    public class MailItem : _MailItem
    {
        private readonly Application application;
        private readonly Attachments attachments = new Attachments();
        private readonly UserProperties userProperties = new UserProperties();
        private MAPIFolder folder;

        internal MailItem(Application application)
        {
            this.application = application;
            CreationTime = DateTime.Now;
            HTMLBody = string.Empty;
        }

        public string EntryID { get; private set; }
        public string Subject { get; set; }
        public string To { get; set; }
        /// <summary>Settable here, so the host can deliver mail from others.</summary>
        public string SenderName { get; set; }
        public DateTime CreationTime { get; private set; }
        public string HTMLBody { get; set; }
        public bool Sent { get; private set; }
        public MAPIFolder Parent { get { return folder; } }
        public Attachments Attachments { get { return attachments; } }
        public UserProperties UserProperties { get { return userProperties; } }

        /// <summary>
        /// Writes the message (headers, body and attachments) to a file.
        /// </summary>
        public void SaveAs(string Path, object Type)
        {
            // Type is ignored, so the file is always this MIME text, whereas Outlook writes plain
            // text for olTXT and an Outlook .msg file for olMSG.
            StringBuilder mime = new StringBuilder();
            mime.Append("From: ").Append(SenderName).Append("\r\nTo: ").Append(To).Append("\r\nSubject: ").Append(Subject);
            mime.Append("\r\nDate: ").Append(CreationTime.ToString("R")).Append("\r\nContent-Type: multipart/mixed; boundary=part\r\n\r\n");
            mime.Append("--part\r\nContent-Type: text/html; charset=utf-8\r\n\r\n").Append(HTMLBody).Append("\r\n");
            foreach (Attachment attachment in attachments.List)
                mime.Append("--part\r\nContent-Disposition: attachment; filename=\"").Append(attachment.FileName).Append("\"\r\nContent-Transfer-Encoding: base64\r\n\r\n")
                    .Append(Convert.ToBase64String(attachment.Content, Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            File.WriteAllText(Path, mime.Append("--part--\r\n").ToString());
        }

        /// <summary>A new item is saved into Drafts, and then has an EntryID.</summary>
        public void Save()
        {
            if (folder == null)
                Move(application.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts));
        }

        /// <summary>
        /// SaveMode is ignored, so the item is neither saved nor discarded here; only the open
        /// window is forgotten.
        /// </summary>
        public void Close(OlInspectorClose SaveMode) { application.Close(this); }

        public object Move(MAPIFolder DestFldr)
        {
            if (folder != null)
                folder.Items.List.Remove(this);
            folder = DestFldr;
            folder.Items.List.Add(this);
            if (EntryID == null)
                EntryID = "00000000" + Guid.NewGuid().ToString("N").ToUpper();
            return this;
        }

        /// <summary>Opens the item in its window; Modal is a bool, anything else reads as false.</summary>
        public void Display(object Modal) { application.Display(this); }

        /// <summary>Unless a handler of ItemSend cancels, the item is sent and kept in Sent Items.</summary>
        public void Send()
        {
            // Nothing is actually delivered, and the item goes straight to Sent Items instead of
            // through the Outbox as in Outlook.
            if (!application.Send(this))
                return;
            Close(OlInspectorClose.olSave);
            Sent = true;
            Move(application.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail));
        }
    }

    public class Attachments
    {
        internal readonly List<Attachment> List = new List<Attachment>();

        public int Count { get { return List.Count; } }
        public Attachment Item(object Index) { return List[Convert.ToInt32(Index) - 1]; }
        public void Remove(int Index) { List.RemoveAt(Index - 1); }

        /// <summary>Attaches a copy of the file Source; Position is 1-based.</summary>
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            // Type is ignored and Source is cast to a string, so it must be a file path; Outlook's
            // other sources, such as an Outlook item to embed, fail that cast here.
            Attachment attachment = new Attachment(this, System.IO.Path.GetFileName((string)Source), File.ReadAllBytes((string)Source));
            if (DisplayName is string)
                attachment.DisplayName = (string)DisplayName;
            int position = Position is int ? Math.Max(1, Math.Min((int)Position, List.Count + 1)) : List.Count + 1;
            List.Insert(position - 1, attachment);
            return attachment;
        }
    }

    public class Attachment
    {
        private readonly Attachments parent;
        internal readonly byte[] Content;

        internal Attachment(Attachments parent, string fileName, byte[] content)
        {
            this.parent = parent;
            FileName = DisplayName = fileName;
            Content = content;
        }

        public string FileName { get; private set; }
        public string DisplayName { get; set; }
        public int Index { get { return parent.List.IndexOf(this) + 1; } }
        public int Size { get { return Content.Length; } }
        public void SaveAsFile(string Path) { File.WriteAllBytes(Path, Content); }
    }

    public class UserProperties
    {
        private readonly List<UserProperty> list = new List<UserProperty>();

        public int Count { get { return list.Count; } }

        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat)
        {
            // Type, AddToFolderFields and DisplayFormat are ignored, so Value accepts any object
            // rather than only text.
            UserProperty property = new UserProperty(Name);
            list.Add(property);
            return property;
        }

        /// <summary>The property of that name, or null.</summary>
        public UserProperty Find(string Name, object Custom)
        {
            // Custom is ignored.
            return list.Find(delegate(UserProperty property) { return property.Name == Name; });
        }
    }

    public class UserProperty
    {
        internal UserProperty(string name) { Name = name; }
        public string Name { get; private set; }
        public object Value { get; set; }
    }

    /// <summary>A page of the Options dialog.</summary>
    public interface PropertyPage
    {
        bool Dirty { get; }
        void Apply();
    }

    /// <summary>What holds a page; the page calls OnStatusChange when the user changed something.</summary>
    public interface PropertyPageSite
    {
        void OnStatusChange();
    }

    /// <summary>
    /// The Options dialog, with the pages the add-ins added: each on its tab, whose Apply button
    /// lights up when a page reports a change, and applies the pages that say they are dirty.
    /// </summary>
    public class PropertyPages : Form
    {
        private readonly TabControl tabs = new TabControl();
        private readonly Button apply = new Button();
        private readonly List<PropertyPage> pages = new List<PropertyPage>();

        internal PropertyPages()
        {
            Text = "Options";
            ClientSize = new System.Drawing.Size(460, 520);
            tabs.Dock = DockStyle.Fill;
            apply.Text = "Apply";
            apply.Name = "apply";
            apply.Dock = DockStyle.Bottom;
            apply.Enabled = false;
            apply.Click += delegate { Apply(); };
            Controls.Add(tabs);
            Controls.Add(apply);
        }

        public int Count { get { return pages.Count; } }
        public object Item(object Index) { return pages[Convert.ToInt32(Index) - 1]; }

        public void Add(object Page, string Title)
        {
            SitePage site = new SitePage(apply);
            site.Text = Title;
            ((Control)Page).Dock = DockStyle.Fill;
            site.Controls.Add((Control)Page);
            tabs.TabPages.Add(site);
            pages.Add((PropertyPage)Page);
        }

        private void Apply()
        {
            foreach (PropertyPage page in pages)
                if (page.Dirty)
                    page.Apply();
            apply.Enabled = false;
        }

        private class SitePage : TabPage, PropertyPageSite
        {
            private readonly Button apply;
            public SitePage(Button apply) { this.apply = apply; }
            public void OnStatusChange() { apply.Enabled = true; }
        }
    }
}
