using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELRILIX.Document.ClientLogic
{
	/// <summary>
	/// The progress dialog is used to show the progress of long tasks.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		#region Private Members

		/// <summary>
		/// Variable to store handle of the active progress dialog.
		/// </summary>
		private static IntPtr activeFormHandle;

		/// <summary>
		/// Designer variable
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The progress level of the task.
        /// </summary>
        public System.Windows.Forms.ProgressBar DialogProgressBar;

		/// <summary>
		/// Label showing progress
		/// </summary>
        public System.Windows.Forms.Label ProgressDialogLabel;

		#endregion

		#region Public Members

		/// <summary>
		/// Gets the active handle for the progress dialog.
		/// </summary>
		public static IntPtr ActiveFormHandle
		{
			get
			{
				// IntPtr.Zero until any ProgressDialog has created its window handle.
				return activeFormHandle;
			}
		}

		#endregion



		#region Public & Protected Methods

		/// <summary>
		/// Contructor just calls InitializeComponent() as set up from the designer.
		/// </summary>
		public ProgressDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Destroys the instance of the form and any object lifetime assocaited 
		/// with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here. When disposing
			// is false (finalizer path), managed objects must not be touched.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Disposes the child controls and destroys the window handle.
			base.Dispose(disposing);
		}

		#endregion



		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DialogProgressBar = new System.Windows.Forms.ProgressBar();
            this.ProgressDialogLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // DialogProgressBar
            // 
            this.DialogProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DialogProgressBar.Location = new System.Drawing.Point(0, 50);
            this.DialogProgressBar.Name = "DialogProgressBar";
            this.DialogProgressBar.Size = new System.Drawing.Size(372, 23);
            this.DialogProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.DialogProgressBar.TabIndex = 0;
            // 
            // ProgressDialogLabel
            // 
            this.ProgressDialogLabel.AutoSize = true;
            this.ProgressDialogLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProgressDialogLabel.Location = new System.Drawing.Point(0, 0);
            this.ProgressDialogLabel.MaximumSize = new System.Drawing.Size(360, 0);
            this.ProgressDialogLabel.Name = "ProgressDialogLabel";
            this.ProgressDialogLabel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ProgressDialogLabel.Size = new System.Drawing.Size(61, 23);
            this.ProgressDialogLabel.TabIndex = 1;
            this.ProgressDialogLabel.Text = "Dialog Text";
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 73);
            this.Controls.Add(this.DialogProgressBar);
            this.Controls.Add(this.ProgressDialogLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ProSystem fx Document";
            this.TopMost = true;
            this.HandleCreated += new System.EventHandler(this.ProgressDialog_HandleCreated);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region Event Handlers

		/// <summary>
		/// Stores the form handle when the progress dialog is created.
		/// </summary>
		/// <param name="sender">Progress dialog.</param>
		/// <param name="e">Event arguments.</param>
		private void ProgressDialog_HandleCreated(object sender, EventArgs e)
		{
			// Static, so the most recently created dialog's handle wins across all instances.
			// HandleCreated also fires when Windows Forms recreates the handle, keeping this value
			// current.
			activeFormHandle = this.Handle;
		}

		#endregion
	}
}
