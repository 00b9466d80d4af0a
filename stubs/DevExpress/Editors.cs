// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// the stand-alone editors (user control, button, check box, date and lookup editors).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A UserControl whose Appearance colours and font are applied to it.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        private void ApplyAppearance()
        {
            BackColor = Appearance.GetBackColor(BackColor);
            ForeColor = Appearance.GetForeColor(ForeColor);
            Font = Appearance.GetFont(Font);
        }
    }

    /// <summary>A Button whose Appearance colours and font are applied to it.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        private void ApplyAppearance()
        {
            if (Appearance.Options.UseBackColor)
            {
                UseVisualStyleBackColor = false;
                BackColor = Appearance.GetBackColor(BackColor);
            }
            ForeColor = Appearance.GetForeColor(ForeColor);
            Font = Appearance.GetFont(Font);
        }
    }

    /// <summary>A CheckBox; with the UserDefined style it shows PictureChecked/PictureUnchecked instead of a box.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties.Changed += (s, e) => ApplyProperties();
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        protected override void OnCheckedChanged(EventArgs e)
        {
            ApplyProperties();
            base.OnCheckedChanged(e);
        }

        private void ApplyProperties()
        {
            Text = Properties.Caption;
            bool pictures = Properties.CheckStyle == CheckStyles.UserDefined;
            Appearance = pictures ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal;
            FlatStyle = pictures ? FlatStyle.Flat : FlatStyle.Standard;
            FlatAppearance.BorderSize = 0;
            Image = pictures ? (Checked ? Properties.PictureChecked : Properties.PictureUnchecked) : null;
            ImageAlign = ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>A DateTimePicker with a nullable EditValue; a null value shows an empty box.</summary>
    public class DateEdit : DateTimePicker
    {
        private object editValue;
        private bool showing;

        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
            ShowValue();
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        [Browsable(false), DefaultValue(null)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The value as a date; DateTime.MinValue when the value is null.</summary>
        [Browsable(false)]
        public System.DateTime DateTime
        {
            get => editValue is System.DateTime ? (System.DateTime)editValue : System.DateTime.MinValue;
            set => EditValue = value;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (!showing)
                EditValue = Value;
        }

        private void ShowValue()
        {
            showing = true;
            try
            {
                if (editValue is System.DateTime)
                {
                    System.DateTime date = (System.DateTime)editValue;
                    Value = date < MinDate ? MinDate : date > MaxDate ? MaxDate : date;
                    Format = DateTimePickerFormat.Short;
                }
                else
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = " ";
                }
            }
            finally
            {
                showing = false;
            }
        }
    }

    /// <summary>
    /// A ComboBox over Properties.DataSource: the list shows DisplayMember, EditValue is the
    /// ValueMember of the chosen entry, and NullText is shown while EditValue is null or not in
    /// the list. Typing completes from the list; text that matches no entry is undone when the
    /// box is left, and clearing the text clears the value.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        private object editValue;
        private string shownText = "";
        private bool showing, itemsStale = true, reloadPosted;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
            Properties.Changed += Properties_Changed;
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        [Browsable(false), DefaultValue(null)]
        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Clears the value.</summary>
        public void Reset()
        {
            EditValue = null;
        }

        /// <summary>Reads the list again and repaints. (Mono's ComboBox also calls this itself.)</summary>
        public override void Refresh()
        {
            if (!showing)
            {
                itemsStale = true;
                ShowValue();
            }
            base.Refresh();
        }

        protected override void OnDropDown(EventArgs e)
        {
            ShowValue();
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!showing && SelectedIndex >= 0)
                EditValue = ((LookUpItem)SelectedItem).Value;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
                CommitText();
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            CommitText();
            base.OnValidating(e);
        }

        /// <summary>Takes typed text: the entry with that text, null for empty text, else the old value.</summary>
        private void CommitText()
        {
            if (Text == shownText)
                return;
            string text = Text.Trim();
            foreach (LookUpItem item in Items)
            {
                if (string.Equals(item.Text, text, StringComparison.CurrentCultureIgnoreCase))
                {
                    EditValue = item.Value;
                    ShowValue();
                    return;
                }
            }
            if (text.Length == 0 && Properties.AllowNullInput != DefaultBoolean.False)
                EditValue = null;
            ShowValue();
        }

        /// <summary>List changes come in bursts (one per row); the items are read again once, later.</summary>
        private void Properties_Changed(object sender, EventArgs e)
        {
            itemsStale = true;
            if (!IsHandleCreated)
                return;
            if (!reloadPosted)
            {
                reloadPosted = true;
                BeginInvoke((Action)(() => { reloadPosted = false; ShowValue(); }));
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowValue();
        }

        private void ShowValue()
        {
            if (showing)
                return;
            showing = true;
            try
            {
                if (itemsStale)
                {
                    itemsStale = false;
                    BeginUpdate();
                    Items.Clear();
                    Items.AddRange(Properties.GetItems().ToArray());
                    EndUpdate();
                }
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++)
                {
                    if (RepositoryItem.ValuesEqual(((LookUpItem)Items[i]).Value, editValue))
                        index = i;
                }
                SelectedIndex = index;
                if (index < 0)
                    Text = Properties.NullText;
                shownText = Text;
            }
            finally
            {
                showing = false;
            }
        }
    }
}
