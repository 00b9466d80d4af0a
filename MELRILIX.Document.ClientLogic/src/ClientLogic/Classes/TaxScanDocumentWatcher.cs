/*
 * Delays files dropped into a scan folder or a tax folder in two stages before adding them. Each
 * file the base class reports through Created(string, bool) is queued with its arrival time and
 * stays hidden from folder scans. A one-shot timer removes queue entries in arrival order, each
 * once FirstDelayInMilliSeconds has passed for it. A scan that finds a file no longer queued waits
 * SecondDelayInMilliSeconds more and, if the file can then be opened, passes it to ProcessFile,
 * which the two sealed classes map to adding a scan document or a tax document. The queue, the
 * timer state and the delay wait all share one lock.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;

using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic.Classes
{
    public abstract class TaxScanDocumentWatcherBase : DirectoryWatcher
    {
        /// <param name="directoryToWatch">Directory to watch</param>
        /// <param name="filter">ie: *.pdf</param>
        public TaxScanDocumentWatcherBase(string directoryToWatch, string filter)
            : base(directoryToWatch, filter)
        {
            // Queue of QueuedFile entries in arrival order; its SyncRoot is the lock for all queue
            // and timer state.
            _queuedDocuments = new Queue(10);

            _isTimerRunning = false;
            // The callback is kept so that each new queue timer reuses it.
            _tmrCallbk = new TimerCallback(_queueTimer_elapsed);
        }

        #region TaxScanDocumentWatcherBase
        /// <summary>
        /// Time a created document stays in the queue
        /// </summary>
        public int FirstDelayInMilliSeconds;
        /// <summary>
        /// Wait before a document that is not in the queue is processed
        /// </summary>
        public int SecondDelayInMilliSeconds;

        protected abstract void ProcessFile(string fileName);

        /// <summary>
        /// Each file is either processed here or left for a later scan, and the method always
        /// returns true. The base batch list therefore stays empty, and the base keeps its rescan
        /// timer on while the folder holds any file. The second-delay sleep happens with the queue
        /// lock held, so enqueuing and the queue timer wait for it to end.
        /// </summary>
        protected override bool CanSkip(string fileName)
        {
            lock (_queuedDocuments.SyncRoot)
            {
                if (!IsFileExistsInQueue(fileName))
                {
                    Thread.Sleep(SecondDelayInMilliSeconds);
                    // A watcher replaced meanwhile (new settings) leaves the file to the new one.
                    if (_disposed)
                        return true;
                    // A file still locked after the wait is not added now; a later scan tries it
                    // again.
                    if (GeneralFunctions.CanOpen(fileName))
                    {
                        LogFunctions.WriteLog("Second wait delay elapsed. adding document [" + Path.GetFileName(fileName) + "]");
                        ProcessFile(fileName);
                    }
                    else
                        LogFunctions.WriteLog("Second wait delay elapsed. document is locked");
                }
            }
            return true;
        }

        /// <summary>
        /// Always returns true, so the base never records these files as cancelled. Only the first
        /// file put into an empty queue starts the timer, due FirstDelayInMilliSeconds later; later
        /// files wait for the timer to reach them.
        /// </summary>
        protected override bool Created(string fileName, bool checkAndAdd)
        {
            QueuedFile file;
            lock (_queuedDocuments.SyncRoot)
            {
                LogFunctions.WriteLog("document created adding it to queue [" + Path.GetFileName(fileName) + "]");
                file = new QueuedFile(fileName, DateTime.Now);
                _queuedDocuments.Enqueue(file);

                LogFunctions.WriteLog("before start timer [" + System.Xml.XmlConvert.ToString(DateTime.Now, System.Xml.XmlDateTimeSerializationMode.Local));

                if (!_isTimerRunning)
                {
                    _queueTimer = new Timer(_tmrCallbk, null, FirstDelayInMilliSeconds, Timeout.Infinite);
                    _isTimerRunning = true;

                    LogFunctions.WriteLog("Queue timer started");
                }
                else
                    LogFunctions.WriteLog("Queue timer not started because it is already running");
            }
            return true;
        }

        protected override void Created(string[] files)
        {
        }

        /// <summary>
        /// Each tick removes the head entry, which makes that file visible to scans again; the tick
        /// does not process the file itself.
        /// </summary>
        private void _queueTimer_elapsed(object state)
        {
            LogFunctions.WriteLog("_queueTimer_elapsed [" + System.Xml.XmlConvert.ToString(DateTime.Now, System.Xml.XmlDateTimeSerializationMode.Local));

            QueuedFile file;
            lock (_queuedDocuments.SyncRoot)
            {
                // Dispose has emptied the queue and stopped the timer.
                if (_disposed)
                    return;
                file = (QueuedFile)_queuedDocuments.Dequeue();
                LogFunctions.WriteLog("First wait delay elapsed. removing document [" + Path.GetFileName(file.Name) + "]");

                // When the queue is empty, the timer is disposed, so the next Created starts a new
                // one.
                if (_queuedDocuments.Count == 0)
                {
                    _queueTimer.Dispose();
                    _queueTimer = null;
                    _isTimerRunning = false;
                    LogFunctions.WriteLog("Queue Timer stopped documents = 0");
                }
                else
                {
                    // Otherwise the timer is re-armed for the new head's own deadline. For
                    // example, with a FirstDelay of 5000 ms, a head added at 2 s and the current
                    // time at 5 s give 2 + 5 - 5 = 2 s, that is 2000 ms; an overdue head gets 0
                    // and fires at once.
                    file = (QueuedFile)_queuedDocuments.Peek();
                    TimeSpan interval = file.AddedTime.AddMilliseconds(FirstDelayInMilliSeconds).Subtract(DateTime.Now);
                    _queueTimer.Change(Math.Max(0L, (long)interval.TotalMilliseconds), Timeout.Infinite);
                    _isTimerRunning = true;
                }
            }

        }

        /// <summary>
        /// Compares lower-cased names, as QueuedFile stores them; callers must hold the queue lock
        /// while this enumerates.
        /// </summary>
        private bool IsFileExistsInQueue(string fileName)
        {
            IEnumerator it = _queuedDocuments.GetEnumerator();
            while (it.MoveNext())
            {
                QueuedFile file = (QueuedFile)it.Current;
                if (file.Name == fileName.ToLower())
                {
                    return true;
                }
            }
            return false;
        }
        #endregion  

        #region IDisposable

        private bool _disposed = false;

        /// <summary>
        /// Empties the queue and stops the timer before the base releases the folder watcher;
        /// base.Dispose runs even if this part throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed == false)
            {
                try
                {
                    // Set first, so the watcher's own threads see it before the queue empties.
                    _disposed = true;
                    if (disposing == true)
                    {
                        _queuedDocuments.Clear();
                        if (_queueTimer != null)
                            _queueTimer.Dispose();

                        // The queue stays: the watcher's own thread may still lock on it.
                        _queueTimer = null;
                        _tmrCallbk = null;
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        #region Private Members

        private Queue _queuedDocuments;
        private Timer _queueTimer;
        private bool _isTimerRunning;
        private TimerCallback _tmrCallbk;

        /// <summary>
        /// Queue entry holding the full path in lower case and the time the file was queued.
        /// </summary>
        class QueuedFile
        {
            public string Name;
            public DateTime AddedTime;

            public QueuedFile() { }
            public QueuedFile(string name, DateTime addedTime)
            {
                Name = name.ToLower(); AddedTime = addedTime;
            }
        }

        #endregion
    }

    public sealed class ScanDocumentWatcher : TaxScanDocumentWatcherBase
    {
        /// <summary>
        /// The settings hold seconds, so 3 becomes 3000 ms. With no UserSettings, both delays stay
        /// 0, so files leave the queue at once and scans add them without a wait.
        /// </summary>
        public ScanDocumentWatcher()
            : base(UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder, "*.*")
        {
            if (UserSessionManager.CurrentInstance.UserSettings != null)
            {
                FirstDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.ScanFileFirstDelay * 1000;
                SecondDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.ScanFileSecondDelay * 1000;
            }
        }

        protected override void ProcessFile(string fileName)
        {
            DocumentFunctions.AddScanDocument(fileName, true, false, false);
        }
    }

    public sealed class TaxDocumentWatcher : TaxScanDocumentWatcherBase
    {
        /// <summary>
        /// Same setup as the scan watcher, but with the tax folder and the tax delays; files are
        /// added as tax documents.
        /// </summary>
        public TaxDocumentWatcher()
            : base(UserSessionManager.CurrentInstance.DocUserSettings.TaxWatcherFolder, "*.*")
        {
            if (UserSessionManager.CurrentInstance.UserSettings != null)
            {
                FirstDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.TaxFileFirstDelay * 1000;
                SecondDelayInMilliSeconds = UserSessionManager.CurrentInstance.UserSettings.TaxFileSecondDelay * 1000;
            }
        }

        protected override void ProcessFile(string fileName)
        {
            DocumentFunctions.AddTaxDocument(fileName, true, false, false);
        }
    }
 }
