/*
 * Shows a small fixed-size Reminder window that asks the user to select the Document Drive to save
 * the document. The constructor builds the controls, applies the given icon and hides lblFx and
 * lblApplicationName, so only the banner, message, picture and OK button appear. Pressing OK
 * closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;

namespace MELRILIX.Document.VirtualDrive.Reminder
{
	public class frmReminder : Form
	{
		private IContainer components;

		/// <summary>
		/// InitializeComponent must run first, because the control properties stay null until it
		/// assigns them.
		/// </summary>
		public frmReminder(Icon icon, string applicationName)
		{
			InitializeComponent();
			Icon = icon;
            lblFx.Visible = false;
            lblApplicationName.Visible = false;
		}

		/// <summary>
		/// Disposes the components container only on explicit disposal; the base Form disposes its
		/// child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Because cmdOK's DialogResult is Cancel, a form shown with ShowDialog returns Cancel when
        /// OK is pressed.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReminder));
            Panel2 = new System.Windows.Forms.Panel();
            Label1 = new System.Windows.Forms.Label();
            cmdOK = new DevExpress.XtraEditors.SimpleButton();
            Label2 = new System.Windows.Forms.Label();
            PictureBox1 = new System.Windows.Forms.PictureBox();
            lblFx = new System.Windows.Forms.Label();
            lblApplicationName = new System.Windows.Forms.Label();
            this.Panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel2
            // 
            this.Panel2.BackColor = Color.FromArgb(66, 142, 239);
            this.Panel2.Controls.Add(this.Label1);
            this.Panel2.Dock = DockStyle.Top;
            this.Panel2.Location = new Point(0, 0);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new Size(466, 40);
            this.Panel2.TabIndex = 14;
            // 
            // Label1
            // 
            this.Label1.Font = new Font("Verdana", 11.0F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label1.ForeColor = Color.White;
            this.Label1.Location = new Point(24, 9);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(320, 23);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Save to Document Drive";
            // 
            // cmdOK
            // 
            this.cmdOK.Appearance.BackColor = Color.FromArgb(214, 231, 255);
            this.cmdOK.Appearance.BackColor2 = Color.FromArgb(66, 142, 239);
            this.cmdOK.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.cmdOK.Appearance.Options.UseBackColor = true;
            this.cmdOK.DialogResult = DialogResult.Cancel;
            this.cmdOK.Location = new Point(192, 144);
            this.cmdOK.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cmdOK.LookAndFeel.UseWindowsXPTheme = false;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.TabIndex = 15;
            this.cmdOK.Text = "&OK";
            // 
            // Label2
            // 
            this.Label2.Font = new Font("Verdana", 10.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Label2.Location = new Point(64, 64);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(392, 24);
            this.Label2.TabIndex = 16;
            this.Label2.Text = "Select Document Drive to save the document.";
            // 
            // PictureBox1
            // 
            this.PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            this.PictureBox1.Location = new Point(16, 56);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(32, 72);
            this.PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.PictureBox1.TabIndex = 17;
            this.PictureBox1.TabStop = false;
            // 
            // lblFx
            // 
            this.lblFx.AutoSize = true;
            this.lblFx.Font = new Font("Verdana", 10.0F, FontStyle.Italic, GraphicsUnit.Point, 0);
            this.lblFx.Location = new Point(138, 83);
            this.lblFx.Name = "lblFx";
            this.lblFx.Size = new Size(18, 20);
            this.lblFx.TabIndex = 18;
            this.lblFx.Text = "fx";
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.Font = new Font("Verdana", 10.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblApplicationName.Location = new Point(64, 83);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new Size(392, 15);
            this.lblApplicationName.TabIndex = 19;
            this.lblApplicationName.Text = "ProSystem    Document";
            // 
            // frmReminder
            // 
            this.AutoScaleBaseSize = new Size(6, 14);
            this.BackColor = Color.FromArgb(214, 231, 255);
            this.ClientSize = new Size(466, 176);
            this.Controls.Add(this.lblFx);
            this.Controls.Add(this.lblApplicationName);
            this.Controls.Add(this.PictureBox1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.Panel2);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReminder";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Reminder";
            this.Panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#region Windows Form Designer generated fields

        private SimpleButton _cmdOK;
		internal virtual SimpleButton cmdOK 
		{
			get
			{
				return _cmdOK;
			}
			// Moves the Click handler from the old button to the new one, so cmdOK_Click stays
			// attached exactly once. Synchronized locks on this instance during the swap.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_cmdOK != null)
				{
                    _cmdOK.Click -= new System.EventHandler(this.cmdOK_Click);
				}
				_cmdOK = value;
				if (_cmdOK != null)
				{
                    _cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
				}
			}
		}

		private Label _Label1;
		internal virtual Label Label1
		{
			get
			{
				return _Label1;
			}
			// The null checks here attach no handlers, so this is a plain wrapper over the backing
			// field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label1 != null)
				{
				}
				_Label1 = value;
				if (_Label1 != null)
				{
				}
			}
		}

		private Label _lblApplicationName;
		internal virtual Label lblApplicationName
		{
			get
			{
				return _lblApplicationName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_lblApplicationName != null)
				{
				}
				_lblApplicationName = value;
				if (_lblApplicationName != null)
				{
				}
			}
		}

		private Panel _Panel2;
		internal virtual Panel Panel2
		{
			get
			{
				return _Panel2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Panel2 != null)
				{
				}
				_Panel2 = value;
				if (_Panel2 != null)
				{
				}
			}
		}

		private Label _Label2;
		internal virtual Label Label2
		{
			get
			{
				return _Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label2 != null)
				{
				}
				_Label2 = value;
				if (_Label2 != null)
				{
				}
			}
		}

		private Label _lblFx;
		internal virtual Label lblFx
		{
			get
			{
				return _lblFx;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_lblFx != null)
				{
				}
				_lblFx = value;
				if (_lblFx != null)
				{
				}
			}
		}

		private PictureBox _PictureBox1;
        internal virtual PictureBox PictureBox1
		{
			get
			{
				return _PictureBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_PictureBox1 != null)
				{
				}
				_PictureBox1 = value;
				if (_PictureBox1 != null)
				{
				}
			}
		}
		#endregion

		/// <summary>
		/// Close also ends a window opened with Show, which the DialogResult alone would not close.
		/// </summary>
		private void cmdOK_Click( object sender, EventArgs e )
		{
			this.Close();
		}
	}
}
