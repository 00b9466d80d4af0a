using System ;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using MELRILIX.Document.PfxDocument.Classes;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.ClientLogic.Classes
{
    /// <summary>
    /// Defines the various logging methods required
    /// as part of the design specification of Document.
    /// </summary>
    [ComVisible(false)]
    public class LogFunctions
    {
        #region Class Variables

        /// <summary>
        /// A flag indicating whether the logging is enabled or not.
        /// </summary>
        private static Boolean isLoggingEnabled;

        /// <summary>
        /// Source of the log
        /// </summary>
        private static string _logSource;

        /// <summary>
        /// Name of the log
        /// </summary>
        private static string _logName;

        /// <summary>
        /// This message is set in the static constructor. No method shown here reads it.
        /// </summary>
        private static  string _defaultMessage;

        
        /// <summary>
        /// Holds the current logging level.
        /// Refer the LoggingLevel enumerator.
        /// </summary>
        private static LoggingLevel loggingLevel;
        #endregion

        #region Static Class Constructor

        /// <summary>
        /// Initializes logging values
        /// </summary>
        static LogFunctions()
        {
            // Initial value for enabling log to false
            isLoggingEnabled = false;

            // Set the log source name
            _logSource = "Pfx Document Client";

            // Set the log name
            _logName = "Pfx Document Client";
             
            _defaultMessage = "An error occurred while processing your request. Please try again later";

            // A missing session or setting here must not stop the type from loading, so any
            // failure falls back to logging being off.
            try
            {
                // Read the enable logging node from the config file to this variable.
                isLoggingEnabled = Convert.ToBoolean(UserSessionManager.CurrentInstance.DocUserSettings.IsLoggingEnabled);
            }
            catch
            {
                // If there are any exceptions or any error while reading a 
                // value from the configuration file, just disable the logging.
                isLoggingEnabled = false;
            }

            // A missing or unknown level name falls back to Normal, which logs the message and the
            // source.
            try
            {
                // Read the logging level value from the config file to this enumerator instance
                loggingLevel = (LoggingLevel)Enum.Parse(typeof(LoggingLevel), UserSessionManager.CurrentInstance.DocUserSettings.LoggingLevel);
            }
            catch
            {
                // If there are any exceptions or any error while reading a 
                // value from the configuration file, just set the logging level as normal
                loggingLevel = LoggingLevel.Normal;
            }
        }
        #endregion

        #region Static Class Methods

        /// <summary>
        /// Writes the log by wrapping the exception object
        /// and writing it to the appropriate log file based 
        /// on the enabling of logging.
        /// </summary>
        /// <param name="exception">System.Exception object</param>
        public static void WriteLog(Exception exception)
        {
            // By default the user also sees a message box after the entry is written.
            LogFunctions.WriteLog(exception, true);
        }

        /// <summary>
        /// Writes the log by wrapping the exception object
        /// and writing it to the appropriate log file based 
        /// on the enabling of logging.
        /// </summary>
        /// <param name="exception">System.Exception object</param>
        /// <param name="showMessageBox">Boolean value indicating whether or not to show a message box</param>
        public static void WriteLog(Exception exception, Boolean showMessageBox)
        {

            // The level decides how much detail is written. Silent returns before the event log is
            // touched, and before any message box is shown too.
            StringBuilder stringBuilder = new StringBuilder();

            // Check logging types
            switch (loggingLevel)
            {
                // Debug is the most detailed level: Verbose plus the name of the failing method.
                case LoggingLevel.Debug:
                    // Write debug logs
                    stringBuilder.AppendLine(exception.Message);
                    stringBuilder.AppendLine(exception.Source);
                    stringBuilder.AppendLine(exception.StackTrace);
                    if (exception.TargetSite != null)
                    {
                        stringBuilder.AppendLine(exception.TargetSite.Name);
                    }
                    if (exception.InnerException != null)
                    {
                        stringBuilder.Append("\n---Inner Exception---\n");
                        stringBuilder.Append(exception.InnerException.ToString());
                    }
                    break;

                case LoggingLevel.Verbose:
                    // Write verbose logs
                    stringBuilder.AppendLine(exception.Message);
                    stringBuilder.AppendLine(exception.Source);
                    stringBuilder.AppendLine(exception.StackTrace);
                    if (exception.InnerException != null)
                    {
                        stringBuilder.Append("\n---Inner Exception---\n");
                        stringBuilder.Append(exception.InnerException.ToString());
                    }
                    break;

                case LoggingLevel.Normal:
                    // Write normal logs
                    stringBuilder.AppendLine(exception.Message);
                    stringBuilder.AppendLine(exception.Source);
                    break;

                case LoggingLevel.Silent:
                    // Exit the function do not write any logs
                    return;
            }
            
            // Creating a source needs administrative rights. Errors from creating or writing are
            // not caught here, so they reach the caller.
            if (!EventLog.Exists(_logName) && !EventLog.SourceExists(_logSource))
            {
                // Create the document log source
                EventLog.CreateEventSource(LogFunctions._logSource, LogFunctions._logName);

                // Set the log retention
                LogFunctions.SetRetention();
            }

            // Write the error log entry
            EventLog.WriteEntry(LogFunctions._logSource, stringBuilder.ToString(), EventLogEntryType.Error);
            
            // Display a message in case of unhandled exceptions
            if (showMessageBox)
            {
                // The user sees only the top-level message, while the level-dependent detail goes
                // to the event log.
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
                
            }
        }

        /// <summary>
        /// Writes information to log
        /// </summary>
        /// <param name="information">Information to be logged</param>
        /// <param name="entryType">Log entry type</param>
        public static void WriteLog(string information, EventLogEntryType entryType)
        {
            // Unlike the exception overload, a logging failure here is shown to the user rather
            // than thrown.
            try
            {               
                if (!EventLog.Exists(_logName) && !EventLog.SourceExists(_logSource))
                {
                    // Create the document log source
                    EventLog.CreateEventSource(LogFunctions._logSource, LogFunctions._logName);

                    // Set the log retention
                    LogFunctions.SetRetention();
                }

                // Write the error log entry
                EventLog.WriteEntry(LogFunctions._logSource, information, entryType);
            
            }
            catch (Exception ex)
            { 
                MessageBox.Show(ex.ToString(), "Error"); 
            }
             
            
        }

        /// <summary>
        /// Writes the log to appropriate log file based 
        /// on the enabling of logging with the information string.
        /// </summary>
        /// <param name="information">String indicating the log information</param>
        public static void WriteLog(string information)
        {
            // This overload writes whatever the isLoggingEnabled setting says. Only WriteLogW
            // checks it.
            LogFunctions.WriteLog(information, EventLogEntryType.Information);
        }

        /// <summary>
        /// Writes the log to appropriate log file based 
        /// on the enabling of logging with the information string.
        /// </summary>
        /// <param name="information">String indicating the log information</param>
        public static void WriteLogW(string information)
        {
            if (isLoggingEnabled)
            {
                LogFunctions.WriteLog(information, EventLogEntryType.Information);
            }
        }

        /// <summary>
        /// Sets the retention period for the events logs to prevent the appication
        /// log from being full, resulting in performance degredation.
        /// </summary>
        private static void SetRetention()
        {
            RegistryKey registry = null;

            try
            {
                // OpenSubKey returns null when the key is missing, so SetValue throws, and the
                // empty catch ignores that. The log then keeps its default retention.
                registry = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\EventLog\\" + _logName, true);
                // A retention of 0 lets old events be overwritten when the log is full, instead of
                // new ones being refused.
                registry.SetValue("Retention", 0);
                registry.Close();
            }
            catch
            {
                // Ignore any exceptions
            }
            finally
            {
                // Close is called again after the one in the try block. Closing an already closed
                // key does nothing.
                if (registry != null) registry.Close();
            }
        }
        #endregion
    }
}
