/*
 * Starts a document's program and watches for the moment the document file can be opened
 * exclusively again, then raises ChangeCompleted. If a new process was started, Start listens for
 * its exit and arms a switcher check after 10 s; otherwise it polls the file from the start. The
 * switcher check moves monitoring from process exit to 5 s file polling when the file is still
 * locked. The timer callbacks and the Exited handler run on pool threads and share the two timer
 * fields, so ChangeCompleted is raised on one of those threads.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Threading;

using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Classes
{
	internal class CustomProcess : Process
	{
		#region Events and Delegates (Public)
		/// <summary>
		/// Raised from the Exited handler with the exit's EventArgs, or from the file timer with
		/// null args.
		/// </summary>
		public event EventHandler ChangeCompleted;
		#endregion

		#region Member Variables (Private)
		/// <summary>
		/// Its DisplayName appears in every log line, so Start needs a non-null metadata.
		/// </summary>
		private MetadataEntity _metadataToCheckIn;
		private Timer _fileTimer;
		/// <summary>
		/// Checks the file once, 10 s after launch, to choose between exit-based and file-based
		/// monitoring.
		/// </summary>
		private Timer _switcherTimer;
		/// <summary>
		/// Current period of _fileTimer, which the elapsed handler reads to decide whether to
		/// shorten it to 5 s.
		/// </summary>
		private int _fileTimerInterval;
		private TimerCallback calbkFileTimer;
		private TimerCallback calbkSwitcherTimer;
		/// <summary>
		/// Makes Dispose release the timers and call base.Dispose only on the first call.
		/// </summary>
		private bool _isDisposed;
		#endregion

		#region Constructors
		public CustomProcess() : base()
		{
			this.calbkFileTimer = new TimerCallback(this._fileTimer_Elapsed);
			this.calbkSwitcherTimer = new TimerCallback(this._switcherTimer_Elapsed);
		}
		#endregion

		#region Methods (Public)
		/// <summary>
		/// Process.Start returns false when no new process was started, so there is no exit to wait
		/// for and the file is polled instead, first after 10 s.
		/// </summary>
		public static CustomProcess Start(ProcessStartInfo startInfo, MetadataEntity metadata)
		{
			// convert the path to short file path
			startInfo.FileName = Path.Combine(
                GeneralFunctions.GetShortPathName(Path.GetDirectoryName(startInfo.FileName)), Path.GetFileName(startInfo.FileName));

			CustomProcess togglerProcess = new CustomProcess();
			togglerProcess.StartInfo = startInfo;
			togglerProcess._metadataToCheckIn = metadata;

			LogFunctions.WriteLogW(string.Format("Process Starting : Document Name [{0}]", togglerProcess._metadataToCheckIn.DisplayName));
			
			bool isStarted = togglerProcess.Start();
            if (isStarted)
			{
				try
				{
					togglerProcess.WaitForInputIdle();
				}
				catch (InvalidOperationException)
				{
					// The process has no window or has already exited; monitoring still applies.
				}
				// Exited is raised only while EnableRaisingEvents is true.
				togglerProcess.EnableRaisingEvents = true;
				togglerProcess.Exited += new EventHandler(togglerProcess.customProcess_Exited);
				togglerProcess.StartSwitcherTimer();
			}
			else
			{
				togglerProcess.StartFileTimer(10000);
			}
			LogFunctions.WriteLogW(string.Format("Process Started : Document Name [{0}]", togglerProcess._metadataToCheckIn.DisplayName));
			return togglerProcess;
		}

		public static CustomProcess Start(string fileName, MetadataEntity metadata)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(fileName);
			return CustomProcess.Start(startInfo, metadata);
		}

		public static CustomProcess Start(string fileName, string arguments, MetadataEntity metadata)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
			return CustomProcess.Start(startInfo, metadata);
		}
		#endregion

		#region Properties (Public)
		public MetadataEntity Metadata
		{
			get { return this._metadataToCheckIn; }
		}
		#endregion

		#region private methods
		/// <summary>
		/// If the file opens, the process isn't holding it and the Exited handler stays in charge.
		/// If the file is locked, this switches to 5 s polling and detaches the exit handler, so
		/// ChangeCompleted comes from one path only. The finally block disposes this timer, so it
		/// acts once.
		/// </summary>
		private void _switcherTimer_Elapsed(object state)
		{
			try
			{
				if (this.CanOpen())
				{
					LogFunctions.WriteLogW(string.Format("_switcherTimer_Elapsed [canopen = true ]: Document Name [{0}]", this._metadataToCheckIn.DisplayName));
				}
				else
				{
					LogFunctions.WriteLogW(string.Format("_switcherTimer_Elapsed [canopen = false ]: Document Name [{0}]", this._metadataToCheckIn.DisplayName));
					this.EnableRaisingEvents = false;
					this.StartFileTimer(5000);
					this.Exited -= new EventHandler(this.customProcess_Exited);
				
				}
			}
			catch (Exception ex)
			{
				LogFunctions.WriteLogW(string.Format("_switcherTimer_Elapsed: Document Name[{0}]\n\n{1}", this._metadataToCheckIn.DisplayName, ex.ToString()));
			}
			finally
			{
				if ( this._switcherTimer != null )
				{
					this._switcherTimer.Dispose();
					this._switcherTimer = null;
				}
			}
		}

		/// <summary>
		/// Disposes the timer before raising ChangeCompleted, so no later tick raises it again.
		/// While the file is locked, a period above 5 s drops to 5 s with an immediate re-run: from
		/// Start's 10 s timer, a locked tick at 10 s triggers a check at once, then one every 5 s.
		/// </summary>
		private void _fileTimer_Elapsed(object state)
		{
			try
			{
				LogFunctions.WriteLogW(string.Format("_fileTimer_Elapsed: Document Name[{0}]", this._metadataToCheckIn.DisplayName));
				if (this.CanOpen())
				{
					this._fileTimer.Dispose();
					this._fileTimer = null;

					if (this.ChangeCompleted != null)
					{
						LogFunctions.WriteLogW(string.Format("_fileTimer_Elapsed calling the checkin delegate : Document Name[{0}]", this._metadataToCheckIn.DisplayName));
						this.ChangeCompleted(this, null);
					}
				}
			}
			catch (Exception e)
			{
				LogFunctions.WriteLogW(string.Format("_fileTimer_Elapsed: Document Name[{0}]\n\n{1}", this._metadataToCheckIn.DisplayName, e.ToString()));
			}

			try
			{
				if (this._fileTimer != null && this._fileTimerInterval > 5000)
				{
					this._fileTimerInterval = 5000;
					this._fileTimer.Change(0, this._fileTimerInterval);
				}
			}
			catch (Exception e)
			{
				LogFunctions.WriteLogW(string.Format("_fileTimer_Elapsed: Document Name[{0}]\n\n{1}", this._metadataToCheckIn.DisplayName, e.ToString()));
			}
		}

		/// <summary>
		/// After a 2 s pause, an openable file drops the pending switcher check and raises
		/// ChangeCompleted. A still-locked file starts 5 s polling. If the file opens but no
		/// handler is attached, nothing more happens.
		/// </summary>
		private void customProcess_Exited(object sender, EventArgs e)
		{
			try
			{
                Thread.Sleep(2000);
				LogFunctions.WriteLogW(string.Format("customProcess_Exited: Document Name[{0}]", this._metadataToCheckIn.DisplayName));
				if (this.CanOpen())
				{
					if (this.ChangeCompleted != null)
					{
						if (this._switcherTimer != null)
						{
							this._switcherTimer.Dispose();
							this._switcherTimer = null;
						}
						LogFunctions.WriteLogW(string.Format("customProcess_Exited calling the checkin delegate : Document Name[{0}]", this._metadataToCheckIn.DisplayName));
						this.ChangeCompleted(this, e);
					}
				}
				else
				{
					LogFunctions.WriteLogW(string.Format("customProcess_Exited Starting File Timer : Document Name[{0}]", this._metadataToCheckIn.DisplayName));
					this.StartFileTimer(5000);
				}
			}
			catch (Exception ex)
			{
				LogFunctions.WriteLogW(string.Format("customProcess_Exited: Document Name[{0}]\n\n{1}", this._metadataToCheckIn.DisplayName, ex.ToString()));
			}
		}

        /// <summary>
        /// Opens the file for read/write with no sharing allowed. Any failure, including a missing
        /// file, counts as locked.
        /// </summary>
        private bool CanOpen()
        {
            try
            {
                FileStream fStream = File.Open(this.StartInfo.FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                fStream.Close();
                fStream = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// Replaces any running file timer; it first fires after startInterval and then every
		/// startInterval.
		/// </summary>
		private void StartFileTimer(int startInterval)
		{
			if (this._fileTimer != null)
			{
				this._fileTimer.Dispose();
			}
			LogFunctions.WriteLogW(string.Format("StartFileTimer [{0}]", this._metadataToCheckIn.DisplayName));
			this._fileTimer = new Timer(this.calbkFileTimer, null, startInterval, startInterval);
			this._fileTimerInterval = startInterval;
		}

		private void StartSwitcherTimer()
		{
			if (this._switcherTimer != null)
			{
				this._switcherTimer.Dispose();
			}
			LogFunctions.WriteLogW(string.Format("StartSwitcherTimer [{0}]", this._metadataToCheckIn.DisplayName));
			this._switcherTimer = new Timer(this.calbkSwitcherTimer, null, 10000, 10000);
		}

		#endregion

		/// <summary>
		/// Timers and metadata are released only when disposing is true. The finally block runs
		/// base.Dispose even if releasing a timer throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this._isDisposed)
			{
				try
				{
					if (disposing)
					{
						if (this._fileTimer != null)
						{
							this._fileTimer.Dispose();
							this._fileTimer = null;
						}

						if (this._switcherTimer != null)
						{
							this._switcherTimer.Dispose();
							this._switcherTimer = null;
						}
						this._metadataToCheckIn = null;
					}
					this._isDisposed = true;
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
	}
}
