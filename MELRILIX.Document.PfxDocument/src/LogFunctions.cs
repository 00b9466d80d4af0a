using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Configuration;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.PfxDocument.Classes
{
  /// <summary>
  /// Summary description for LogFunctions.
  /// </summary>
  [ComVisible(false)]
  public class LogFunctions
  {
    #region Private Members

    /// <summary>
    /// Only WriteLogW depends on this flag; every other WriteLog overload writes regardless.
    /// </summary>
    private static bool isLoggingEnabled;
    // create our own log in the Event Log application
    private static string _logSource;
    private static string _logName;
    private static string _defaultMessage;

    static LogFunctions()
    {
      isLoggingEnabled = false;

      _logSource = "Pfx Document Client";
      _logName = "Pfx Document Client";
      _defaultMessage = "An error occurred while processing your request. Please try again later";

      try
      {
        // A missing setting gives null, which converts to false; any text other than true or false
        // throws and also leaves logging off.
        isLoggingEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["IsLoggingEnabled"]);
      }
      catch
      {
        isLoggingEnabled = false;
      }
    }

    #endregion

    #region Static Method

    /// <summary>
    /// Writes error to event viewer.
    /// </summary>
    /// <param name="exception">Exception to log.</param>
    public static void WriteLog(Exception exception)
    {
      // Without an argument, the error is always shown in a dialog as well as logged.
      WriteLog(exception, true);
    }

    public static void WriteLog(Exception exception, bool showMessageBox)
    {
      try
      {
        // A null exception throws here and ends in the catch, which shows that failure in a
        // dialog.
        StringBuilder message = new StringBuilder(exception.Message);

        message.Append("\n---Full Message---\n" + exception.ToString());

        if(exception.InnerException != null)
        {
          message.Append("\n---Inner Exception---\n");
          message.Append(exception.InnerException.ToString());
        }

        // if the log name doesnt exist and the source doesnt exist

        if (!EventLog.Exists(_logName) && !EventLog.SourceExists(_logSource))
        {
          // Creating a source needs administrative rights; if it fails, the catch shows the
          // failure instead of logging.
          EventLog.CreateEventSource(_logSource, _logName);
          SetRetention();
        }

        EventLog.WriteEntry(_logSource, message.ToString(), EventLogEntryType.Error);

        if (showMessageBox)
        {
          // Only ApplicationException text is shown to the user; any other exception shows the
          // generic default message.
          if (exception is ApplicationException)
            MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
          else
            MessageBox.Show(_defaultMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
        }
      }
      catch (Exception ex)
      {
        // Errors while logging are shown directly, since writing them to the event log could fail
        // the same way.
        MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    /// <summary>
    /// Writes a specific information/warning/error to event viewer.
    /// </summary>
    /// <param name="information">Information.</param>
    /// <param name="entryType">Type of information.</param>
    public static void WriteLog(string information, EventLogEntryType entryType)
    {
      try
      {
        // if the log name doesnt exist and the source doesnt exist

        if (!EventLog.Exists(_logName) && !EventLog.SourceExists(_logSource))
        {
          EventLog.CreateEventSource(_logSource, _logName);
          SetRetention();
        }

        EventLog.WriteEntry(_logSource, information, entryType);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString(), "Error");
      }
    }

    /// <summary>
    /// Writes a message information to event viewer.
    /// </summary>
    /// <param name="information">Information to write.</param>
    public static void WriteLog(string information)
    {
      WriteLog(information, EventLogEntryType.Information);
    }

    /// <summary>
    /// Writes an informational entry only when IsLoggingEnabled is set in the configuration.
    /// </summary>
    public static void WriteLogW(string information)
    {
      if (isLoggingEnabled)
      {
        WriteLog(information, EventLogEntryType.Information);
      }
    }

    /// <summary>
    /// Disables the EventLog expiration policy and set Retention parameter to 0.
    /// </summary>
    private static void SetRetention()
    {
      RegistryKey key = null;

      try
      {
        // Disable expiration policy and set Retention to 0.

        key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\EventLog\" + _logName, true);

        // Retention 0 lets the log overwrite old entries as needed rather than expiring them by
        // age.
        key.SetValue("Retention", 0);
        key.Close();
      }
      catch
      {
      }
      finally
      {
        if ( key != null )
        {
          key.Close();
        }
      }
    }

    #endregion
  }
}
