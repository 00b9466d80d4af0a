/*
 * Opens a document in its associated application and raises ChangeCompleted once the file can be
 * opened exclusively again, meaning nothing else still holds it. Start shortens the path, starts
 * the process, and picks a watch. If a new process was started, it gets an Exited handler plus a
 * single switcher check after 10 s. Otherwise the file is polled by a timer starting at 10 s. When
 * the switcher check finds the file locked, it turns off the Exited path and hands over to 5 s
 * polling. The Exited handler, the switcher timer and the file timer run on thread-pool threads
 * and share the timer fields, so ChangeCompleted is not raised on the UI thread.
 */
#region Using Directives
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Threading;
using MELRILIX.Document.Services.Entity;


#endregion Using Directives

namespace MELRILIX.Document.ClientLogic.Classes
{
    internal class CustomProcess : System.Diagnostics.Process
    {
        #region Variable Declarations
        private MetadataEntity _metadataToCheckIn;
        private string _fileName;
        private System.Threading.Timer _fileTimer;
        private System.Threading.Timer _switcherTimer;
        private int _fileTimerInterval;
        private TimerCallback calbkFileTimer;
        private TimerCallback calbkSwitcherTimer;
        private bool _isDisposed = false;
        #endregion Variable Declarations

        #region Constructors
        //Constructor
        public CustomProcess()
            : base()
        {
            calbkFileTimer = new TimerCallback(_fileTimer_Elapsed);
            calbkSwitcherTimer = new TimerCallback(_switcherTimer_Elapsed);
        }
        #endregion Constructors

        #region Public Methods
        //Creates CustomProcess and starts it.
        public static CustomProcess Start(ProcessStartInfo startInfo, MetadataEntity metadata)
        {
            //Always use the short path name.
            startInfo.FileName = Path.Combine(GeneralFunctions.GetShortPathName(Path.GetDirectoryName(startInfo.FileName)),
                Path.GetFileName(startInfo.FileName));

            // The short path name is kept in _fileName, so CanOpen later tests the same path that
            // was opened.
            CustomProcess process = new CustomProcess();
            process._fileName = startInfo.FileName;
            // StartInfo is replaced by the result of GetShellStartInfo, while _fileName keeps the
            // shortened path computed above.
            process.StartInfo = GeneralFunctions.GetShellStartInfo(startInfo);
            process._metadataToCheckIn = metadata;

            // metadata must not be null. Every log line and handler here reads its DisplayName.
            LogFunctions.WriteLogW(String.Format("Process Starting : Document Name [{0}]", process._metadataToCheckIn.DisplayName));

            //Check if process has started.
            bool isProcessStarted = process.Start();
            // Process.Start returns false when no new process resource was started, for example
            // when an already running instance is reused. In that case there is no process to
            // watch, so only the file is polled.
            if (isProcessStarted)
            {
                //Wait for the window to initialize.
                try
                {
                    // Blocks the caller with no timeout until the application's message loop goes
                    // idle.
                    process.WaitForInputIdle();
                }
                catch (InvalidOperationException)
                {
                    // The process has no message loop or has already exited; watching still goes on below.
                }

                //Setup Exited Event Handler
                process.EnableRaisingEvents = true;
                process.Exited += new EventHandler(process.customProcess_Exited);
                // The switcher timer first fires after 10 s and disposes itself in that callback,
                // so it runs only once.
                process.StartSwitcherTimer();
            }
            else
            {
                // No Exited event is coming, so polling starts after 10 s and then speeds up to
                // every 5 s in _fileTimer_Elapsed.
                process.StartFileTimer(10000);
            }
            LogFunctions.WriteLogW(String.Format("Process Started : Document Name [{0}]", process._metadataToCheckIn.DisplayName));

            // Callers subscribe to ChangeCompleted on the returned object. The sender is this
            // process, so handlers can read Metadata and FileName.
            return process;
        }

        //Creates CustomProcess and starts it.
        public static CustomProcess Start(string fileName, MetadataEntity metadata)
        {
            ProcessStartInfo pinfo = new ProcessStartInfo(fileName);
            return Start(pinfo, metadata);
        }

        //Creates CustomProcess and starts it.
        public static CustomProcess Start(string fileName, string arguments, MetadataEntity metadata)
        {
            ProcessStartInfo pinfo = new ProcessStartInfo(fileName, arguments);
            return Start(pinfo, metadata);
        }

        //Returns the document.
        public MetadataEntity Metadata
        {
            get
            {
                return _metadataToCheckIn;
            }
        }

        //Returns the file the process was started with.
        public string FileName
        {
            get
            {
                return _fileName;
            }
        }
        #endregion Public Methods

        #region Private Methods
        //Switcher Timer Event Handler.
        private void _switcherTimer_Elapsed(object state)
        {
            try
            {
                // If the file is already free at 10 s, nothing changes here and completion is left
                // to the Exited handler.
                if (this.CanOpen())
                {
                    LogFunctions.WriteLogW(String.Format("_switcherTimer_Elapsed [canopen = true ]: Document Name [{0}]", _metadataToCheckIn.DisplayName));
                }
                else
                {
                    LogFunctions.WriteLogW(String.Format("_switcherTimer_Elapsed [canopen = false ]: Document Name [{0}]", _metadataToCheckIn.DisplayName));
                    // Exited is turned off before polling starts, so the Exited handler and the
                    // file timer do not both report completion.
                    this.EnableRaisingEvents = false;
                    this.StartFileTimer(5000);
                    // Removal works even though a new delegate is built, because delegates compare
                    // equal by target and method.
                    this.Exited -= new EventHandler(customProcess_Exited);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLogW(String.Format("_switcherTimer_Elapsed: Document Name[{0}]\n\n{1}", _metadataToCheckIn.DisplayName, ex.ToString()));
            }
            finally
            {
                // Runs after every outcome, including exceptions, which is what limits the 10 s
                // periodic timer to a single tick.
                if (_switcherTimer != null)
                {
                    _switcherTimer.Dispose();
                    _switcherTimer = null;
                }
            }
        }

        //Process File Timer Event Handler.
        private void _fileTimer_Elapsed(object state)
        {
            try
            {
                LogFunctions.WriteLogW(String.Format("_fileTimer_Elapsed: Document Name[{0}]", _metadataToCheckIn.DisplayName));
                // Success stops the timer before raising the event. If no one subscribed, the
                // timer still stops and nothing is raised.
                if (this.CanOpen())
                {
                    //Stop the timer.
                    _fileTimer.Dispose();
                    _fileTimer = null;
                    if (ChangeCompleted != null)
                    {
                        LogFunctions.WriteLogW(String.Format("_fileTimer_Elapsed calling the checkin delegate : Document Name[{0}]", _metadataToCheckIn.DisplayName));
                        ChangeCompleted(this, null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLogW(String.Format("_fileTimer_Elapsed: Document Name[{0}]\n\n{1}", _metadataToCheckIn.DisplayName, ex.ToString()));
            }
            try
            {
                // Trace: StartFileTimer(10000) ticks first at 10 s. If the file is still locked,
                // Change(0, 5000) runs the callback again at once and then every 5 s. With a 5000
                // start this branch is skipped.
                if (_fileTimer != null && _fileTimerInterval > 5000)
                {
                    _fileTimerInterval = 5000;
                    _fileTimer.Change(0, _fileTimerInterval);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLogW(String.Format("_fileTimer_Elapsed: Document Name[{0}]\n\n{1}", _metadataToCheckIn.DisplayName, ex.ToString()));
            }
        }

        //Process exited event handler.
        private void customProcess_Exited(object sender, EventArgs e)
        {
            try
            {
                // The Sleep blocks the thread that raised Exited for 2 s before the lock test.
                System.Threading.Thread.Sleep(2000); //Give some more to it to be safe
                LogFunctions.WriteLogW(String.Format("customProcess_Exited: Document Name[{0}]", _metadataToCheckIn.DisplayName));
                if (this.CanOpen())
                {
                    if (ChangeCompleted != null)
                    {
                        // The switcher timer is stopped first so it cannot later turn off events
                        // or start polling after completion was reported.
                        if (_switcherTimer != null)
                        {
                            _switcherTimer.Dispose();
                            _switcherTimer = null;
                        }                        
                        LogFunctions.WriteLogW(String.Format("customProcess_Exited calling the checkin delegate : Document Name[{0}]", _metadataToCheckIn.DisplayName));
                        ChangeCompleted(this, e);
                    }
                }
                else
                {
                    LogFunctions.WriteLogW(String.Format("customProcess_Exited Starting File Timer : Document Name[{0}]", _metadataToCheckIn.DisplayName));
                    // The process is gone but the file is still locked, so polling takes over at 5
                    // s.
                    this.StartFileTimer(5000);
                }
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLogW(String.Format("customProcess_Exited: Document Name[{0}]\n\n{1}", _metadataToCheckIn.DisplayName, ex.ToString()));                
            }
        }

        /// <summary>
        /// Succeeds only if the file can be opened for read and write with no sharing, so any other
        /// open handle makes it fail. Every exception maps to false, so a missing or read-only file
        /// looks the same as a locked one and polling continues.
        /// </summary>
        private bool CanOpen()
        {
            try
            {
                FileStream fs = File.Open(_fileName, FileMode.Open,
                    FileAccess.ReadWrite, FileShare.None);
                fs.Close();
                fs = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

        //Function which calls the customTimer.
        private void StartFileTimer(int startInterval)
        {
            // Any earlier file timer is disposed so that only one poller runs. The period equals
            // the first delay, which _fileTimer_Elapsed later reduces to 5000.
            if (_fileTimer != null)
            {
                _fileTimer.Dispose();
            }
            LogFunctions.WriteLogW(String.Format("StartFileTimer [{0}]", _metadataToCheckIn.DisplayName));
            _fileTimer = new System.Threading.Timer(calbkFileTimer, null, startInterval, startInterval);
            _fileTimerInterval = startInterval;
        }

        //Function which calls the switcherTimer.
        private void StartSwitcherTimer()
        {
            // Fires first at 10 s. The 10 s period never repeats, because the callback disposes
            // the timer.
            if (_switcherTimer != null)
            {
                _switcherTimer.Dispose();
            }
            LogFunctions.WriteLogW(String.Format("StartSwitcherTimer [{0}]", _metadataToCheckIn.DisplayName));
            _switcherTimer = new System.Threading.Timer(calbkSwitcherTimer, null, 10000, 10000);
        }

        protected override void Dispose(bool disposing)
        {
            // _isDisposed makes repeated calls do nothing. The base class is disposed in finally
            // even if releasing a timer throws.
            if (!_isDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (_fileTimer != null)
                        {
                            _fileTimer.Dispose();
                            _fileTimer = null;
                        }
                        if (_switcherTimer != null)
                        {
                            _switcherTimer.Dispose();
                            _switcherTimer = null;
                        }
                        _metadataToCheckIn = null;
                    }
                    _isDisposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion Private Methods

        #region Event Handler Definition
        //Event handler to inform that the process is completed.
        public event EventHandler ChangeCompleted;
        #endregion Event Handler Definition
    }
}
