/*
 * Watches one folder for new, renamed and changed files and hands them to a subclass in two ways:
 * one file at a time through Created(string, bool), and in batches through Created(string[]) after
 * a full folder scan. Each watcher event and each tick of a 10-second rescan timer ends in
 * CheckDocuments, which lets only one scan run at a time. A file whose per-file call returns false
 * is recorded with its last write time in a shared cancel list. Later scans and change events pass
 * that file on again only if its write time has moved, and scans delete it otherwise. Start must
 * be called before any event arrives, and Start and Stop throw once the watcher is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Timers;

using MELRILIX.Document.Services.Entity;
using System.Collections.Specialized;

namespace MELRILIX.Document.ClientLogic.Classes
{
	/// <summary>
	/// Subclasses supply the filter (CanSkip) and both Created callbacks, which are called from
	/// watcher event threads and timer threads.
	/// </summary>
	public abstract class DirectoryWatcher : IDisposable
	{
		/// <summary>
		/// Rescan timer: it starts disabled, and only a scan that leaves some file out switches it
		/// on.
		/// </summary>
		private System.Timers.Timer _documentTimer = null;
		private FileSystemWatcher _documentWatcher = null;
		private bool _isDisposed = false;
		/// <summary>
		/// Set while a scan runs so that CheckDocuments can drop calls arriving meanwhile;
		/// _processingLock guards the check and the set.
		/// </summary>
		private bool _processing = false;
		private readonly object _processingLock = new object();
		/// <summary>
		/// Maps a full path to the last write time the file had, as an XML local-time string, when
		/// Created(string, bool) returned false; writes lock on SyncRoot.
		/// </summary>
		private StringDictionary _canceledDocuments = new StringDictionary();
		private string _watchingDirectory = null;
		private string _errorMessage = string.Empty;

		/// <summary>
		/// Used when a file is created
		/// </summary>
		/// <param name="fileName">full path of the file</param>
		/// <param name="checkAndAdd">True if previous operations cancelled without adding the document</param>
		/// <returns>False if the document was cancelled</returns>
		protected abstract bool Created(string fileName, bool checkAndAdd);

        /// <summary>
        /// To filter the files those can be processed
        /// </summary>
        /// <param name="fileName">full path of the file</param>
        /// <returns>True to leave the file out of the list</returns>
        protected abstract bool CanSkip(string fileName);
		/// <summary>
		/// Fires just before CheckDocument function
		/// </summary>
		/// <param name="files">Array of files to check</param>
		protected abstract void Created(string[] files);

        /// <param name="directoryToWatch">Directory to watch</param>
        /// <param name="filter">ie: *.pdf</param>
		public DirectoryWatcher(string directoryToWatch, string filter)
		{
			// A null path and an empty or whitespace-only path both raise ArgumentNullException.
			if (directoryToWatch == null)
			{
				throw new ArgumentNullException("directoryToWatch");
			}

			if (directoryToWatch.Trim() == string.Empty)
			{
				throw new ArgumentNullException("directoryToWatch");
			}
			_watchingDirectory = directoryToWatch;

            // The timer is created disabled; Start does not enable it, and only
            // GetFilesFromWatcherDirectory does.
            _documentTimer = new System.Timers.Timer();
            _documentTimer.Enabled = false;
            _documentTimer.Interval = 10000;
            _documentTimer.Elapsed += new ElapsedEventHandler(_documentTimer_Elapsed);

			// The folder is created if missing, so the FileSystemWatcher constructor below always
			// gets an existing directory.
			if (!Directory.Exists(directoryToWatch))
			{
				Directory.CreateDirectory(directoryToWatch);
			}

			_documentWatcher = new FileSystemWatcher(directoryToWatch);
			_documentWatcher.IncludeSubdirectories = false;

            // Notify for last write or when the file is named or changed.
            _documentWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;

			_documentWatcher.Created += new FileSystemEventHandler(_documentWatcher_Created);
			_documentWatcher.Renamed += new RenamedEventHandler(_documentWatcher_Renamed);
            _documentWatcher.Changed += new FileSystemEventHandler(_documentWatcher_Changed);

            // set buffer size default 8 (8K) max 64 (64K)
            int size;
            // The optional application setting is in kilobytes, so "32" gives 32 * 1024 = 32768
            // bytes; a missing or non-numeric value keeps the default buffer.
            if (UserSessionManager.Application["WatcherBufferSize"] != null &&
            int.TryParse(UserSessionManager.Application["WatcherBufferSize"], out size))
            {
                _documentWatcher.InternalBufferSize = size * 1024;
            }
        }

		/// <summary>
		/// Setting this changes only the folder that scans list; the FileSystemWatcher keeps the
		/// path given to the constructor.
		/// </summary>
		public string WacthingDirectory
		{
			get { return _watchingDirectory; }
			set { _watchingDirectory = value; }
		}

		/// <summary>
		/// Only events are turned on here; the rescan timer waits for the first scan.
		/// </summary>
		public void Start()
		{
			if (_isDisposed == true)
			{
				throw new ObjectDisposedException("DirectoryWatcher");
			}
			_documentWatcher.EnableRaisingEvents = true;
		}
		/// <summary>
		/// Turns off both events and the rescan timer; Start can turn events back on later.
		/// </summary>
		public void Stop()
		{
            if (_isDisposed == true)
			{
				throw new ObjectDisposedException("DirectoryWatcher");
			}
            _documentWatcher.EnableRaisingEvents = false;
            _documentTimer.Enabled = false;
        }
		/// <summary>
		/// Returns the files the subclass gets in the batch call, after dropping files that fail
		/// CanAddFile or CanOpen and files that CanSkip rejects.
		/// </summary>
		private string[] GetFilesFromWatcherDirectory()
		{
            // The two-second pause runs on the calling event or timer thread before the folder is
            // listed.
            System.Threading.Thread.Sleep(2000);

			System.Collections.ArrayList list = new System.Collections.ArrayList();
			string[] files = Directory.GetFiles(_watchingDirectory);

			foreach (string filepath in files)
			{
                if (GeneralFunctions.CanAddFile(filepath) &&
                    GeneralFunctions.CanOpen(filepath))
                {

                    // A cancelled file leaves the cancel list whenever a scan sees it. It is
                    // offered again only if it is not converter-printed and its last write time
                    // differs from the recorded one; an unchanged time leads to deletion below.
                    if (_canceledDocuments.ContainsKey(filepath))
                    {
                        System.DateTime modifiedDate = System.IO.File.GetLastWriteTime(filepath);
                        System.DateTime canceledDate = System.Xml.XmlConvert.ToDateTime(_canceledDocuments[filepath], System.Xml.XmlDateTimeSerializationMode.Local);
                        lock (_canceledDocuments.SyncRoot)
                        {
                            _canceledDocuments.Remove(filepath);
                        }

                        if (!GeneralFunctions.IsPrintedUsingDocumentConverter(Path.GetFileName(filepath)) &&
                            canceledDate != modifiedDate)
                        {
                            if (!CanSkip(filepath))
                            {
                                list.Add(filepath);
                            }
                        }
                        else
                        {
                            // Converter-printed files, and cancelled files not modified since they
                            // were cancelled, are deleted from disk instead of being offered
                            // again.
                            File.Delete(filepath);
                        }
                    }
                    else
                    {
                        if (!CanSkip(filepath))
                        {
                            list.Add(filepath);
                        }
                    }
                }
			}
            // Keeps the rescan timer running while any file was left out (locked, filtered or
            // skipped), so those files are looked at again 10 seconds later.
            // A watcher disposed while it worked has no timer left to start.
            if (!_isDisposed)
                _documentTimer.Enabled = list.Count < files.Length;
			return (string[])list.ToArray(typeof(string));
		}

		/// <summary>
		/// Runs one scan and passes its result to Created(string[]). Calls made while a scan is
		/// running return at once without scanning, so their files wait for the running scan or the
		/// rescan timer.
		/// </summary>
		private void CheckDocuments()
		{
			// Guards against overlapping runs from watcher and timer events; the flag is checked
			// and set under a lock, so only one thread can pass this check at a time.
			bool start = false;
			lock (_processingLock)
			{
				if (_processing == false)
				{
					_processing = true;
					start = true;
				}
			}
			if (start)
			{
				try
				{
					// Exceptions from the scan or the subclass are logged, and finally clears the
					// flag so the next event or tick can scan again.
					Created(GetFilesFromWatcherDirectory());
				}
				catch (Exception ex)
				{
                    LogFunctions.WriteLog(ex, true);
				}
				finally
				{
					_processing = false;
				}
            }
        }

        /// <summary>
        /// Only Changed notifications for addable files go on, and only when RemoveFileAfterCheck
        /// finds the file in the cancel list with a new write time; such a file is then handled
        /// like a new one.
        /// </summary>
        private void _documentWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if ((e.ChangeType & System.IO.WatcherChangeTypes.Changed) == System.IO.WatcherChangeTypes.Changed &&
                GeneralFunctions.CanAddFile(e.FullPath))
            {
                if (RemoveFileAfterCheck(e.FullPath))
                {
                    _documentWatcher_Created(sender, e);
                }
            }
        }

        /// <summary>
        /// Returns true and removes the cancel entry only when the file is not converter-printed,
        /// is in the cancel list, and has a last write time that differs from the recorded one.
        /// Otherwise the entry stays and the method returns false.
        /// </summary>
        private bool RemoveFileAfterCheck(string filepath)
        {
            if (!GeneralFunctions.IsPrintedUsingDocumentConverter(Path.GetFileName(filepath)))
            {
                if (_canceledDocuments.ContainsKey(filepath))
                {
                    System.DateTime modifiedDate = System.IO.File.GetLastWriteTime(filepath);
                    System.DateTime canceledDate = System.Xml.XmlConvert.ToDateTime(_canceledDocuments[filepath], System.Xml.XmlDateTimeSerializationMode.Local);
                    if (canceledDate != modifiedDate)
                    {
                        lock (_canceledDocuments.SyncRoot)
                        {
                            _canceledDocuments.Remove(filepath);
                        }

                        return true;
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// Returns early when VerifyLogin fails, so nothing is handled or scanned.
		/// </summary>
		private void _documentWatcher_Created(object sender, FileSystemEventArgs e)
		{
            try
            {

                if (!UserSessionManager.CurrentInstance.VerifyLogin())
                    return;

                // The per-file callback is used only for addable files that cannot be opened yet;
                // files that can be opened are left to the scan below. Files already in the cancel
                // list are skipped here.
                if (!GeneralFunctions.CanOpen(e.FullPath) &&
                    GeneralFunctions.CanAddFile(e.FullPath))
                {
                    if (!_canceledDocuments.ContainsKey(e.FullPath))
                    {
                        if (!Created(e.FullPath, true))
                        {
                            if (File.Exists(e.FullPath))
                            {
                                lock (_canceledDocuments.SyncRoot)
                                {
                                    // The entry is recorded only if the file still exists, keyed
                                    // by full path, with the write time as an XML local string so
                                    // that scans can compare it later.
                                    _canceledDocuments.Add(e.FullPath, System.Xml.XmlConvert.ToString(System.IO.File.GetLastWriteTime(e.FullPath), System.Xml.XmlDateTimeSerializationMode.Local));
                                }
                            }
                        }
                    }
                }
                // A scan follows every event that gets past the login check, whether or not the
                // per-file callback ran.
                CheckDocuments();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
		}

		/// <summary>
		/// Handles a renamed file like a new one at its new path, with the rescan timer paused
		/// meanwhile.
		/// </summary>
		private void _documentWatcher_Renamed(object sender, RenamedEventArgs e)
		{
            // Renames that change only letter case are ignored.
            if (e.Name.ToLower() == e.OldName.ToLower())
                return;

            try
            {
                // The timer is turned off during handling and back on afterwards only if it was
                // on; an early return on a failed login leaves it off.
                bool timerenabled = false;
                if (_documentTimer.Enabled)
                {
                    _documentTimer.Enabled = false;
                    timerenabled = true;
                }

                if (!UserSessionManager.CurrentInstance.VerifyLogin())
                    return;

                // Clears a stale cancel entry for the new path when its write time has moved; the
                // result is not used.
                RemoveFileAfterCheck(e.FullPath);


                if (!GeneralFunctions.CanOpen(e.FullPath) &&
                    GeneralFunctions.CanAddFile(e.FullPath))
                {
                    if (!_canceledDocuments.ContainsKey(e.FullPath))
                    {
                        if (!Created(e.FullPath, true))
                        {
                            if (File.Exists(e.FullPath))
                            {
                                lock (_canceledDocuments.SyncRoot)
                                {
                                    _canceledDocuments.Add(e.FullPath, System.Xml.XmlConvert.ToString(System.IO.File.GetLastWriteTime(e.FullPath), System.Xml.XmlDateTimeSerializationMode.Local));
                                }
                            }
                        }
                    }
                }
                CheckDocuments();
                if (timerenabled)
                    _documentTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
		}

		/// <summary>
		/// On each rescan tick, nothing happens while not logged in; otherwise a scan runs. A scan
		/// that leaves no file out switches the timer off, which stops the ticks.
		/// </summary>
		private void _documentTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
            try
            {
                if (!UserSessionManager.CurrentInstance.VerifyLogin())
                    return;
                CheckDocuments();
            }
            catch (Exception ex)
            {
                LogFunctions.WriteLog(ex);
            }
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// When disposing is true, the watcher and the timer are disposed. Both are nulled in
		/// either case and the instance is marked disposed, so any later Start or Stop throws.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_isDisposed == false)
			{
				if (disposing == true)
				{
					_documentWatcher.Dispose();
					_documentTimer.Dispose();
				}
				_documentWatcher = null;
                _documentTimer = null;
			}
			_isDisposed = true;
		}

		#endregion
	}
}
