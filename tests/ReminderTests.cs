/*
 * Drives the reminder program's settings window through its real controls, menus and, for
 * double-clicks, the X pointer via xdotool, with titled xterm windows acting as other programs'
 * dialogs. Each test starts the program on its own temp settings file. Some tests write that file
 * first, with a short polling interval and chosen dialog events. Pump keeps the WinForms message
 * loop turning while a test waits, so the program's timers and windows stay live. The finally
 * blocks close reminders and the settings form and kill leftover xterms, because these tests open
 * real windows.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MELRILIX.Document.VirtualDrive.Reminder;
using Xunit;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The document-drive reminder (006) from its start, under Xvfb: its settings window is driven
    /// as a user does, and other programs' dialogs are xterm windows.
    /// </summary>
    public class ReminderTests
    {
        /// <summary>
        /// Processes pending messages every 20 ms until done returns true or the time runs out. It
        /// returns quietly on timeout and leaves the check to the caller's assert. Called with a
        /// condition that is always false, it acts as a wait of that many milliseconds that keeps
        /// the UI responsive.
        /// </summary>
        static void Pump(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static frmSettings Start(string file)
        {
            // Constructing the application registers its forms in Application.OpenForms, so the
            // returned object is not needed; the settings form is taken from there.
            new ReminderApplication(file);
            frmSettings settings = Application.OpenForms.OfType<frmSettings>().Last();
            // Waits up to 5 s for the window to show before any control is driven.
            Pump(() => settings.Visible, 5000);
            return settings;
        }

        static T Get<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too; Single throws if the name matches no control or more
            // than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Click(Form form, string button)
        {
            // DoEvents after the click lets messages the click queued be handled before the next
            // step.
            Get<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        static MenuItem Menu(Form form, string text)
        {
            // Looks only among the items of the first top-level menu and matches the caption
            // exactly.
            return form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Single(item => item.Text == text);
        }

        static string[] Items(Form form, string list)
        {
            return Get<ListBox>(form, list).Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        /// <summary>
        /// Double-clicks the row with the mouse (xdotool), as a user does; the row is then in the
        /// box and the Add button reads Save.
        /// </summary>
        static void DoubleClick(Form form, string list, string row, string box, string button)
        {
            ListBox listBox = Get<ListBox>(form, list);
            // Finds the on-screen row by its index in the list, using the first row with that
            // text.
            Rectangle item = listBox.GetItemRectangle(Array.IndexOf(Items(form, list), row));
            // Takes the row's centre and converts it to screen coordinates, since xdotool moves
            // the real pointer in screen space.
            Point point = listBox.PointToScreen(new Point(item.X + item.Width / 2, item.Y + item.Height / 2));
            // Two clicks of button 1, 100 ms apart, count as a double-click; UseShellExecute false
            // starts xdotool directly.
            Process.Start(new ProcessStartInfo("xdotool", "mousemove " + point.X + " " + point.Y + " click --repeat 2 --delay 100 1") { UseShellExecute = false }).WaitForExit();
            // The double-click is handled through the message loop, so this waits up to 5 s for
            // the button caption to turn to Save before asserting.
            Pump(() => Get<Button>(form, button).Text == "Save", 5000);
            Assert.Equal(row, Get<TextBox>(form, box).Text);
            Assert.Equal("Save", Get<Button>(form, button).Text);
        }

        /// <summary>
        /// The row double-clicked, the new text typed in and saved.
        /// </summary>
        static void Edit(Form form, string list, string row, string box, string text, string button)
        {
            DoubleClick(form, list, row, box, button);
            Get<TextBox>(form, box).Text = text;
            Click(form, button);
        }

        /// <summary>
        /// Save, which confirms with a message box, closed as it shows; true once it showed.
        /// </summary>
        static bool Save(Form settings)
        {
            bool confirmed = false;
            // A WinForms Timer ticks on the UI thread. The confirmation box's modal loop keeps
            // dispatching messages, so the timer can find and close the box while the click is
            // still inside the Save handler.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // The box is told apart from the settings window by having the same caption
                // without being that form.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != settings && f.Text == "Reminder Settings");
                if (box == null) return;
                confirmed = true;
                box.Close();
            };
            closer.Start();
            // This blocks until the confirmation box is closed, so confirmed is settled when the
            // timer is disposed.
            Click(settings, "cmdSave");
            closer.Dispose();
            return confirmed;
        }

        static void Add(Form form, string box, string text, string button)
        {
            Get<TextBox>(form, box).Text = text;
            Click(form, button);
        }

        static void Remove(Form form, string list, string row, string button)
        {
            // Selects the first row with that text, then clicks the remove button.
            Get<ListBox>(form, list).SelectedIndex = Array.IndexOf(Items(form, list), row);
            Click(form, button);
        }

        static Process Window(string title)
        {
            // The window stays open for up to 60 seconds (sleep 60) unless a test kills it first;
            // its title is what the program matches against its dialog events.
            return Process.Start(new ProcessStartInfo("xterm", "-T \"" + title + "\" -e sleep 60") { UseShellExecute = false });
        }

        static frmReminder[] Reminders()
        {
            return Application.OpenForms.OfType<frmReminder>().ToArray();
        }

        [Fact]
        public void SettingsWindowEditsAreSavedAndReadBackAtNextStart()
        {
            // A fresh file name means the program starts with no saved settings, which gives the
            // two default events checked below.
            string file = Path.Combine(Path.GetTempPath(), "reminder-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                frmSettings settings = Start(file);
                Assert.Equal(new[] { "Save As", "Save" }, Items(settings, "lstMonitorEvents"));

                Add(settings, "txtExclusion", "gedit", "cmdAddExclusions");
                Add(settings, "txtExclusion", "kate", "cmdAddExclusions");
                // kate is added twice but a single removal leaves only xed, so a duplicate add
                // does not make a second row.
                Add(settings, "txtExclusion", "kate", "cmdAddExclusions");
                Edit(settings, "lstApplicationExclusions", "gedit", "txtExclusion", "xed", "cmdAddExclusions");
                Remove(settings, "lstApplicationExclusions", "kate", "cmdRemoveExclusions");
                Assert.Equal(new[] { "xed" }, Items(settings, "lstApplicationExclusions"));

                Add(settings, "txtEventName", "Export", "cmdAddEvents");
                // The edited row keeps its place, ahead of Export, which was added later.
                Edit(settings, "lstMonitorEvents", "Save As", "txtEventName", "Save Copy", "cmdAddEvents");
                Remove(settings, "lstMonitorEvents", "Save", "cmdRemoveEvents");
                Assert.Equal(new[] { "Save Copy", "Export" }, Items(settings, "lstMonitorEvents"));

                // Each menu item clears the other's check mark, so exactly one of the two is
                // checked.
                Menu(settings, "Disable Reminders").PerformClick();
                Assert.True(Menu(settings, "Disable Reminders").Checked);
                Assert.False(Menu(settings, "Enable Reminders").Checked);
                Menu(settings, "Enable Reminders").PerformClick();
                Assert.True(Menu(settings, "Enable Reminders").Checked);

                Assert.True(Save(settings));

                // The Close button only hides the window; Exit ends the program.
                Click(settings, "cmdCancel");
                // Cancel only hides the form; the Close menu item is what disposes it.
                Assert.False(settings.Visible);
                Menu(settings, "Close").PerformClick();
                Assert.True(settings.IsDisposed);

                // A second start on the same file shows that the saved lists are read back from
                // it.
                frmSettings next = Start(file);
                Assert.Equal(new[] { "xed" }, Items(next, "lstApplicationExclusions"));
                Assert.Equal(new[] { "Save Copy", "Export" }, Items(next, "lstMonitorEvents"));
                Menu(next, "Close").PerformClick();
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnOpenEventDoubleClickedButNotChangedIsSavedAsAnOpenEvent()
        {
            string file = Path.Combine(Path.GetTempPath(), "reminder-" + Guid.NewGuid().ToString("N") + ".xml");
            // Writes the event with type open directly, since the window's own Add is not used
            // here.
            File.WriteAllText(file, "<dsAppSettings><settings><pollingfreq>1000</pollingfreq><maxdialog>100</maxdialog><autostart>false</autostart></settings>" +
                "<dialogevents><eventname>Open File</eventname><eventtype>open</eventtype></dialogevents></dsAppSettings>");
            try
            {
                frmSettings settings = Start(file);
                // The row is only put into edit mode and then saved from the main Save, with its
                // text unchanged; the file must still record it as an open event.
                DoubleClick(settings, "lstMonitorEvents", "Open File", "txtEventName", "cmdAddEvents");
                Assert.True(Save(settings));
                Menu(settings, "Close").PerformClick();
                Assert.Contains("<eventtype>open</eventtype>", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TwoMonitoredDialogsOpenTogetherAreRemindedOnceEachWhileOpen()
        {
            // A random suffix keeps the title from matching any other window on the display.
            string title = "Save report " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Path.Combine(Path.GetTempPath(), "reminder-" + Guid.NewGuid().ToString("N") + ".xml");
            // The two event names overlap, one being the other plus " As", so the count below
            // shows that each dialog gets its own reminder and no dialog gets two.
            File.WriteAllText(file, "<dsAppSettings><settings><pollingfreq>100</pollingfreq><maxdialog>100</maxdialog><autostart>false</autostart></settings>" +
                "<dialogevents><eventname>" + title + " As</eventname><eventtype>save</eventtype></dialogevents>" +
                "<dialogevents><eventname>" + title + "</eventname><eventtype>save</eventtype></dialogevents></dsAppSettings>");
            Process first = null, second = null, again = null;
            frmSettings settings = null;
            try
            {
                settings = Start(file);
                first = Window(title + " As");
                second = Window(title);
                // Waits for the first two reminders, then two seconds more, so that a third
                // reminder would have time to appear before the exact count is checked.
                Pump(() => Reminders().Length >= 2, 15000);
                Pump(() => false, 2000);
                Assert.Equal(2, Reminders().Length);

                // Closed and opened anew: one more reminder, and only one.
                first.Kill();
                first.WaitForExit();
                // The pause gives the 100 ms polling time to see the window gone before a window
                // with the same title opens again.
                Pump(() => false, 1000);
                again = Window(title + " As");
                Pump(() => Reminders().Length >= 3, 15000);
                Pump(() => false, 2000);
                Assert.Equal(3, Reminders().Length);
            }
            finally
            {
                // Closes whatever the test opened even when an assert failed, so no windows carry
                // over to the next test.
                foreach (Form reminder in Reminders()) reminder.Close();
                if (settings != null) Menu(settings, "Close").PerformClick();
                foreach (Process window in new[] { first, second, again })
                    if (window != null && !window.HasExited) window.Kill();
                File.Delete(file);
            }
        }

        [Fact]
        public void MonitoredDialogOfAnotherProgramShowsReminderUnlessExcludedOrDisabled()
        {
            // Same unique-title scheme as above, with one monitored event and a 100 ms poll.
            string title = "Save report " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Path.Combine(Path.GetTempPath(), "reminder-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<dsAppSettings><settings><pollingfreq>100</pollingfreq><maxdialog>100</maxdialog><autostart>false</autostart></settings>" +
                "<dialogevents><eventname>" + title + "</eventname><eventtype>save</eventtype></dialogevents></dsAppSettings>");
            Process first = null, second = null, third = null;
            frmSettings settings = null;
            try
            {
                settings = Start(file);
                first = Window(title);
                Pump(() => Reminders().Length > 0, 15000);
                Assert.Single(Reminders());
                // The reminder window is captioned Reminder.
                Assert.Equal("Reminder", Reminders()[0].Text);
                first.Kill();
                first.WaitForExit();
                // Lets the program notice the closed window before its reminder is closed.
                Pump(() => false, 500);
                foreach (Form reminder in Reminders()) reminder.Close();

                // xterm excluded: its dialog gets no reminder.
                Add(settings, "txtExclusion", "xterm", "cmdAddExclusions");
                second = Window(title);
                // Three seconds is thirty polling periods, long enough for a reminder to appear if
                // one were going to.
                Pump(() => Reminders().Length > 0, 3000);
                Assert.Empty(Reminders());
                second.Kill();
                second.WaitForExit();

                // Not excluded, but reminders disabled: none until they are enabled again.
                Remove(settings, "lstApplicationExclusions", "xterm", "cmdRemoveExclusions");
                Menu(settings, "Disable Reminders").PerformClick();
                third = Window(title);
                Pump(() => Reminders().Length > 0, 3000);
                Assert.Empty(Reminders());
                Menu(settings, "Enable Reminders").PerformClick();
                // The third window is still open, so enabling reminders again is enough to bring
                // its reminder.
                Pump(() => Reminders().Length > 0, 15000);
                Assert.Single(Reminders());
            }
            finally
            {
                foreach (Form reminder in Reminders()) reminder.Close();
                if (settings != null) Menu(settings, "Close").PerformClick();
                foreach (Process window in new[] { first, second, third })
                    if (window != null && !window.HasExited) window.Kill();
                File.Delete(file);
            }
        }
    }
}
