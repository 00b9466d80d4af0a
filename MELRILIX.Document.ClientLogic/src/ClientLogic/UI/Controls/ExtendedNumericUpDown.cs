using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Numeric up-down that can enforce Minimum/Maximum on typed text with a message box and cap
    /// the number of characters the inner text box accepts.
    /// </summary>
    internal class ExtendedNumericUpDown : NumericUpDown
    {
        private string _limitRangeMessage = string.Empty;
        private bool _limitRange = false;
        private bool _defaultRangeMessage = false;
        private int _maxDigitLength = -1;

        /// <summary>
        /// Gets or sets the maximum allowed text/digit length the textbox. If set to -1, the built-in max length property will be used.
        /// </summary>
        [Category("Behavior"), Description("Maximum allowed text/digit length the textbox."), DefaultValue(-1)]
        public int MaxDigitLength
        {
            get { return _maxDigitLength; }
            set { _maxDigitLength = value; }
        }

        /// <summary>
        /// Gets or sets whether the typed value must be within the Minimum/Maximum range.
        /// </summary>
        [Category("Behavior"), Description("Forces typed values to stay within the Minimum and Maximum range."), DefaultValue(false)]
        public bool LimitToRange
        {
            get { return _limitRange; }
            set
            {
                _limitRange = value;
                if (value == true)
                {
                    if ((_limitRangeMessage == null) || (_limitRangeMessage == string.Empty))
                    {
                        // The default message is rebuilt from the current Minimum and Maximum
                        // whenever it is read, until a custom message is set.
                        _defaultRangeMessage = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the error message to display when the typed value exceeds the limit.
        /// </summary>
        [Category("Behavior"), Description("Error message when the typed value exceeds the limit."), DefaultValue("")]
        public string LimitRangeMessage
        {
            get { return _defaultRangeMessage ? "The value must be between " + Minimum + " and " + Maximum : _limitRangeMessage; }
            set { _limitRangeMessage = value; _defaultRangeMessage = false; }
        }

        //Override the validating method so we can validate the text entered
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Text that is not a number goes to the catch below and is rejected, whether or
                // not the range is limited.
                decimal Value = decimal.Parse(this.Text);
                if (_limitRange && (Value < Minimum || Value > Maximum))
                {
                    e.Cancel = true;
                    MessageBox.Show(LimitRangeMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                e.Cancel = true;
                MessageBox.Show(LimitRangeMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Resets the displayed text to the control's current Value, so rejected input is
            // replaced by the last accepted value.
            this.Text = this.Value.ToString();
            base.OnValidating(e);
        }

        //Override this method to set MaxLength property of the textbox
        protected override void OnHandleCreated(EventArgs e)
        {
            // The inner controls exist only after the handle is created, so the base call must run
            // first.
            base.OnHandleCreated(e);
            try
            {
                // -1 means the inner text box keeps its own MaxLength; any value from 0 upward
                // replaces it.
                if (_maxDigitLength > -1)
                {
                    (this.Controls[1] as TextBox).MaxLength = _maxDigitLength;
                }
            }
            catch { }
        }
    }
}
