// Stand-in for the Office command bars (Microsoft.Office.Core) of Outlook's explorer window: the
// toolbars add-ins put their buttons on, where the user runs them. Only the members used.
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars
    {
        private readonly List<CommandBar> bars = new List<CommandBar>();

        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar((string)Name);
            bars.Add(bar);
            return bar;
        }

        /// <summary>The first button with that tag on any bar, or null.</summary>
        public CommandBarButton FindControl(object Type, object Id, object Tag, object Visible)
        {
            foreach (CommandBar bar in bars)
                foreach (CommandBarButton button in bar.Controls.List)
                    if (Equals(button.Tag, Tag))
                        return button;
            return null;
        }
    }

    public class CommandBar
    {
        internal CommandBar(string name)
        {
            Name = name;
            Controls = new CommandBarControls();
        }

        public string Name { get; private set; }
        public CommandBarControls Controls { get; private set; }
    }

    public class CommandBarControls
    {
        internal readonly List<CommandBarButton> List = new List<CommandBarButton>();

        public CommandBarButton Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarButton button = new CommandBarButton();
            List.Add(button);
            return button;
        }
    }

    public class CommandBarButton
    {
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        internal CommandBarButton() { Enabled = true; }

        public string Caption { get; set; }
        public string Tag { get; set; }
        public bool Enabled { get; set; }

        /// <summary>Runs the button, as a click on it does.</summary>
        public void Execute()
        {
            bool cancelDefault = false;
            if (Enabled && Click != null)
                Click(this, ref cancelDefault);
        }
    }
}
