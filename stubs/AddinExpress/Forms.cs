// Stand-in for the framework's Outlook forms (namespace AddinExpress.OL): forms the forms manager
// shows in Outlook's explorer once the add-in has started, with the events around their showing.
// Here each shows as a window of its own, of a region's size. Only the members the add-in uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace AddinExpress.OL
{
    public enum ADXOlExplorerLayout { Unknown, WebViewPane, RightSubpane, LeftSubpane, TopSubpane, BottomSubpane, BottomNavigationPane }

    public class ADXOlForm : Form
    {
        public delegate void BeforeFormShow_EventHandler();
        public delegate void AfterFormShow_EventHandler();

        public event BeforeFormShow_EventHandler ADXBeforeFormShow;
        public event AfterFormShow_EventHandler ADXAfterFormShow;

        /// <summary>The module whose forms manager shows the form.</summary>
        public ADXAddinModule AddinModule { get; internal set; }

        internal void ShowInExplorer()
        {
            if (ADXBeforeFormShow != null)
                ADXBeforeFormShow();
            // The size of the explorer region the form fills.
            AutoSize = false;
            ClientSize = new System.Drawing.Size(960, 600);
            Show();
            if (ADXAfterFormShow != null)
                ADXAfterFormShow();
        }
    }

    public class ADXOlFormsManager : Component
    {
        private readonly List<ADXOlFormsCollectionItem> items = new List<ADXOlFormsCollectionItem>();

        public ADXOlFormsManager(IContainer container) { container.Add(this); }

        public List<ADXOlFormsCollectionItem> Items { get { return items; } }

        /// <summary>
        /// Called from the module's constructor: the forms show when the add-in has started, and
        /// close when it shuts down.
        /// </summary>
        public void Initialize(ADXAddinModule module)
        {
            module.AddinStartupComplete += delegate
            {
                foreach (ADXOlFormsCollectionItem item in items)
                    item.Show(module);
            };
            module.AddinBeginShutdown += delegate
            {
                foreach (ADXOlFormsCollectionItem item in items)
                    item.Close();
            };
        }
    }

    public class ADXOlFormsCollectionItem : Component
    {
        private ADXOlForm form;

        public ADXOlFormsCollectionItem(IContainer container) { container.Add(this); }

        /// <summary>Full name of the form class, in the module's assembly.</summary>
        public string FormClassName { get; set; }
        public ADXOlExplorerLayout ExplorerLayout { get; set; }

        public ADXOlForm GetCurrentForm() { return form; }

        internal void Show(ADXAddinModule module)
        {
            form = (ADXOlForm)Activator.CreateInstance(module.GetType().Assembly.GetType(FormClassName, true));
            form.AddinModule = module;
            form.ShowInExplorer();
        }

        internal void Close()
        {
            if (form != null)
                form.Close();
            form = null;
        }
    }
}
