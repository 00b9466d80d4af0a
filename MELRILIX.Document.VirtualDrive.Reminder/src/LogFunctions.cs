/*
 * Records text and exceptions in the Windows Event Log under one fixed source and log, registering
 * that source on first use. The exception overloads build an entry from the message, method,
 * class, assembly, stack trace and any inner exception, and write it as an Error. They can then
 * show the user either the exception's own message or a generic one. A failure while logging is
 * shown in a message box instead of being thrown to the caller.
 */
namespace MELRILIX.Document.VirtualDrive.Reminder
{
	using System;
	using System.Text;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Reflection;
	
	public class LogFunctions
	{
		#region Writes entries to Event Log
		private static string _defaultMessage;
		private static string _logName;
		private static string _logSource;
		
		/// <summary>
		/// The source and log names set here are shared by every overload, so entries from all of
		/// them land in the same log.
		/// </summary>
		static LogFunctions()
		{
			_logSource = "DocumentDrive";
			_logName = "Document Drive";
			_defaultMessage = "An error occurred while processing your request. Please try again later";
		}

		public static void WriteLog(Exception exception)
		{
			// Showing a message box after logging is the default for exceptions.
			LogFunctions.WriteLog(exception, true);
		}

		public static void WriteLog(string information)
		{
			// Plain strings are logged as Information entries.
			LogFunctions.WriteLog(information, EventLogEntryType.Information);
		}

		public static void WriteLog(Exception exception, bool showMessageBox)
		{
			try
			{
				StringBuilder builder = new StringBuilder(exception.Message);
				builder.Append("\n Method :" + exception.TargetSite);
				// TargetSite is null for an exception that was never thrown, so class and
				// assembly are then left empty.
				builder.Append("\n Class :" + (exception.TargetSite != null ? exception.TargetSite.DeclaringType.FullName : string.Empty));
				builder.Append("\n Assembly :" + (exception.TargetSite != null ? exception.TargetSite.DeclaringType.Assembly.FullName : string.Empty));
				builder.Append("\n StackTrace :" + exception.StackTrace);
				if (exception.InnerException != null)
				{
					builder.Append("\n---Inner Exception---\n");
					builder.Append(exception.InnerException.ToString());
				}

				// Existence is checked by log name; when the log is absent, the source is
				// registered into it before the first write.
				if (!EventLog.Exists(LogFunctions._logName)) EventLog.CreateEventSource(LogFunctions._logSource, LogFunctions._logName);
				EventLog.WriteEntry(LogFunctions._logSource, builder.ToString(), EventLogEntryType.Error);

				if (!showMessageBox)
				{
					return;
				}
				// Only ApplicationException messages reach the user verbatim; any other type shows
				// the fixed default text, and its details stay in the log only.
				if (exception is ApplicationException) MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				else
				{
					MessageBox.Show(LogFunctions._defaultMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}

			}
			catch (Exception ex)
			{
				// An error from the event log calls is reported in a box instead of propagating,
				// so logging never throws to the caller.
				MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static void WriteLog(string information, EventLogEntryType entryType)
		{
			try
			{
				if (!EventLog.Exists(LogFunctions._logName)) EventLog.CreateEventSource(LogFunctions._logSource, LogFunctions._logName);

				EventLog.WriteEntry(LogFunctions._logSource, information, entryType);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), "Error");
			}
		}
		#endregion Writes entries to Event Log
	}
}
