using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MELRILIX.Document.VirtualDrive.Reminder
{
	/// <summary>
	/// The reminder's start: keeps the settings window behind a tray icon and, while reminders are
	/// enabled, polls for a monitored dialog of another program and shows the reminder for it.
	/// </summary>
	public class ReminderApplication : ApplicationContext
	{
		#region " Member Variables Declared"
		const string SettingsFileName = "ReminderSettings.xml";
		AppSettings oAppSetting;
		frmSettings ofrmSettings;
		NotifyIcon oNotifyIcon;
		Timer oPollTimer;
		Icon oIcon;
		List<int> lstRemindedWindows = new List<int>();
		#endregion

		/// <summary>
		/// usage: MELRILIX.Document.VirtualDrive.Reminder.exe [settings file]
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new ReminderApplication(args.Length > 0 ? args[0] : null));
		}

		/// <summary>
		/// The settings file defaults to the user's own copy, made from the one shipped beside the
		/// program on the first start. The settings window opens at the start, as a desktop may have
		/// no tray to open it from.
		/// </summary>
		public ReminderApplication(string XMLFileName)
		{
			string strShipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName);
			string strXMLFileName = XMLFileName ?? Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Document Drive"), SettingsFileName);
			if (!File.Exists(strXMLFileName))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strXMLFileName)));
				File.Copy(strShipped, strXMLFileName);
			}
			oAppSetting = AppSettings.Load(strXMLFileName);
			oAppSetting.PollingStatusChanged += oAppSetting_PollingStatusChanged;
			oIcon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Virtual Drive.ico"));

			ofrmSettings = new frmSettings(ref oAppSetting, strXMLFileName);
			ofrmSettings.ExitClicked += ofrmSettings_ExitClicked;

			oNotifyIcon = new NotifyIcon();
			oNotifyIcon.Icon = oIcon;
			oNotifyIcon.Text = "Document Drive Reminder";
			oNotifyIcon.ContextMenu = new ContextMenu(new MenuItem[] { new MenuItem("Settings", oNotifyIcon_DoubleClick) });
			oNotifyIcon.DoubleClick += oNotifyIcon_DoubleClick;
			oNotifyIcon.Visible = true;

			oPollTimer = new Timer();
			oPollTimer.Interval = Math.Max(oAppSetting.DialogPollingFreq, 1);
			oPollTimer.Tick += oPollTimer_Tick;
			oAppSetting.PollingStatus = oAppSetting.PollingStatus;
			ShowSettings();
		}

		public void ShowSettings()
		{
			ofrmSettings.Show();
			ofrmSettings.Activate();
		}

		#region " Event Handlers Region "
		private void oNotifyIcon_DoubleClick(object sender, EventArgs e)
		{
			ShowSettings();
		}

		private void oAppSetting_PollingStatusChanged(object sender, PollingStatusEventArgs e)
		{
			oPollTimer.Enabled = e.PollingStatus == PollingStatusValues.Enable;
			lstRemindedWindows.Clear();
		}

		/// <summary>
		/// Shows the reminder once for each window titled as a monitored dialog, unless the program
		/// that owns it is excluded. A window is new again once a poll has not found it, or when
		/// reminders are enabled again, even if the display gives it the same handle.
		/// </summary>
		private void oPollTimer_Tick(object sender, EventArgs e)
		{
			List<int> lstFound = new List<int>();
			foreach (DialogInfo oDlg in oAppSetting.DialogTitles)
			{
				int intHwnd = Win32.FindWindowName(oDlg.Title);
				if (intHwnd == 0 || lstFound.Contains(intHwnd))
				{
					continue;
				}
				lstFound.Add(intHwnd);
				if (lstRemindedWindows.Contains(intHwnd))
				{
					continue;
				}
				string strApp = Win32.GetApplicationName(ref intHwnd);
				if (!oAppSetting.ExcludeApplication.Contains(strApp))
				{
					new frmReminder(oIcon, strApp).Show();
				}
			}
			lstRemindedWindows = lstFound;
		}

		private void ofrmSettings_ExitClicked(object sender, EventArgs e)
		{
			oPollTimer.Stop();
			oNotifyIcon.Dispose();
			ExitThread();
		}
		#endregion
	}
}
