/*
 * Keeps a set of per-user client settings as public properties and persists them to an XML file
 * with XmlSerializer. The file location comes from CurrentUserSettingsPath, which the caller must
 * set before calling Load or Save. Load first checks for the file. If it is missing,
 * CreateDefaultUserSettings fills this instance with defaults, derives the watcher folders from
 * the settings file's directory and calls Save. Load then reads the file back and returns a new
 * deserialized instance rather than updating this one.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Specialized;
using MELRILIX.Document.PfxDocument.Classes;

namespace MELRILIX.Document.ClientLogic.Classes
{
	/// <summary>
	/// Summary description for DocumentUserSettings.
	/// </summary>
	[Serializable]
	public class DocumentUserSettings
	{
		#region Data Members

			private string			currentUserSettingsPath;
			
		#endregion
	
		/// <summary>
		/// Constructor
		/// </summary>
		public DocumentUserSettings()
		{
		}

		#region Public Properties

			public string CurrentUserSettingsPath
			{
				get
				{
					return currentUserSettingsPath;
				}
				set
				{
					currentUserSettingsPath = value;
				}
			}

		#endregion

		#region Public Methods

			/// <summary>
			/// Serializes the whole instance, including every public property, to
			/// CurrentUserSettingsPath, replacing any existing file.
			/// </summary>
			public void Save()
			{
				// Any exception from creating the folder, opening the writer or serializing is
				// caught and dropped. Callers therefore get no sign of whether the file was
				// written.
				try
				{
				
					XmlSerializer serializer = new XmlSerializer(typeof(DocumentUserSettings));
					// Creates the parent folder first, because XmlWriter.Create cannot open a file
					// in a directory that does not exist. CreateDirectory does nothing if the
					// folder is already there.
					Directory.CreateDirectory(Path.GetDirectoryName(this.CurrentUserSettingsPath));
					System.Xml.XmlWriter xwriter = System.Xml.XmlWriter.Create(this.CurrentUserSettingsPath);
					serializer.Serialize(xwriter, this);
					xwriter.Close();										
				}
				catch (Exception)
				{
					
				}
			}

			/// <summary>
			/// Returns the settings read from disk and leaves this instance's properties as they
			/// were, except when defaults are created first. Callers must use the returned object.
			/// </summary>
			public DocumentUserSettings Load() 
			{

				FileInfo fi = new FileInfo(this.CurrentUserSettingsPath);
				// A missing file is the first-run case. The defaults are written to disk here so
				// that the read below has a file to open.
				if (!fi.Exists)
				{
					CreateDefaultUserSettings();
				}


				XmlSerializer serializer = new XmlSerializer(typeof(DocumentUserSettings));
				FileInfo fileInfo = new FileInfo(this.CurrentUserSettingsPath);
				
				// If the default save failed silently, the file is still missing and OpenRead
				// throws here. Malformed XML makes Deserialize throw, and fs is then not closed.
				FileStream fs = fileInfo.OpenRead();
				DocumentUserSettings docUserSettings = (DocumentUserSettings)serializer.Deserialize(System.Xml.XmlReader.Create(fs));
				fs.Close();
			
				return docUserSettings;
			}

			/// <summary>
			/// Sets defaults only for the properties assigned below. The StringCollection
			/// properties stay null, the DateTime properties stay DateTime.MinValue, and
			/// AutoLoginEnabled, FullClientListSyncEnabled and FullClientListSyncTimeOfDay keep
			/// their type defaults.
			/// </summary>
			private void CreateDefaultUserSettings()
			{
				this.ShowAlphaAfterClientCountEnabled = true;
				this.ShowAlphaAfterClientCount = 100;
				this.IsLoggingEnabled = true;
				this.UserSettingsFolder = "DocumentClient";
				this.DefaultTabIndex = 0;
				this.EmailDeletedFromInbox = false;
				this.RecentClientsShown = 15;
                this.ClientSyncTimerMinuteCount = 2;
                this.ClientListFileName = "ClientList.xml";
                this.UserTempFolder = "DocClientTemp";
                this.ScanWatcherSyncInterval = 5;
                this.UploadWatcherSyncInterval = 5;
                this.TaxWatcherSyncInterval = 5;
                this.ShowViewOnlyWarning = true;
                this.AttachmentRemovedOnSave = false;
                this.AutoSaveEmails = false;
                // This second assignment to UserTempFolder runs after the one above, so "EM Temp"
                // is the value that gets saved.
                this.UserTempFolder = "EM Temp";
                this.TempFilePurgeDayCount = 3;

                // set the matchstar folder paths
                PfxDocumentServices.UserScanFolderPath = Path.GetDirectoryName(this.CurrentUserSettingsPath) + Path.DirectorySeparatorChar + "Scan";
                // These assignments go to PfxDocumentServices, not to this instance. Their effect
                // reaches beyond this settings object and is not stored in the XML. They run only
                // when defaults are created, not on a normal Load.
                PfxDocumentServices.UserTaxFolderPath = Path.GetDirectoryName(this.CurrentUserSettingsPath) + Path.DirectorySeparatorChar + "Tax";

                // set the watcher folders name
                this.TaxWatcherFolder = Path.GetDirectoryName(this.CurrentUserSettingsPath) + Path.DirectorySeparatorChar + "Tax";
                this.ScanWatcherFolder = Path.GetDirectoryName(this.CurrentUserSettingsPath) + Path.DirectorySeparatorChar + "Scan";
                this.DropboxWatcherFolder = Path.GetDirectoryName(this.CurrentUserSettingsPath) + Path.DirectorySeparatorChar + "Drop-Box";


				// Persists the defaults that were just set so that Load can deserialize them.
				this.Save();
			}
		#endregion

		#region Element Serialization Block

			/// <summary>
			/// The XmlElement names match the property names. Renaming a property without keeping
			/// its element name would leave existing files' values unread, and the property would
			/// get its type default.
			/// </summary>
			[XmlElement("ShowAlphaAfterClientCountEnabled", typeof(bool))]
			public bool ShowAlphaAfterClientCountEnabled
			{
				get;
				set;
			}

            [XmlElement("AutoLoginEnabled", typeof(bool))]
            public bool AutoLoginEnabled
            {
                get;
                set;
            }

			[XmlElement("ShowAlphaAfterClientCount", typeof(int))]
			public int ShowAlphaAfterClientCount
			{
				get;
				set;
			}

			[XmlElement("IsLoggingEnabled", typeof(bool))]
			public bool IsLoggingEnabled
			{
				get;
				set;
			}

			[XmlElement("UserSettingsFolder", typeof(string))]
			public string UserSettingsFolder
			{
				get;
				set;
			}

			/// <summary>
			/// Stored as a byte, so the value must stay within 0–255. The default is 0.
			/// </summary>
			[XmlElement("DefaultTabIndex", typeof(byte))]
			public byte DefaultTabIndex
			{
				get;
				set;
			}

			[XmlElement("EmailDeletedFromInbox", typeof(bool))]
			public bool EmailDeletedFromInbox
			{
				get;
				set;
			}
			
			/// <summary>
			/// May be null, since no default is assigned. Code that reads this list should allow
			/// for a missing element in the file.
			/// </summary>
			[XmlElement("FavoritesList", typeof(StringCollection))]
			public System.Collections.Specialized.StringCollection FavoritesList
			{
				get;
				set;
			}

			[XmlElement("RecentClientsList", typeof(StringCollection))]
			public System.Collections.Specialized.StringCollection RecentClientsList
			{
				get;
				set;
			}

			/// <summary>
			/// Byte, limited to 255. The default is 15.
			/// </summary>
			[XmlElement("RecentClientsShown", typeof(byte))]
			public byte RecentClientsShown
			{
				get;
				set;
			}

			/// <summary>
			/// Stays DateTime.MinValue until set by other code, including after defaults are
			/// created.
			/// </summary>
			[XmlElement("LastClientSync", typeof(DateTime))]
			public DateTime LastClientSync
			{
				get;
				set;
			}

			[XmlElement("LastOrganizationSync", typeof(DateTime))]
			public DateTime LastOrganizationSync
			{
				get;
				set;
			}

			/// <summary>
			/// Defaults to 2. The unit is not enforced here, and any int is stored as given.
			/// </summary>
			[XmlElement("ClientSyncTimerMinuteCount", typeof(int))]
			public int ClientSyncTimerMinuteCount
			{
				get;
				set;
			}

			[XmlElement("ClientListFileName", typeof(string))]
			public string ClientListFileName
			{
				get;
				set;
			}

            [XmlElement("UserTempFolder", typeof(string))]
            public string UserTempFolder
            {
                get;
                set;
            }

            [XmlElement("LoggingLevel", typeof(string))]
            public string LoggingLevel
            {
                get;
                set;
            }

            /// <summary>
            /// Null until assigned elsewhere, since the defaults do not create it.
            /// </summary>
            [XmlElement("TempFilesToDelete", typeof(StringCollection))]
            public StringCollection TempFilesToDelete
            {
                get;
                set;
            }

            [XmlElement("ShowViewOnlyWarning", typeof(bool))]
            public bool ShowViewOnlyWarning
            {
                get;
                set;
            }

            [XmlElement("AttachmentRemovedOnSave", typeof(bool))]
            public bool AttachmentRemovedOnSave
            {
                get;
                set;
            }

            [XmlElement("AutoSaveEmails", typeof(bool))]
            public bool AutoSaveEmails
            {
                get;
                set;
            }

            [XmlElement("SaveToDocumentQueue", typeof(StringCollection))]
            public StringCollection SaveToDocumentQueue
            {
                get;
                set;
            }

            [XmlElement("DirectoryViewLayout", typeof(string))]
            public string DirectoryViewLayout
            {
                get;
                set;
            }

            [XmlElement("TaxWatcherFolder", typeof(string))]
            public string TaxWatcherFolder
            {
                get;
                set;
            }

            [XmlElement("ScanWatcherFolder", typeof(string))]
            public string ScanWatcherFolder
            {
                get;
                set;
            }

            [XmlElement("DropboxWatcherFolder", typeof(string))]
            public string DropboxWatcherFolder
            {
                get;
                set;
            }

            [XmlElement("TaxWatcherCache", typeof(StringCollection))]
            public StringCollection TaxWatcherCache
            {
                get;
                set;
            }

            [XmlElement("ScanWatcherCache", typeof(StringCollection))]
            public StringCollection ScanWatcherCache
            {
                get;
                set;
            }

            [XmlElement("UploadWatcherCache", typeof(StringCollection))]
            public StringCollection UploadWatcherCache
            {
                get;
                set;
            }

            /// <summary>
            /// The tax, scan and upload intervals each default to 5.
            /// </summary>
            [XmlElement("TaxWatcherSyncInterval", typeof(int))]
            public int TaxWatcherSyncInterval
            {
                get;
                set;
            }

            [XmlElement("ScanWatcherSyncInterval", typeof(int))]
            public int ScanWatcherSyncInterval
            {
                get;
                set;
            }

            [XmlElement("UploadWatcherSyncInterval", typeof(int))]
            public int UploadWatcherSyncInterval
            {
                get;
                set;
            }            

            /// <summary>
            /// Defaults to 3. TempFilePurgeLastRun below starts at DateTime.MinValue.
            /// </summary>
            [XmlElement("TempFilePurgeDayCount", typeof(int))]
            public int TempFilePurgeDayCount
            {
                get;
                set;
            }

            [XmlElement("TempFilePurgeLastRun", typeof(DateTime))]
            public DateTime TempFilePurgeLastRun
            {
                get;
                set;
            }

            [XmlElement("FullClientListSyncEnabled", typeof(bool))]
            public bool FullClientListSyncEnabled
            {
                get;
                set;
            }

            /// <summary>
            /// No default is assigned, so a freshly created file stores 0, and
            /// FullClientListSyncAMPM stays null.
            /// </summary>
            [XmlElement("FullClientListSyncTimeOfDay", typeof(int))]
            public int FullClientListSyncTimeOfDay
            {
                get;
                set;
            }

            [XmlElement("FullClientListSyncAMPM", typeof(string))]
            public string FullClientListSyncAMPM
            {
                get;
                set;
            }

		#endregion
	}
}
