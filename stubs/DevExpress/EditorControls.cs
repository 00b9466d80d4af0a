// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// editor buttons, lookup columns, image-combo items and the editor enums.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public enum BorderStyles { Default, NoBorder, Simple, Office2003 }

    public enum CheckStyles { Standard, UserDefined }

    public enum StyleIndeterminate { Grayed, Inactive }

    /// <summary>A button of a button editor; the plain controls draw their own drop-down button.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    /// <summary>A list that tells its owner when it changes, with AddRange for designer code.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        private int updateCount;

        internal event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            BeginUpdate();
            foreach (T item in items)
                Add(item);
            EndUpdate();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                OnChanged();
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged()
        {
            if (updateCount == 0)
                Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
    }

    /// <summary>A column of a lookup's drop-down list; kept, the drop-down shows DisplayMember.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType,
            string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment, ColumnSortOrder.None)
        {
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType,
            string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
            SortOrder = sortOrder;
        }

        public string FieldName { get; }
        public string Caption { get; }
        public int Width { get; }
        public FormatType FormatType { get; }
        public string FormatString { get; }
        public bool Visible { get; }
        public HorzAlignment Alignment { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
    {
    }

    /// <summary>An image-combo item: the cell whose value equals Value shows image ImageIndex.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(int imageIndex)
        {
            Value = imageIndex;
            ImageIndex = imageIndex;
        }

        public object Value { get; }
        public int ImageIndex { get; }
    }

    public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem>
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    // The code imports this namespace without using anything from it; this keeps the namespace present.
    internal static class NamespaceMarker
    {
    }
}
