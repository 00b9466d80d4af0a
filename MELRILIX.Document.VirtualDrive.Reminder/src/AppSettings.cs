using System;
using System.Collections.Generic;

namespace MELRILIX.Document.VirtualDrive.Reminder
{
	public enum DialogTypeValues
	{
		Save,
		Open,
	}

	public enum PollingStatusValues
	{
		Enable,
		Disable,
	}

	public class PollingStatusEventArgs : EventArgs
	{
		public readonly PollingStatusValues PollingStatus;

		public PollingStatusEventArgs(PollingStatusValues enmPollingStatus)
		{
			PollingStatus = enmPollingStatus;
		}
	}

	/// <summary>
	/// A monitored dialog: the lists show its title.
	/// </summary>
	public class DialogInfo
	{
		public string Title;
		public DialogTypeValues DialogType;

		public DialogInfo(string strTitle, DialogTypeValues enmDialogType)
		{
			Title = strTitle;
			DialogType = enmDialogType;
		}

		public override string ToString()
		{
			return Title;
		}
	}

	/// <summary>
	/// The executable names of the programs whose dialogs get no reminder.
	/// </summary>
	public class ApplicationList : List<string>
	{
		public void Replace(string strOldApp, string strNewApp)
		{
			int intIndex = IndexOf(strOldApp);
			if (intIndex >= 0)
			{
				this[intIndex] = strNewApp;
			}
		}
	}

	/// <summary>
	/// The reminder's settings, as the settings file holds them, and whether reminders are on.
	/// </summary>
	public class AppSettings
	{
		#region " Member Variables Declared"
		public event EventHandler<PollingStatusEventArgs> PollingStatusChanged;
		PollingStatusValues enmPollingStatus = PollingStatusValues.Enable;
		public int DialogPollingFreq = 1000;
		public int MaxNoOfDialogTitles = 100;
		public bool AutoStart = false;
		public readonly List<DialogInfo> DialogTitles = new List<DialogInfo>();
		public readonly ApplicationList ExcludeApplication = new ApplicationList();
		#endregion

		/// <summary>
		/// Every assignment raises PollingStatusChanged, also one that keeps the value, so a listener
		/// can take the current status by assigning it to itself.
		/// </summary>
		public PollingStatusValues PollingStatus
		{
			get { return enmPollingStatus; }
			set
			{
				enmPollingStatus = value;
				if (PollingStatusChanged != null)
				{
					PollingStatusChanged(this, new PollingStatusEventArgs(value));
				}
			}
		}

		/// <summary>
		/// Reads the file the settings window saves (tables settings, dialogevents and exclusions).
		/// Values the file lacks keep their defaults.
		/// </summary>
		public static AppSettings Load(string XMLFileName)
		{
			AppSettings oAppSetting = new AppSettings();
			dsAppSettings dsiAppSettings = new dsAppSettings();
			dsiAppSettings.ReadXml(XMLFileName);

			foreach (dsAppSettings.settingsRow drSettings in dsiAppSettings.Tables["settings"].Rows)
			{
				if (!drSettings.IsNull("pollingfreq")) oAppSetting.DialogPollingFreq = int.Parse(drSettings.pollingfreq);
				if (!drSettings.IsNull("maxdialog")) oAppSetting.MaxNoOfDialogTitles = int.Parse(drSettings.maxdialog);
				if (!drSettings.IsNull("autostart")) oAppSetting.AutoStart = drSettings.autostart;
			}
			foreach (dsAppSettings.dialogeventsRow drDlgEvents in dsiAppSettings.Tables["dialogevents"].Rows)
			{
				oAppSetting.DialogTitles.Add(new DialogInfo(drDlgEvents.eventname, drDlgEvents.eventtype == "open" ? DialogTypeValues.Open : DialogTypeValues.Save));
			}
			foreach (dsAppSettings.exclusionsRow drExclusions in dsiAppSettings.Tables["exclusions"].Rows)
			{
				oAppSetting.ExcludeApplication.Add(drExclusions.appname);
			}
			return oAppSetting;
		}
	}
}
