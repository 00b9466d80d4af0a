// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// repository items, the editor settings shared by the stand-alone editors and the grid's cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor. Changed tells the editor or grid to show them again.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Buttons.Changed += (s, e) => OnChanged();
        }

        internal event EventHandler Changed;

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            OnChanged();
        }

        /// <summary>The text a cell or editor shows for a value.</summary>
        internal virtual string GetDisplayText(object value)
        {
            return FormatValue(value);
        }

        internal static string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";
            if (value is DateTime)
                return ((DateTime)value).ToString("d", CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>Values match when equal, or when their texts are (a Guid against its string).</summary>
        internal static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null || a == DBNull.Value || b == DBNull.Value)
                return false;
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture),
                Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Cells show the image of the item whose value matches; no text.</summary>
    public class RepositoryItemImageComboBox : RepositoryItem
    {
        private ImageList smallImages;

        public RepositoryItemImageComboBox()
        {
            Items.Changed += (s, e) => OnChanged();
        }

        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();

        public ImageList SmallImages { get => smallImages; set { smallImages = value; OnChanged(); } }

        internal Image GetImage(object value)
        {
            foreach (ImageComboBoxItem item in Items)
            {
                if (ValuesEqual(item.Value, value))
                {
                    return smallImages != null && item.ImageIndex >= 0 && item.ImageIndex < smallImages.Images.Count
                        ? smallImages.Images[item.ImageIndex] : null;
                }
            }
            return null;
        }

        internal override string GetDisplayText(object value)
        {
            return "";
        }
    }

    /// <summary>A combo editor; the grid shows its cells as text.</summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
    }

    /// <summary>Settings of a date editor.</summary>
    public class RepositoryItemDateEdit : RepositoryItem
    {
    }

    /// <summary>Cells show Caption as a link; a click raises Click.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
        private string caption = "";

        public event EventHandler Click;

        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }

        internal void RaiseClick(object sender)
        {
            Click?.Invoke(sender, EventArgs.Empty);
        }
    }

    /// <summary>Settings of a check editor; UserDefined style shows the two pictures.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";
        private CheckStyles checkStyle;
        private Image pictureChecked, pictureUnchecked;

        public BorderStyles BorderStyle { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
        public CheckStyles CheckStyle { get => checkStyle; set { checkStyle = value; OnChanged(); } }
        public Image PictureChecked { get => pictureChecked; set { pictureChecked = value; OnChanged(); } }
        public Image PictureUnchecked { get => pictureUnchecked; set { pictureUnchecked = value; OnChanged(); } }
    }

    /// <summary>
    /// A lookup over a list: a value (ValueMember) is shown by the DisplayMember of the matching
    /// item, other values by NullText. Changes of the list (filter, reset, new rows) are reported
    /// through Changed.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        private object dataSource;
        private IBindingList hookedList;
        private string displayMember = "", valueMember = "", nullText = "";

        public object DataSource { get => dataSource; set { dataSource = value; HookList(); OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnChanged(); } }
        public string NullText { get => nullText; set { nullText = value ?? ""; OnChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        /// <summary>The list's entries as value/text pairs, in list order.</summary>
        internal List<LookUpItem> GetItems()
        {
            var items = new List<LookUpItem>();
            IList list = dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;
            if (list == null)
                return items;
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource);
            PropertyDescriptor valueProperty = Find(properties, valueMember);
            PropertyDescriptor displayProperty = Find(properties, displayMember);
            foreach (object row in list)
            {
                object value = valueProperty != null ? valueProperty.GetValue(row) : row;
                object text = displayProperty != null ? displayProperty.GetValue(row) : row;
                items.Add(new LookUpItem(value, FormatValue(text)));
            }
            return items;
        }

        /// <summary>The matching entry's text; NullText for null and for a value the list does not hold.</summary>
        internal override string GetDisplayText(object value)
        {
            foreach (LookUpItem item in GetItems())
            {
                if (value != null && value != DBNull.Value && ValuesEqual(item.Value, value))
                    return item.Text;
            }
            return nullText;
        }

        private static PropertyDescriptor Find(PropertyDescriptorCollection properties, string name)
        {
            if (properties == null || string.IsNullOrEmpty(name))
                return null;
            return properties.Find(name, false) ?? properties.Find(name, true);
        }

        private void HookList()
        {
            if (hookedList != null)
                hookedList.ListChanged -= List_ListChanged;
            hookedList = dataSource is IBindingList ? (IBindingList)dataSource
                : dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IBindingList;
            if (hookedList != null)
                hookedList.ListChanged += List_ListChanged;
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }
    }

    /// <summary>One entry of a lookup; the combo box shows it by ToString.</summary>
    internal sealed class LookUpItem
    {
        public LookUpItem(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; }
        public string Text { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
