/*
 * Builds the settings file's schema in memory as a DataSet with three tables. The first holds
 * polling frequency, dialog maximum and an autostart flag, the second lists dialog events by name
 * and type, and the third lists excluded application names. Each table overrides row creation so
 * that the rows it makes are the typed row classes below. Those classes read and write their
 * columns by name.
 */
using System;
using System.Data;

namespace MELRILIX.Document.VirtualDrive.Reminder
{
	/// <summary>
	/// Typed DataSet of the reminder's settings file: tables settings, dialogevents and exclusions.
	/// </summary>
	public class dsAppSettings : DataSet
	{
		public dsAppSettings()
		{
			// When the set is written as XML, DataSetName becomes the root element's name. The
			// names passed to the table base constructors are the element names that ReadXml maps
			// onto these tables.
			DataSetName = "dsAppSettings";
			Tables.Add(new settingsDataTable());
			Tables.Add(new dialogeventsDataTable());
			Tables.Add(new exclusionsDataTable());
		}

		public class settingsDataTable : DataTable
		{
			public settingsDataTable() : base("settings")
			{
				Columns.Add("pollingfreq", typeof(string));
				Columns.Add("maxdialog", typeof(string));
				Columns.Add("autostart", typeof(bool));
			}
			/// <summary>
			/// DataTable.NewRow creates rows through NewRowFromBuilder, so every row this table
			/// makes is a settingsRow, and GetRowType reports that same class as the table's row
			/// type.
			/// </summary>
			protected override Type GetRowType() { return typeof(settingsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new settingsRow(builder); }
		}

		public class dialogeventsDataTable : DataTable
		{
			public dialogeventsDataTable() : base("dialogevents")
			{
				Columns.Add("eventname", typeof(string));
				Columns.Add("eventtype", typeof(string));
			}
			protected override Type GetRowType() { return typeof(dialogeventsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dialogeventsRow(builder); }
		}

		public class exclusionsDataTable : DataTable
		{
			public exclusionsDataTable() : base("exclusions")
			{
				Columns.Add("appname", typeof(string));
			}
			protected override Type GetRowType() { return typeof(exclusionsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new exclusionsRow(builder); }
		}

		public class settingsRow : DataRow
		{
			internal settingsRow(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// These casts are unchecked, so reading a column that holds DBNull (a new row whose
			/// column was never set) throws InvalidCastException. pollingfreq and maxdialog are
			/// stored as text, so callers must parse any number themselves.
			/// </summary>
			public string pollingfreq { get { return (string)this["pollingfreq"]; } set { this["pollingfreq"] = value; } }
			public string maxdialog { get { return (string)this["maxdialog"]; } set { this["maxdialog"] = value; } }
			public bool autostart { get { return (bool)this["autostart"]; } set { this["autostart"] = value; } }
		}

		public class dialogeventsRow : DataRow
		{
			internal dialogeventsRow(DataRowBuilder rb) : base(rb) { }
			public string eventname { get { return (string)this["eventname"]; } set { this["eventname"] = value; } }
			public string eventtype { get { return (string)this["eventtype"]; } set { this["eventtype"] = value; } }
		}

		public class exclusionsRow : DataRow
		{
			internal exclusionsRow(DataRowBuilder rb) : base(rb) { }
			public string appname { get { return (string)this["appname"]; } set { this["appname"] = value; } }
		}
	}
}
