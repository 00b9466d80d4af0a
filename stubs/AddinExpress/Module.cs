// Stand-in for the Office add-in framework (namespace AddinExpress.MSO): the module Outlook loads,
// which joins the host (OnConnection ... OnDisconnection, as Office calls an add-in) to the add-in's
// events, puts the add-in's command bar buttons on the explorer's toolbar, and the base of an
// Options dialog page. Only the members the add-in uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;

namespace AddinExpress.MSO
{
    public delegate void ADXClick_EventHandler(object sender);

    public delegate void ADXDirty_EventHandler(object sender, ADXDirtyEventArgs e);

    public class ADXDirtyEventArgs : EventArgs
    {
        public bool Dirty { get; set; }
    }

    public class ADXAddinModule : Component
    {
        private static ADXAddinModule currentInstance;
        private readonly List<ADXOlExplorerCommandBar> commandBars = new List<ADXOlExplorerCommandBar>();

        public event EventHandler AddinInitialize;
        public event EventHandler AddinStartupComplete;
        public event EventHandler AddinBeginShutdown;

        /// <summary>The module the host loaded.</summary>
        public static ADXAddinModule CurrentInstance { get { return currentInstance; } }

        /// <summary>The host's Application object, from OnConnection on.</summary>
        public object HostApplication { get; private set; }

        /// <summary>The command bars put into the host's explorer when it connects.</summary>
        public List<ADXOlExplorerCommandBar> CommandBars { get { return commandBars; } }

        public void OnConnection(object application)
        {
            currentInstance = this;
            HostApplication = application;
            if (AddinInitialize != null)
                AddinInitialize(this, EventArgs.Empty);
            Office.CommandBars bars = ((Outlook.Application)application).ActiveExplorer().CommandBars;
            foreach (ADXOlExplorerCommandBar bar in commandBars)
            {
                Office.CommandBar officeBar = bars.Add(bar.CommandBarName, null, null, true);
                foreach (ADXCommandBarButton button in bar.Controls)
                    button.Place(officeBar);
            }
        }

        public void OnStartupComplete()
        {
            if (AddinStartupComplete != null)
                AddinStartupComplete(this, EventArgs.Empty);
        }

        public void OnBeginShutdown()
        {
            if (AddinBeginShutdown != null)
                AddinBeginShutdown(this, EventArgs.Empty);
        }

        public void OnDisconnection()
        {
            HostApplication = null;
            if (currentInstance == this)
                currentInstance = null;
        }
    }

    public class ADXOlExplorerCommandBar : Component
    {
        private readonly List<ADXCommandBarButton> controls = new List<ADXCommandBarButton>();

        public ADXOlExplorerCommandBar(IContainer container) { container.Add(this); }

        public string CommandBarName { get; set; }
        public List<ADXCommandBarButton> Controls { get { return controls; } }
    }

    public class ADXCommandBarButton : Component
    {
        private Office.CommandBarButton officeButton;

        public event ADXClick_EventHandler Click;

        public ADXCommandBarButton(IContainer container)
        {
            container.Add(this);
            Enabled = true;
        }

        public string Caption { get; set; }
        /// <summary>Names the button on the host's toolbar.</summary>
        public string Tag { get; set; }

        public bool Enabled
        {
            get { return officeButton == null ? enabled : officeButton.Enabled; }
            set { enabled = value; if (officeButton != null) officeButton.Enabled = value; }
        }
        private bool enabled;

        internal void Place(Office.CommandBar bar)
        {
            officeButton = bar.Controls.Add(1, null, null, null, true);
            officeButton.Caption = Caption;
            officeButton.Tag = Tag;
            officeButton.Enabled = enabled;
            officeButton.Click += delegate(Office.CommandBarButton ctrl, ref bool cancelDefault)
            {
                if (Click != null)
                    Click(this);
            };
        }
    }

    /// <summary>
    /// A page of Outlook's Options dialog: Outlook reads Dirty and calls Apply, which raise the
    /// events of those names; OnStatusChange tells the dialog the user changed something.
    /// </summary>
    public class ADXOlPropertyPage : UserControl, Outlook.PropertyPage
    {
        public event EventHandler Apply;
        public event ADXDirty_EventHandler Dirty;

        bool Outlook.PropertyPage.Dirty
        {
            get
            {
                ADXDirtyEventArgs e = new ADXDirtyEventArgs();
                if (Dirty != null)
                    Dirty(this, e);
                return e.Dirty;
            }
        }

        void Outlook.PropertyPage.Apply()
        {
            if (Apply != null)
                Apply(this, EventArgs.Empty);
        }

        protected void OnStatusChange()
        {
            Outlook.PropertyPageSite site = Parent as Outlook.PropertyPageSite;
            if (site != null)
                site.OnStatusChange();
        }
    }
}
