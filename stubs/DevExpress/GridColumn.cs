// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// grid columns, their options and the column collection of a view.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Columns keep their settings and report each change to the view holding them, flagging
    /// FieldName and ColumnEdit changes as ones that affect the binding and caption, width and
    /// option changes as ones that do not. The column collection sets the View of each column added
    /// to it, after first taking the column out of the collection of the view it was in, and clears
    /// View on removal. It calls the view's OnColumnsChanged after each change, or once after a
    /// whole AddRange.
    /// </summary>
    public enum ColumnFilterMode { Value, DisplayText }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Like: the filter text starts the value (a leading "%" makes it "contains"); Equals: the whole value.</summary>
    public enum AutoFilterCondition { Like, Equals }

    public class OptionsColumn : BaseOptions
    {
        private bool allowEdit = true, allowSize = true, fixedWidth, readOnly, showCaption = true;
        private DefaultBoolean allowSort = DefaultBoolean.Default;

        public bool AllowEdit { get => allowEdit; set => Set(ref allowEdit, value); }
        public bool AllowSize { get => allowSize; set => Set(ref allowSize, value); }
        public DefaultBoolean AllowSort { get => allowSort; set => Set(ref allowSort, value); }
        public bool FixedWidth { get => fixedWidth; set => Set(ref fixedWidth, value); }
        public bool ReadOnly { get => readOnly; set => Set(ref readOnly, value); }
        public bool ShowCaption { get => showCaption; set => Set(ref showCaption, value); }
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter : BaseOptions
    {
        private bool allowAutoFilter = true, allowFilter = true;

        public bool AllowAutoFilter { get => allowAutoFilter; set => Set(ref allowAutoFilter, value); }
        public bool AllowFilter { get => allowFilter; set => Set(ref allowFilter, value); }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    /// <summary>
    /// A column of a grid view, bound by FieldName. A column is shown when VisibleIndex is 0 or
    /// more; setting VisibleIndex moves the column there and renumbers the others.
    /// </summary>
    public class GridColumn
    {
        private string caption = "", fieldName = "";
        private RepositoryItem columnEdit;
        internal int visibleIndex = -1;
        internal int width = 75;

        public GridColumn()
        {
            OptionsColumn.Changed += (s, e) => OnChanged(false);
            OptionsFilter.Changed += (s, e) => OnChanged(false);
        }

        public string Name { get; set; } = "";
        public ColumnFilterMode FilterMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        /// <summary>The view holding the column.</summary>
        internal GridView View { get; set; }

        /// <summary>The DataGridView column showing this column while the view is bound to a grid.</summary>
        internal DataGridViewColumn GridViewColumn { get; set; }

        public string Caption { get => caption; set { caption = value ?? ""; OnChanged(false); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; OnChanged(true); } }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; OnChanged(true); } }
        public int Width { get => width; set { width = value; OnChanged(false); } }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? int.MaxValue : -1;
            }
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                if (View != null)
                    View.SetVisibleIndex(this, value);
                else
                    visibleIndex = value;
            }
        }

        /// <summary>The header text: Caption, or FieldName when no caption is set.</summary>
        internal string GetCaption()
        {
            return caption.Length > 0 ? caption : fieldName;
        }

        public override string ToString()
        {
            return GetCaption();
        }

        private void OnChanged(bool binding)
        {
            View?.OnColumnChanged(this, binding);
        }
    }

    /// <summary>The columns of a view. The string indexer finds a column by FieldName, or gives null.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;
        private int updateCount;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn column in this)
                {
                    if (column.FieldName == fieldName)
                        return column;
                }
                foreach (GridColumn column in this)
                {
                    if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                        return column;
                }
                return null;
            }
        }

        public void AddRange(GridColumn[] columns)
        {
            updateCount++;
            try
            {
                foreach (GridColumn column in columns)
                    Add(column);
            }
            finally
            {
                updateCount--;
            }
            OnChanged();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View?.Columns.Remove(item);
            base.InsertItem(index, item);
            item.View = view;
            OnChanged();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            this[index].View = null;
            base.SetItem(index, item);
            item.View = view;
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
                column.View = null;
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (updateCount == 0)
                view.OnColumnsChanged();
        }
    }
}
