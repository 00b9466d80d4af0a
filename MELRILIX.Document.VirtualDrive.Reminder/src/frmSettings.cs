/*
 * Edits a shared AppSettings object in place through a settings window and saves it to an XML
 * file. The constructor stores the settings object and the file path. Load copies the values into
 * the controls and sets the Enable/Disable menu marks. Each list pairs a text box with an Add
 * button whose mode (AddNew or Update) is switched by a double-click and reset by a selection
 * change, and every Add or Remove changes oAppSetting and the ListBox together. Save rebuilds the
 * three dsAppSettings tables from oAppSetting and writes them out. The window's close box and the
 * Close button only hide the form, while the Exit menu raises ExitClicked and lets the close go
 * through.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace MELRILIX.Document.VirtualDrive.Reminder
{
	/// <summary>
	/// The controls are reached through internal wrapper properties. Those whose setters hook
	/// handlers must be assigned through the property, as InitializeComponent does for the lists,
	/// buttons and menu items it wires.
	/// </summary>
	public class frmSettings : System.Windows.Forms.Form
	{

		#region "Form Private Members declared"
        /// <summary>
        /// Decides whether the Add button adds a new row or rewrites the selected one.
        /// </summary>
        enum EntryValueState : byte
        {
            AddNew,  //Create New Row
            Update,  //Modify Existing Row
        }
        /// <summary>
        /// Only the Exit menu sets this. frmSettings_Closing reads it to choose between really
        /// closing and hiding.
        /// </summary>
        bool mblnIsClosingFromExitButton = false;
        /// <summary>
        /// Mode of cmdAddEvents. A double-click on lstMonitorEvents sets Update. A selection change
        /// or a finished Add or Save sets it back to AddNew.
        /// </summary>
        EntryValueState lblnMonEventButtonStatus;
        /// <summary>
        /// Mode of cmdAddExclusions. A double-click sets Update, and only a selection change on
        /// lstApplicationExclusions sets it back to AddNew.
        /// </summary>
        EntryValueState lblnExcludeAppButtonStatus;
        /// <summary>
        /// Path from the constructor. cmdSave_Click writes the whole DataSet to it.
        /// </summary>
        string strXMLFileName;
		#endregion

		#region " Member Variables Declared"
        /// <summary>
        /// Raised after the form hides itself in place of closing.
        /// </summary>
        public event System.EventHandler FormHided;
        public event System.EventHandler AboutClicked;
        /// <summary>
        /// Raised by the Exit menu before Close is called.
        /// </summary>
        public event System.EventHandler ExitClicked;
        System.ComponentModel.IContainer components;

        private System.Windows.Forms.TextBox _txtDialogpoll;
        private System.Windows.Forms.TextBox _txtMaxallow;
        private System.Windows.Forms.CheckBox _chkAutoStart;
        private System.Windows.Forms.ListBox _lstMonitorEvents;
        private System.Windows.Forms.ListBox _lstApplicationExclusions;
        private System.Windows.Forms.TextBox _txtExclusion;
        private System.Windows.Forms.TextBox _txtEventName;
        private DevExpress.XtraEditors.SimpleButton _cmdAddExclusions;
        private DevExpress.XtraEditors.SimpleButton _cmdRemoveExclusions;
        private DevExpress.XtraEditors.SimpleButton _cmdAddEvents;
        private DevExpress.XtraEditors.SimpleButton _cmdRemoveEvents;
        private System.Windows.Forms.MainMenu _MainMenu1;
        private System.Windows.Forms.MenuItem _MenuItem1;
        private System.Windows.Forms.MenuItem _mnuItmEnable;
        private System.Windows.Forms.MenuItem _mnuItmDisable;
        private System.Windows.Forms.MenuItem _mnuItmExit;
        private System.Windows.Forms.MenuItem _MenuItem4;
        private DevExpress.XtraEditors.SimpleButton _cmdSave;
        private DevExpress.XtraEditors.SimpleButton _cmdCancel;
        /// <summary>
        /// Typed DataSet used here only as a buffer for writing the XML file. Nothing in this form
        /// reads the file back into it.
        /// </summary>
        private dsAppSettings _dsiAppSettings;
        private System.Windows.Forms.GroupBox _GroupBox1;
        private System.Windows.Forms.GroupBox _GroupBox2;
        private System.Windows.Forms.Panel _Panel1;
        private System.Windows.Forms.Panel _Panel2;
        private System.Windows.Forms.Label _Label1;

        /// <summary>
        /// The constructor never assigns _AppSetting, so ref leaves the caller's variable as it
        /// was. The form and the caller share one settings object.
        /// </summary>
        public frmSettings(ref AppSettings _AppSetting, string XMLFileName)
            : base()
		{
            // Load and Closing are hooked before InitializeComponent, so they are in place before
            // any control exists.
            base.Load += frmSettings_Load;
            base.Closing += frmSettings_Closing;
            //This call is required by the Windows Form Designer.
			InitializeComponent();
			// Keeps the form invisible until the owner calls Show. Load then runs at that first
			// Show, not during construction.
			this.Hide();
			// Set through the property so its setter hooks PollingStatusChanged.
			oAppSetting = _AppSetting;
            strXMLFileName = XMLFileName;
		}

		#endregion

		#region " Windows Form Designer generated code "
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here. base.Dispose also disposes the child
			// controls added to Controls.
			if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose(disposing);
		}

        /// <summary>
        /// txtDialogpoll, txtMaxallow and chkAutoStart are set Visible false in
        /// InitializeComponent. LoadAppSettingsToFormControls fills them and ValidateEntries reads
        /// the two boxes.
        /// </summary>
        internal System.Windows.Forms.TextBox txtDialogpoll
		{
			get { return _txtDialogpoll; }
			set
			{
				_txtDialogpoll = value;
			}
		}
		internal System.Windows.Forms.TextBox txtMaxallow
		{
			get { return _txtMaxallow; }
			set
			{
				_txtMaxallow = value;
			}
		}
		internal System.Windows.Forms.CheckBox chkAutoStart
		{
			get { return _chkAutoStart; }
			set
			{
				_chkAutoStart = value;
			}
		}
		/// <summary>
		/// InitializeComponent assigns this through the property, and that is what hooks the
		/// DoubleClick and SelectedIndexChanged handlers. Assigning the field directly would leave
		/// them unhooked.
		/// </summary>
		internal System.Windows.Forms.ListBox lstMonitorEvents
		{
			get { return _lstMonitorEvents; }
			set
			{
				if (_lstMonitorEvents != null)
				{
					_lstMonitorEvents.DoubleClick -= lstMonitorEvents_DoubleClick;
					_lstMonitorEvents.SelectedIndexChanged -= lstMonitorEvents_SelectedIndexChanged;
				}
				_lstMonitorEvents = value;
				if (_lstMonitorEvents != null)
				{
					_lstMonitorEvents.DoubleClick += lstMonitorEvents_DoubleClick;
					_lstMonitorEvents.SelectedIndexChanged += lstMonitorEvents_SelectedIndexChanged;
				}
			}
		}
		internal System.Windows.Forms.ListBox lstApplicationExclusions
		{
			get { return _lstApplicationExclusions; }
			set
			{
				if (_lstApplicationExclusions != null)
				{
					_lstApplicationExclusions.DoubleClick -= lstApplicationExclusions_DoubleClick;
					_lstApplicationExclusions.SelectedIndexChanged -= lstApplicationExclusions_SelectedIndexChanged;
				}
				_lstApplicationExclusions = value;
				if (_lstApplicationExclusions != null)
				{
					_lstApplicationExclusions.DoubleClick += lstApplicationExclusions_DoubleClick;
					_lstApplicationExclusions.SelectedIndexChanged += lstApplicationExclusions_SelectedIndexChanged;
				}
			}
		}
		internal System.Windows.Forms.TextBox txtExclusion
		{
			get { return _txtExclusion; }
			set
			{
				_txtExclusion = value;
			}
		}
		internal System.Windows.Forms.TextBox txtEventName
		{
			get { return _txtEventName; }
			set
			{
				_txtEventName = value;
			}
		}
		/// <summary>
		/// Setters of this kind unhook the handler from the old control before hooking the new one.
		/// Assigning twice then still leaves one handler.
		/// </summary>
		internal DevExpress.XtraEditors.SimpleButton cmdAddExclusions
        {
			get { return _cmdAddExclusions; }
			set
			{
				if (_cmdAddExclusions != null)
				{
					_cmdAddExclusions.Click -= cmdAddExclusions_Click;
				}
				_cmdAddExclusions = value;
				if (_cmdAddExclusions != null)
				{
					_cmdAddExclusions.Click += cmdAddExclusions_Click;
				}
			}
		}
		internal DevExpress.XtraEditors.SimpleButton cmdRemoveExclusions
        {
			get { return _cmdRemoveExclusions; }
			set
			{
				if (_cmdRemoveExclusions != null)
				{
					_cmdRemoveExclusions.Click -= cmdRemoveExclusions_Click;
				}
				_cmdRemoveExclusions = value;
				if (_cmdRemoveExclusions != null)
				{
					_cmdRemoveExclusions.Click += cmdRemoveExclusions_Click;
				}
			}
		}
		internal DevExpress.XtraEditors.SimpleButton cmdAddEvents
        {
			get { return _cmdAddEvents; }
			set
			{
				if (_cmdAddEvents != null)
				{
					_cmdAddEvents.Click -= cmdAddEvents_Click;
				}
				_cmdAddEvents = value;
				if (_cmdAddEvents != null)
				{
					_cmdAddEvents.Click += cmdAddEvents_Click;
				}
			}
		}
		internal DevExpress.XtraEditors.SimpleButton cmdRemoveEvents
        {
			get { return _cmdRemoveEvents; }
			set
			{
				if (_cmdRemoveEvents != null)
				{
					_cmdRemoveEvents.Click -= cmdRemoveEvents_Click;
				}
				_cmdRemoveEvents = value;
				if (_cmdRemoveEvents != null)
				{
					_cmdRemoveEvents.Click += cmdRemoveEvents_Click;
				}
			}
		}
		internal System.Windows.Forms.MainMenu MainMenu1
		{
			get { return _MainMenu1; }
			set
			{
				_MainMenu1 = value;
			}
		}
		internal System.Windows.Forms.MenuItem MenuItem1
		{
			get { return _MenuItem1; }
			set
			{
				_MenuItem1 = value;
			}
		}
		/// <summary>
		/// Clicking only changes oAppSetting.PollingStatus. The Checked mark is set later by
		/// oAppSetting_PollingStatusChanged.
		/// </summary>
		internal System.Windows.Forms.MenuItem mnuItmEnable
		{
			get { return _mnuItmEnable; }
			set
			{
				if (_mnuItmEnable != null)
				{
					_mnuItmEnable.Click -= mnuItmEnable_Click;
				}
				_mnuItmEnable = value;
				if (_mnuItmEnable != null)
				{
					_mnuItmEnable.Click += mnuItmEnable_Click;
				}
			}
		}
		internal System.Windows.Forms.MenuItem mnuItmDisable
		{
			get { return _mnuItmDisable; }
			set
			{
				if (_mnuItmDisable != null)
				{
					_mnuItmDisable.Click -= mnuItmDisable_Click;
				}
				_mnuItmDisable = value;
				if (_mnuItmDisable != null)
				{
					_mnuItmDisable.Click += mnuItmDisable_Click;
				}
			}
		}
		internal System.Windows.Forms.MenuItem mnuItmExit
		{
			get { return _mnuItmExit; }
			set
			{
				if (_mnuItmExit != null)
				{
					_mnuItmExit.Click -= mnuItmExit_Click;
				}
				_mnuItmExit = value;
				if (_mnuItmExit != null)
				{
					_mnuItmExit.Click += mnuItmExit_Click;
				}
			}
		}
		internal System.Windows.Forms.MenuItem MenuItem4
		{
			get { return _MenuItem4; }
			set
			{
				_MenuItem4 = value;
			}
		}
		/// <summary>
		/// Save builds the file from oAppSetting, not from the hidden text boxes.
		/// </summary>
		internal DevExpress.XtraEditors.SimpleButton cmdSave
        {
			get { return _cmdSave; }
			set
			{
				if (_cmdSave != null)
				{
					_cmdSave.Click -= cmdSave_Click;
				}
				_cmdSave = value;
				if (_cmdSave != null)
				{
					_cmdSave.Click += cmdSave_Click;
				}
			}
		}
		internal DevExpress.XtraEditors.SimpleButton cmdCancel
        {
			get { return _cmdCancel; }
			set
			{
				if (_cmdCancel != null)
				{
					_cmdCancel.Click -= cmdCancel_Click;
				}
				_cmdCancel = value;
				if (_cmdCancel != null)
				{
					_cmdCancel.Click += cmdCancel_Click;
				}
			}
		}
		internal dsAppSettings dsiAppSettings
		{
			get { return _dsiAppSettings; }
			set
			{
				_dsiAppSettings = value;
			}
		}
		internal System.Windows.Forms.GroupBox GroupBox1
		{
			get { return _GroupBox1; }
			set
			{
				_GroupBox1 = value;
			}
		}
		internal System.Windows.Forms.GroupBox GroupBox2
		{
			get { return _GroupBox2; }
			set
			{
				_GroupBox2 = value;
			}
		}
		internal System.Windows.Forms.Panel Panel1
		{
			get { return _Panel1; }
			set
			{
				_Panel1 = value;
			}
		}
		internal System.Windows.Forms.Panel Panel2
		{
			get { return _Panel2; }
			set
			{
				_Panel2 = value;
			}
		}
		internal System.Windows.Forms.Label Label1
		{
			get { return _Label1; }
			set
			{
				_Label1 = value;
			}
		}

		#endregion

		#region " Windows Form Designer generated code "

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
        {
            this._txtDialogpoll = new System.Windows.Forms.TextBox();
            this._txtMaxallow = new System.Windows.Forms.TextBox();
            this._chkAutoStart = new System.Windows.Forms.CheckBox();
            this.lstMonitorEvents = new System.Windows.Forms.ListBox();
            this.lstApplicationExclusions = new System.Windows.Forms.ListBox();
            this._txtExclusion = new System.Windows.Forms.TextBox();
            this._txtEventName = new System.Windows.Forms.TextBox();
            this.cmdAddExclusions = new DevExpress.XtraEditors.SimpleButton();
            this.cmdRemoveExclusions = new DevExpress.XtraEditors.SimpleButton();
            this.cmdAddEvents = new DevExpress.XtraEditors.SimpleButton();
            this.cmdRemoveEvents = new DevExpress.XtraEditors.SimpleButton();
            this._MainMenu1 = new System.Windows.Forms.MainMenu();
            this._MenuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuItmEnable = new System.Windows.Forms.MenuItem();
            this.mnuItmDisable = new System.Windows.Forms.MenuItem();
            this._MenuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuItmExit = new System.Windows.Forms.MenuItem();
            this.cmdSave = new DevExpress.XtraEditors.SimpleButton();
            this.cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this._dsiAppSettings = new dsAppSettings();
            this._GroupBox1 = new System.Windows.Forms.GroupBox();
            this._GroupBox2 = new System.Windows.Forms.GroupBox();
            this._Panel1 = new System.Windows.Forms.Panel();
            this._Panel2 = new System.Windows.Forms.Panel();
            this._Label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._dsiAppSettings)).BeginInit();
            this._GroupBox1.SuspendLayout();
            this._GroupBox2.SuspendLayout();
            this._Panel1.SuspendLayout();
            this._Panel2.SuspendLayout();
            this.SuspendLayout();
            //
            //txtDialogpoll
            //
            this._txtDialogpoll.Location = new System.Drawing.Point(608, 48);
            this._txtDialogpoll.Name = "txtDialogpoll";
            this._txtDialogpoll.TabIndex = 0;
            this._txtDialogpoll.Text = "";
            this._txtDialogpoll.Visible = false;
            //
            //txtMaxallow
            //
            this._txtMaxallow.Location = new System.Drawing.Point(616, 72);
            this._txtMaxallow.Name = "txtMaxallow";
            this._txtMaxallow.TabIndex = 1;
            this._txtMaxallow.Text = "";
            this._txtMaxallow.Visible = false;
            //
            //chkAutoStart
            //
            this._chkAutoStart.Location = new System.Drawing.Point(624, 104);
            this._chkAutoStart.Name = "chkAutoStart";
            this._chkAutoStart.TabIndex = 2;
            this._chkAutoStart.Text = "CheckBox1";
            this._chkAutoStart.Visible = false;
            //
            //lstMonitorEvents
            //
            this._lstMonitorEvents.Location = new System.Drawing.Point(24, 24);
            this._lstMonitorEvents.Name = "lstMonitorEvents";
            this._lstMonitorEvents.Size = new System.Drawing.Size(232, 108);
            this._lstMonitorEvents.TabIndex = 3;
            //
            //lstApplicationExclusions
            //
            this._lstApplicationExclusions.Location = new System.Drawing.Point(16, 24);
            this._lstApplicationExclusions.Name = "lstApplicationExclusions";
            this._lstApplicationExclusions.Size = new System.Drawing.Size(232, 108);
            this._lstApplicationExclusions.TabIndex = 3;
            //
            //txtExclusion
            //
            this._txtExclusion.Location = new System.Drawing.Point(16, 144);
            this._txtExclusion.Name = "txtExclusion";
            this._txtExclusion.Size = new System.Drawing.Size(232, 21);
            this._txtExclusion.TabIndex = 1;
            this._txtExclusion.Text = "";
            //
            //txtEventName
            //
            this._txtEventName.Location = new System.Drawing.Point(24, 144);
            this._txtEventName.Name = "txtEventName";
            this._txtEventName.Size = new System.Drawing.Size(232, 21);
            this._txtEventName.TabIndex = 1;
            this._txtEventName.Text = "";
            //
            //cmdAddExclusions
            //
            this._cmdAddExclusions.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(214)), ((int)(231)), ((int)(255)));
            this._cmdAddExclusions.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._cmdAddExclusions.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this._cmdAddExclusions.Appearance.Options.UseBackColor = true;
            this._cmdAddExclusions.Location = new System.Drawing.Point(48, 176);
            this._cmdAddExclusions.LookAndFeel.UseDefaultLookAndFeel = false;
            this._cmdAddExclusions.LookAndFeel.UseWindowsXPTheme = false;
            this._cmdAddExclusions.Name = "cmdAddExclusions";
            this._cmdAddExclusions.TabIndex = 4;
            this._cmdAddExclusions.Text = "Add";
            //
            //cmdRemoveExclusions
            //
            this._cmdRemoveExclusions.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(214)), ((int)(231)), ((int)(255)));
            this._cmdRemoveExclusions.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._cmdRemoveExclusions.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this._cmdRemoveExclusions.Appearance.Options.UseBackColor = true;
            this._cmdRemoveExclusions.Location = new System.Drawing.Point(136, 176);
            this._cmdRemoveExclusions.LookAndFeel.UseDefaultLookAndFeel = false;
            this._cmdRemoveExclusions.LookAndFeel.UseWindowsXPTheme = false;
            this._cmdRemoveExclusions.Name = "cmdRemoveExclusions";
            this._cmdRemoveExclusions.TabIndex = 5;
            this._cmdRemoveExclusions.Text = "Remove";
            //
            //cmdAddEvents
            //
            this._cmdAddEvents.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(214)), ((int)(231)), ((int)(255)));
            this._cmdAddEvents.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._cmdAddEvents.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this._cmdAddEvents.Appearance.Options.UseBackColor = true;
            this._cmdAddEvents.Location = new System.Drawing.Point(56, 176);
            this._cmdAddEvents.LookAndFeel.UseDefaultLookAndFeel = false;
            this._cmdAddEvents.LookAndFeel.UseWindowsXPTheme = false;
            this._cmdAddEvents.Name = "cmdAddEvents";
            this._cmdAddEvents.TabIndex = 6;
            this._cmdAddEvents.Text = "Add";
            //
            //cmdRemoveEvents
            //
            this._cmdRemoveEvents.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(214)), ((int)(231)), ((int)(255)));
            this._cmdRemoveEvents.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._cmdRemoveEvents.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this._cmdRemoveEvents.Appearance.Options.UseBackColor = true;
            this._cmdRemoveEvents.Location = new System.Drawing.Point(152, 176);
            this._cmdRemoveEvents.LookAndFeel.UseDefaultLookAndFeel = false;
            this._cmdRemoveEvents.LookAndFeel.UseWindowsXPTheme = false;
            this._cmdRemoveEvents.Name = "cmdRemoveEvents";
            this._cmdRemoveEvents.TabIndex = 7;
            this._cmdRemoveEvents.Text = "Remove";
            //
            //MainMenu1
            //
            this._MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this._MenuItem1 });
            //
            //MenuItem1
            //
            this._MenuItem1.Index = 0;
            this._MenuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this._mnuItmEnable, this._mnuItmDisable, this._MenuItem4, this._mnuItmExit });
            this._MenuItem1.Text = "Settings";
            //
            //mnuItmEnable
            //
            this._mnuItmEnable.Index = 0;
            this._mnuItmEnable.Text = "Enable Reminders";
            //
            //mnuItmDisable
            //
            this._mnuItmDisable.Index = 1;
            this._mnuItmDisable.Text = "Disable Reminders";
            //
            //MenuItem4
            //
            this._MenuItem4.Index = 2;
            this._MenuItem4.Text = "-";
            //
            //mnuItmExit
            //
            this._mnuItmExit.Index = 3;
            this._mnuItmExit.Text = "Close";
            //
            //cmdSave
            //
            this._cmdSave.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(214)), ((int)(231)), ((int)(255)));
            this._cmdSave.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._cmdSave.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this._cmdSave.Appearance.Options.UseBackColor = true;
            this._cmdSave.Location = new System.Drawing.Point(416, 9);
            this._cmdSave.LookAndFeel.UseDefaultLookAndFeel = false;
            this._cmdSave.LookAndFeel.UseWindowsXPTheme = false;
            this._cmdSave.Name = "cmdSave";
            this._cmdSave.TabIndex = 8;
            this._cmdSave.Text = "&Save";
            //
            //cmdCancel
            //
            this._cmdCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(214)), ((int)(231)), ((int)(255)));
            this._cmdCancel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._cmdCancel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this._cmdCancel.Appearance.Options.UseBackColor = true;
            this._cmdCancel.Location = new System.Drawing.Point(504, 9);
            this._cmdCancel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._cmdCancel.LookAndFeel.UseWindowsXPTheme = false;
            this._cmdCancel.Name = "cmdCancel";
            this._cmdCancel.TabIndex = 9;
            this._cmdCancel.Text = "&Close";
            //
            //dsiAppSettings
            //
            this._dsiAppSettings.DataSetName = "dsAppSettings";
            this._dsiAppSettings.Locale = new System.Globalization.CultureInfo("en-US");
            //
            //GroupBox1
            //
            this._GroupBox1.Controls.Add(this._lstApplicationExclusions);
            this._GroupBox1.Controls.Add(this._txtExclusion);
            this._GroupBox1.Controls.Add(this._cmdAddExclusions);
            this._GroupBox1.Controls.Add(this._cmdRemoveExclusions);
            this._GroupBox1.Location = new System.Drawing.Point(16, 51);
            this._GroupBox1.Name = "GroupBox1";
            this._GroupBox1.Size = new System.Drawing.Size(272, 209);
            this._GroupBox1.TabIndex = 10;
            this._GroupBox1.TabStop = false;
            this._GroupBox1.Text = "Application Exclusions";
            //
            //GroupBox2
            //
            this._GroupBox2.Controls.Add(this._lstMonitorEvents);
            this._GroupBox2.Controls.Add(this._cmdRemoveEvents);
            this._GroupBox2.Controls.Add(this._txtEventName);
            this._GroupBox2.Controls.Add(this._cmdAddEvents);
            this._GroupBox2.Location = new System.Drawing.Point(312, 51);
            this._GroupBox2.Name = "GroupBox2";
            this._GroupBox2.Size = new System.Drawing.Size(272, 209);
            this._GroupBox2.TabIndex = 11;
            this._GroupBox2.TabStop = false;
            this._GroupBox2.Text = "Monitor Events";
            //
            //Panel1
            //
            this._Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._Panel1.Controls.Add(this._cmdSave);
            this._Panel1.Controls.Add(this._cmdCancel);
            this._Panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._Panel1.Location = new System.Drawing.Point(0, 275);
            this._Panel1.Name = "Panel1";
            this._Panel1.Size = new System.Drawing.Size(602, 40);
            this._Panel1.TabIndex = 12;
            //
            //Panel2
            //
            this._Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(66)), ((int)(142)), ((int)(239)));
            this._Panel2.Controls.Add(this._Label1);
            this._Panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this._Panel2.Location = new System.Drawing.Point(0, 0);
            this._Panel2.Name = "Panel2";
            this._Panel2.Size = new System.Drawing.Size(602, 40);
            this._Panel2.TabIndex = 13;
            //
            //Label1
            //
            this._Label1.Font = new System.Drawing.Font("Verdana", 11f, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(0)));
            this._Label1.ForeColor = System.Drawing.Color.White;
            this._Label1.Location = new System.Drawing.Point(24, 9);
            this._Label1.Name = "Label1";
            this._Label1.Size = new System.Drawing.Size(320, 23);
            this._Label1.TabIndex = 0;
            this._Label1.Text = "Reminder Settings";
            //
            //frmSettings
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(214)), ((int)(231)), ((int)(255)));
            this.ClientSize = new System.Drawing.Size(602, 315);
            this.Controls.Add(this._Panel2);
            this.Controls.Add(this._Panel1);
            this.Controls.Add(this._GroupBox2);
            this.Controls.Add(this._GroupBox1);
            this.Controls.Add(this._txtMaxallow);
            this.Controls.Add(this._txtDialogpoll);
            this.Controls.Add(this._chkAutoStart);
            this.Font = new System.Drawing.Font("Verdana", 8.25f, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Menu = this._MainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reminder Settings";
            ((System.ComponentModel.ISupportInitialize)(this._dsiAppSettings)).EndInit();
            this._GroupBox1.ResumeLayout(false);
            this._GroupBox2.ResumeLayout(false);
            this._Panel1.ResumeLayout(false);
            this._Panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion
        /// <summary>
        /// Backing field. Assign through oAppSetting so the PollingStatusChanged handler moves with
        /// the object.
        /// </summary>
        AppSettings _oAppSetting;

        /// <summary>
        /// Unhooks the old object before hooking the new one. A replaced settings object then stops
        /// updating these menus, and reassigning can't add the handler twice.
        /// </summary>
        AppSettings oAppSetting
        {
            get { return _oAppSetting; }
			set
			{
                if (_oAppSetting != null)
                {
                    _oAppSetting.PollingStatusChanged -= oAppSetting_PollingStatusChanged;
                }
                _oAppSetting = value;
                if (_oAppSetting != null)
                {
                    _oAppSetting.PollingStatusChanged += oAppSetting_PollingStatusChanged;
                }
			}
        }
		#region " Event Handlers Region "

		private void frmSettings_Load(object sender, System.EventArgs e)
        {
            // Needs "Virtual Drive.ico" beside the executable. If it is missing, FromFile throws
            // and the rest of Load does not run.
            this.Icon = System.Drawing.Icon.FromHandle(((System.Drawing.Bitmap)System.Drawing.Image.FromFile(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Virtual Drive.ico"))).GetHicon());
			// Fills the hidden boxes and both lists from oAppSetting, or leaves them as designed
			// if there is no settings object.
			LoadAppSettingsToFormControls();
			// Assigns the status to itself. The Enable/Disable check marks are set only in
			// oAppSetting_PollingStatusChanged, so this gives them their first state if the setter
			// raises that event.
			oAppSetting.PollingStatus = oAppSetting.PollingStatus;
            // Both lists start in AddNew mode, matching the designer text "Add" on both buttons.
            lblnMonEventButtonStatus = EntryValueState.AddNew;
            lblnExcludeAppButtonStatus = EntryValueState.AddNew;
        }

		/// <summary>
		/// Closing is cancelled unless mblnIsClosingFromExitButton is true. The window is only
		/// hidden and FormHided is raised, so the same instance and its settings stay alive for the
		/// next Show.
		/// </summary>
		private void frmSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			if (mblnIsClosingFromExitButton)
            {
				e.Cancel = false;
            }
            else
            {
				e.Cancel = true;
                // Hide runs before FormHided is raised, so handlers see the form already
                // invisible.
                this.Hide();//Temporary hide the from
                this.OnFormHided();
            }
		}

		#endregion

		#region " Support functionalities"

		private void LoadAppSettingsToFormControls()
        {
			// With no settings the controls keep their designer values.
			if (oAppSetting == null)
            {
				return;
            }

            // The numbers go in as text and ValidateEntries parses them back with int.Parse.
            this.txtDialogpoll.Text = Conversions.ToString(oAppSetting.DialogPollingFreq);
            this.txtMaxallow.Text = Conversions.ToString(oAppSetting.MaxNoOfDialogTitles);
            this.chkAutoStart.Checked = oAppSetting.AutoStart;

			// Cleared first so that loading again does not add every row a second time.
			this.lstMonitorEvents.Items.Clear();
			// The list items are the DialogInfo objects from the settings themselves, not copies
			// of their titles.
			foreach (DialogInfo oDlg in oAppSetting.DialogTitles)
            {
                this.lstMonitorEvents.Items.Add(oDlg);
            }

			this.lstApplicationExclusions.Items.Clear();
			// Each string in ExcludeApplication becomes one row, in enumeration order.
			foreach (string strEachApp in oAppSetting.ExcludeApplication)
            {
                this.lstApplicationExclusions.Items.Add(strEachApp);
            }

        }

		/// <summary>
		/// Checks the two hidden number boxes in order. At the first bad value it shows a message,
		/// selects and focuses that box, and returns false. Otherwise it returns true, possibly
		/// after putting a default into a box. Examples: "0" fails the &lt; 1 test, "abc" raises
		/// FormatException, and "2500" passes. It reads only the box text and does not write
		/// oAppSetting.
		/// </summary>
		private bool ValidateEntries()
        {
            //Data Polling Frequency
			int Dialogpoll = 0;
            // Accepts whole numbers of 1 or more. Empty or non-numeric text raises FormatException
            // and is rejected. A number too big for int, such as "3000000000", raises
            // OverflowException instead; the general catch puts 1000 in the box and validation
            // goes on.
            try
            {
				Dialogpoll = int.Parse(this.txtDialogpoll.Text);
				if (Dialogpoll < 1)
                {
                    MessageBox.Show("Enter valid Data", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.txtDialogpoll.SelectAll();
					this.txtDialogpoll.Focus();
                    return false;
                }
            }
            catch (System.FormatException exFormatException)
            {
                MessageBox.Show("Enter valid Data", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtDialogpoll.SelectAll();
                this.txtDialogpoll.Focus();
                return false;
            }
            catch (Exception ex)
            {
				//put default value
				Dialogpoll = 1000;
                // The box then shows 1000, so the replaced value is visible in the control.
                this.txtDialogpoll.Text = Conversions.ToString(Dialogpoll);
            }


            //Max Number of Dialog titiles
            int Maxallow = 0;
            // Same rules as the polling value, but an overflowing number is replaced by 100.
            try
            {
                Maxallow = int.Parse(this.txtMaxallow.Text);
                if (Maxallow < 1)
                {
                    MessageBox.Show("Enter valid Data", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtMaxallow.SelectAll();
                    this.txtMaxallow.Focus();
                    return false;
                }
            }
            catch (System.FormatException exFormatException)
            {
                MessageBox.Show("Enter valid Data", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtMaxallow.SelectAll();
                this.txtMaxallow.Focus();
                return false;
            }
            catch (Exception ex)
            {
                //put default value
                Maxallow = 100;
                this.txtMaxallow.Text = Conversions.ToString(Maxallow);
            }

            // Reached only when both values parsed and were at least 1, or were replaced by a
            // default.
            return true;
        }

		/// <summary>
		/// Raises ExitClicked on the calling thread with this form as sender. With no subscribers
		/// nothing happens.
		/// </summary>
		private void onExitClicked()
        {
			if (ExitClicked != null)
            {
				ExitClicked(this, new System.EventArgs());
            }
        }
		private void OnAboutClicked()
        {
			if (AboutClicked != null)
            {
				AboutClicked(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// Same pattern for FormHided, raised from frmSettings_Closing after the window hides.
        /// </summary>
        private void OnFormHided()
        {
            if (FormHided != null)
            {
                FormHided(this, new System.EventArgs());
            }
        }
		#endregion

		#region " Event Handlers and Implementations for Settings, Add, Remove, Save and Cancel"
		private void cmdAddExclusions_Click(object sender, System.EventArgs e)
        {
            // Blank or whitespace-only text is ignored.
            if (this.txtExclusion.Text.Trim().Length <= 0)
            {
                return;
            }
            if (lblnExcludeAppButtonStatus == EntryValueState.AddNew)
            {
                if (oAppSetting.ExcludeApplication.Contains(this.txtExclusion.Text))
                {
                    return;
                }
                // Only new entries are checked against the list. The stored text is untrimmed, so
                // " app" and "app" count as different entries.
                oAppSetting.ExcludeApplication.Add(txtExclusion.Text);
                // The ListBox row is the same text as the stored entry, like the rows
                // LoadAppSettingsToFormControls adds.
                lstApplicationExclusions.Items.Add(txtExclusion.Text);
            }
            else
            {
                // In Update mode the selected row is the one that was double-clicked, since any
                // change of selection resets the mode to AddNew.
                string strCurEntry = Conversions.ToString(lstApplicationExclusions.SelectedItem);
                // Replace swaps the old text for the new one in the settings list. The row at the
                // selected index is then overwritten, so both lists keep the same order and
                // contents.
                oAppSetting.ExcludeApplication.Replace(strCurEntry, txtExclusion.Text);
                lstApplicationExclusions.Items[lstApplicationExclusions.SelectedIndex] = txtExclusion.Text;
            }

            // Clears the box for the next entry. Unlike the events button, the mode and button
            // text are not reset here.
            txtExclusion.Text = "";
            txtExclusion.Focus();
        }

		private void cmdRemoveExclusions_Click(object sender, System.EventArgs e)
        {
			// SelectedIndex is -1 when nothing is selected, so the button does nothing on an empty
			// or unselected list.
			if (lstApplicationExclusions.SelectedIndex <= -1)
            {
				return;
            }

			// Removes by value from both the settings and the ListBox, so the first row with this
			// text is removed.
			string strCurEntry = Conversions.ToString(lstApplicationExclusions.SelectedItem);
			oAppSetting.ExcludeApplication.Remove(strCurEntry);
			// With rows "a", "b", "a" and the third row selected, Items.Remove finds "a" by value
			// and removes the first row.
			lstApplicationExclusions.Items.Remove(strCurEntry);

        }

		private void cmdAddEvents_Click(object sender, System.EventArgs e)
        {
            // Blank or whitespace-only names are ignored, but a name with padding is stored as
            // typed.
            if (this.txtEventName.Text.Trim().Length <= 0)
            {
                return;
            }
            // New and edited entries always get DialogTypeValues.Save. Nothing in this form
            // produces Open.
            DialogTypeValues enmDlgType = DialogTypeValues.Save;
            DialogInfo oDlg;

            if (lblnMonEventButtonStatus == EntryValueState.AddNew)
            {
                // One new DialogInfo is shared by the settings list and the ListBox, which shows
                // it through DialogInfo's ToString.
                oDlg = new DialogInfo(txtEventName.Text, enmDlgType);
                oAppSetting.DialogTitles.Add(oDlg);
                lstMonitorEvents.Items.Add(oDlg);
                
            }
            else
            {
                // This DialogInfo is the same object held in oAppSetting.DialogTitles. Setting
                // Title and DialogType edits the settings directly, with no Replace call as the
                // exclusions list needs.
                oDlg = (DialogInfo)lstMonitorEvents.SelectedItem;
                oDlg.Title = txtEventName.Text;
                oDlg.DialogType = enmDlgType;
                // Putting the same object back at its index makes the ListBox redraw the row with
                // the new title.
                lstMonitorEvents.Items[lstMonitorEvents.SelectedIndex] = oDlg;
            }

            //clear the text boxes back
            txtEventName.Text = "";
            // Unlike the exclusions button, an update here returns the button to Add mode.
            lblnMonEventButtonStatus = EntryValueState.AddNew;
            cmdAddEvents.Text = "Add";
            txtEventName.Focus();
        }

		private void cmdRemoveEvents_Click(object sender, System.EventArgs e)
        {
			// Nothing is selected when SelectedIndex is -1, so there is nothing to remove.
			if(lstMonitorEvents.SelectedIndex <= -1)
            {
				return;
            }
			// Removes the same DialogInfo object from the settings and from the list.
			DialogInfo oCurEntry = (DialogInfo) lstMonitorEvents.SelectedItem;
			// Remove is by reference to this object, so a second entry with the same title is left
			// in place.
			oAppSetting.DialogTitles.Remove(oCurEntry);
			lstMonitorEvents.Items.Remove(oCurEntry);
        }
        /// <summary>
        /// A single click fires this before DoubleClick (Mono fires it after DoubleClick too).
        /// Double-clicking therefore first resets to AddNew, then switches to Update.
        /// </summary>
        private void lstApplicationExclusions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtExclusion.Text = "";
            cmdAddExclusions.Text = "Add";
            lblnExcludeAppButtonStatus = EntryValueState.AddNew;
        }
        private void lstApplicationExclusions_DoubleClick(object sender, System.EventArgs e)
        {
            // Mono raises SelectedIndexChanged right after DoubleClick, which would drop the edit,
            // so the edit starts once that has run (called back without a sender).
            if (sender != null)
            {
                // BeginInvoke posts the call to the form's message queue, so it runs after the
                // current event chain has finished. The repost passes null as sender, so the
                // second call skips this block and does the edit. For example, the first call has
                // the ListBox as sender and is reposted; the second has null and continues.
                BeginInvoke(new EventHandler(lstApplicationExclusions_DoubleClick), null, e);
                return;
            }
			// A double-click on empty space can leave nothing selected, and then no edit starts.
			if (lstApplicationExclusions.SelectedIndex <= -1)
            {
				return;
            }
			string strApp = Conversions.ToString(lstApplicationExclusions.SelectedItem);
			// The selected text is copied into the box for editing. The button reads Save until a
			// selection change turns it back into Add.
			txtExclusion.Text = strApp;
			lblnExcludeAppButtonStatus = EntryValueState.Update;
			cmdAddExclusions.Text = "Save";
        }
        /// <summary>
        /// Picking another row drops any edit in progress, so the Add button can't write over a row
        /// other than the one double-clicked.
        /// </summary>
        private void lstMonitorEvents_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtEventName.Text = "";
            cmdAddEvents.Text = "Add";
            lblnMonEventButtonStatus = EntryValueState.AddNew;
        }
        private void lstMonitorEvents_DoubleClick(object sender, System.EventArgs e)
        {
            // As for the exclusions: the edit starts after Mono's SelectedIndexChanged.
            if (sender != null)
            {
                // Same repost as for the exclusions. The null sender marks the second pass.
                BeginInvoke(new EventHandler(lstMonitorEvents_DoubleClick), null, e);
                return;
            }
            // With no selection the handler does nothing and the mode stays as it was.
            if (lstMonitorEvents.SelectedIndex <= -1)
            {
            }
            else
            {
                DialogInfo oDlg = (DialogInfo)lstMonitorEvents.SelectedItem;
                // Only the title is copied into the box. The current DialogType is not shown
                // anywhere on the form.
                txtEventName.Text = oDlg.Title;
                // The dialog type is set to Save only when the Save button is pressed.
                lblnMonEventButtonStatus = EntryValueState.Update;
                cmdAddEvents.Text = "Save";
            }
        }

		private void mnuItmEnable_Click(object sender, System.EventArgs e)
        {
			// Only sets the value. The check marks follow once AppSettings raises
			// PollingStatusChanged.
			oAppSetting.PollingStatus = PollingStatusValues.Enable;
        }
		private void mnuItmDisable_Click(object sender, System.EventArgs e)
        {
			oAppSetting.PollingStatus = PollingStatusValues.Disable;
        }
		/// <summary>
		/// Example: Disable checks "Disable Reminders" and unchecks "Enable Reminders". Enable, or
		/// any other value, gives the reverse.
		/// </summary>
		private void oAppSetting_PollingStatusChanged(object sender, PollingStatusEventArgs e)
        {
			// Any status other than Disable checks Enable. The two marks are always opposite.
			if ((e.PollingStatus == PollingStatusValues.Disable))
            {
				mnuItmDisable.Checked = true;
            }
            else
            {
				mnuItmDisable.Checked = false;
			}

            mnuItmEnable.Checked = !mnuItmDisable.Checked;
        }
		private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Close() runs frmSettings_Closing, so this hides the window unless
            // mblnIsClosingFromExitButton is set. Edits already made to the lists stay in
            // oAppSetting.
            this.Close();
        }
		private void cmdSave_Click(object sender, System.EventArgs e)
        {
			// Each table is cleared and rebuilt from oAppSetting, so the file holds exactly the
			// current settings. The table names must match those in dsAppSettings.
			dsiAppSettings.Tables["settings"].Clear();
			dsAppSettings.settingsRow drSettings = (dsAppSettings.settingsRow) dsiAppSettings.Tables["settings"].NewRow();
            // The three scalar values come straight from oAppSetting, and numbers are stored as
            // strings in the settings row. This form never assigns DialogPollingFreq,
            // MaxNoOfDialogTitles or AutoStart, so they are saved as they were loaded.
            drSettings.pollingfreq = Conversions.ToString(oAppSetting.DialogPollingFreq);
            drSettings.maxdialog = Conversions.ToString(oAppSetting.MaxNoOfDialogTitles);
            drSettings.autostart = oAppSetting.AutoStart;
            dsiAppSettings.Tables["settings"].Rows.Add(drSettings);

			dsiAppSettings.Tables["dialogevents"].Clear();
			dsAppSettings.dialogeventsRow drDlgEvents;
            foreach (DialogInfo oDlgInfo in oAppSetting.DialogTitles)
            {
				// One row per DialogInfo, in list order. NewRow only creates the row, and Rows.Add
				// attaches it to the table.
				drDlgEvents = (dsAppSettings.dialogeventsRow) dsiAppSettings.Tables["dialogevents"].NewRow();
				drDlgEvents.eventname = oDlgInfo.Title;
                // Only DialogTypeValues.Open is written as "open"; every other type is written as
                // "save".
                drDlgEvents.eventtype = Conversions.ToString(Interaction.IIf(oDlgInfo.DialogType == DialogTypeValues.Open, "open", "save"));
				dsiAppSettings.Tables["dialogevents"].Rows.Add(drDlgEvents);
            }

			dsiAppSettings.Tables["exclusions"].Clear();
			dsAppSettings.exclusionsRow drExclusions;
			foreach (string strApp in oAppSetting.ExcludeApplication)
            {
				drExclusions = (dsAppSettings.exclusionsRow) dsiAppSettings.Tables["exclusions"].NewRow();
				// One row per exclusion string, written exactly as stored, padding included.
				drExclusions.appname = strApp;
				dsiAppSettings.Tables["exclusions"].Rows.Add(drExclusions);
            }
            // WriteXml overwrites the file, and its exceptions are not caught here.
            dsiAppSettings.WriteXml(this.strXMLFileName);
            // Shown only after WriteXml returns, so a write failure skips this message.
            MessageBox.Show("Values Saved", "Reminder Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
		private void mnuItmExit_Click(object sender, System.EventArgs e)
        {
            // Goes through frmSettings_Closing like the Close button, so it hides the window
            // unless mblnIsClosingFromExitButton is true.
            mblnIsClosingFromExitButton = true;
            // ExitClicked is raised before Close, so its subscribers run while the form is still
            // open and visible.
            onExitClicked();
            this.Close();
        }
		#endregion
	}

}
