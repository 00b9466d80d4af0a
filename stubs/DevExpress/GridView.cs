// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// the grid view, which binds its grid control's DataGridView and gives the row-handle API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Shows the grid control's data in its DataGridView. A DataTable source (also through a
    /// DataSet with DataMember, a DataView or a BindingSource) is shown through a DataView of the
    /// view's own, other lists through a filtered copy of the list. Row handles are the rows'
    /// positions in the grid (0 to DataRowCount - 1); the auto-filter row is -999997.
    /// </summary>
    public class GridView : BaseView
    {
        internal const int AutoFilterRowHandle = -999997;
        private const int InvalidRowHandle = int.MinValue;

        /// <summary>Shown for an image-combo value with no item (a null image shows an error cross).</summary>
        private static readonly Image NoImage = new Bitmap(1, 1);

        private readonly Dictionary<GridColumn, object> filterValues = new Dictionary<GridColumn, object>();
        private readonly List<BindingSource> hookedSources = new List<BindingSource>();
        private DataView dataView;
        private IList sourceList;
        private FilteredList filteredList;
        private PropertyDescriptorCollection properties;
        private int dataUpdateCount, updateCount;
        private bool filterRowFocused, layoutPosted;
        private string searchText = "";
        private DateTime lastSearchKey;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Appearance.Changed += (s, e) => ApplySettings();
            OptionsCustomization.Changed += (s, e) => ApplySettings();
            OptionsSelection.Changed += (s, e) => ApplySettings();
            OptionsView.Changed += (s, e) => ApplySettings();
        }

        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;

        /// <summary>Raised after the user resized, moved or sorted columns.</summary>
        public event EventHandler Layout;

        #region Settings

        public GridColumnCollection Columns { get; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        /// <summary>
        /// OptionsMenu and this view's OptionsFilter are only stored and read by nothing here, so
        /// no column header menu is shown; the suite's view opens one by default on a right-click
        /// on a column header.
        /// </summary>
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        private BorderStyles borderStyle;

        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; ApplySettings(); } }
        /// <summary>
        /// Only stored: ApplyFilter never reads it, so setting it to false keeps the auto-filter
        /// conditions in force, whereas in the suite false suspends the view's active filter.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;
        /// <summary>
        /// These settings down to ViewCaption are only stored and read by nothing here, so the view
        /// has no grouping, group panel, preview section, view caption or scroll tips, all of which
        /// the suite's view provides from them.
        /// </summary>
        public string ChildGridLevelName { get; set; } = "";
        public Rectangle CustomizationFormBounds { get; set; }
        public string GroupFormat { get; set; } = "";
        public string GroupPanelText { get; set; } = "";
        public object Images { get; set; }
        public string NewItemRowText { get; set; } = "";
        public string PaintStyleName { get; set; } = "";
        public string PreviewFieldName { get; set; } = "";
        public string VertScrollTipFieldName { get; set; } = "";
        public string ViewCaption { get; set; } = "";

        #endregion

        #region Rows, cells and focus

        public int DataRowCount => Grid != null ? Grid.Rows.Count : 0;

        public int SelectedRowsCount => Grid != null ? Grid.SelectedRows.Count : 0;

        public int FocusedRowHandle
        {
            get
            {
                if (filterRowFocused)
                    return AutoFilterRowHandle;
                return Grid != null && Grid.CurrentCell != null ? Grid.CurrentCell.RowIndex : InvalidRowHandle;
            }
            set
            {
                if (Grid == null)
                    return;
                if (value == AutoFilterRowHandle)
                {
                    filterRowFocused = true;
                    GridControl.FilterRow.FocusEditor(null);
                }
                else if (IsDataRow(value))
                {
                    filterRowFocused = false;
                    DataGridViewColumn column = Grid.CurrentCell != null ? Grid.CurrentCell.OwningColumn
                        : Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    if (column != null)
                        Grid.CurrentCell = Grid.Rows[value].Cells[column.Index];
                }
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (filterRowFocused)
                    return GridControl.FilterRow.FocusedColumn;
                return Grid != null && Grid.CurrentCell != null ? Grid.CurrentCell.OwningColumn.Tag as GridColumn : null;
            }
            set
            {
                if (Grid == null || value == null)
                    return;
                if (filterRowFocused)
                    GridControl.FilterRow.FocusEditor(value);
                else if (Grid.CurrentCell != null && value.GridViewColumn != null && value.GridViewColumn.Visible)
                    Grid.CurrentCell = Grid.Rows[Grid.CurrentCell.RowIndex].Cells[value.GridViewColumn.Index];
            }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRow(rowHandle) || (rowHandle == AutoFilterRowHandle && OptionsView.ShowAutoFilterRow);
        }

        /// <summary>The DataRow shown in a row, or null (no row, or a list that is not a table).</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView rowView = GetRowObject(rowHandle) as DataRowView;
            return rowView != null ? rowView.Row : null;
        }

        /// <summary>The row's position in the data source itself, whatever the sorting and filtering; -1 if none.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            object row = GetRowObject(rowHandle);
            if (row == null)
                return -1;
            DataRowView rowView = row as DataRowView;
            return rowView != null ? rowView.Row.Table.Rows.IndexOf(rowView.Row) : sourceList.IndexOf(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null)
                return null;
            if (rowHandle == AutoFilterRowHandle)
                return GetFilterRowValue(column);
            object row = GetRowObject(rowHandle);
            PropertyDescriptor property = FindProperty(column.FieldName);
            return row != null && property != null ? property.GetValue(row) : null;
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null)
                return "";
            object value = GetRowCellValue(rowHandle, column);
            return column.ColumnEdit != null && rowHandle != AutoFilterRowHandle
                ? column.ColumnEdit.GetDisplayText(value) : RepositoryItem.FormatValue(value);
        }

        /// <summary>Sets a cell; in the auto-filter row this sets the column's filter.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn column = Columns[fieldName];
            if (rowHandle == AutoFilterRowHandle)
            {
                if (column != null && GridControl != null)
                {
                    SetFilterRowValue(column, value);
                    GridControl.FilterRow.ShowValue(column);
                }
                return;
            }
            object row = GetRowObject(rowHandle);
            PropertyDescriptor property = FindProperty(fieldName);
            if (row == null || property == null)
                return;
            if (row is DataRowView)
                ((DataRowView)row).Row[property.Name] = value ?? DBNull.Value;
            else
                property.SetValue(row, value);
            Grid.InvalidateRow(rowHandle);
        }

        /// <summary>The selected rows' handles, in row order.</summary>
        public int[] GetSelectedRows()
        {
            if (Grid == null)
                return new int[0];
            return Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>Adds a row to the selection.</summary>
        public void SelectRow(int rowHandle)
        {
            if (IsDataRow(rowHandle))
                Grid.Rows[rowHandle].Selected = true;
        }

        /// <summary>Deletes the selected rows from the data source (table rows are marked deleted).</summary>
        public void DeleteSelectedRows()
        {
            List<object> rows = GetSelectedRows().Select(GetRowObject).ToList();
            foreach (object row in rows)
            {
                if (row is DataRowView)
                    ((DataRowView)row).Row.Delete();
                else if (!sourceList.IsReadOnly && !sourceList.IsFixedSize)
                    sourceList.Remove(row);
            }
            if (filteredList != null)
                ApplyFilter();
        }

        /// <summary>Writes the editor's value into the row and ends the row's edit.</summary>
        public void UpdateCurrentRow()
        {
            if (Grid == null || Grid.DataSource == null)
                return;
            Grid.EndEdit();
            CurrencyManager manager = Grid.BindingContext[Grid.DataSource] as CurrencyManager;
            if (manager != null && manager.Count > 0)
                manager.EndCurrentEdit();
        }

        public void CloseEditor()
        {
            Grid?.EndEdit();
        }

        /// <summary>What lies under a point given in the grid control's coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            if (Grid == null)
                return new GridHitInfo(point, InvalidRowHandle);
            if (GridControl.FilterRow.Visible && GridControl.FilterRow.Bounds.Contains(point))
                return new GridHitInfo(point, AutoFilterRowHandle);
            DataGridView.HitTestInfo hit = Grid.HitTest(point.X - Grid.Left, point.Y - Grid.Top);
            return new GridHitInfo(point, hit.RowIndex >= 0 ? hit.RowIndex : InvalidRowHandle);
        }

        #endregion

        #region Data updates and binding

        /// <summary>Stops showing the data until EndDataUpdate, so the source can change in bulk.</summary>
        public void BeginDataUpdate()
        {
            if (dataUpdateCount++ == 0 && Grid != null)
                Grid.DataSource = null;
        }

        public void EndDataUpdate()
        {
            if (dataUpdateCount > 0 && --dataUpdateCount == 0)
                Rebind();
        }

        /// <summary>Shows the source's current content again.</summary>
        public void RefreshData()
        {
            if (Grid == null || dataUpdateCount > 0)
                return;
            if (filteredList != null)
                ApplyFilter();
            else
                Grid.Invalidate();
        }

        public override void PopulateColumns()
        {
            if (properties == null)
                return;
            Columns.Clear();
            int index = 0;
            var columns = new List<GridColumn>();
            foreach (PropertyDescriptor property in properties)
            {
                if (!property.IsBrowsable || IsChildList(property.PropertyType))
                    continue;
                columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, Name = "col" + property.Name, VisibleIndex = index++ });
            }
            Columns.AddRange(columns.ToArray());
        }

        internal override void OnGridControlChanged()
        {
            Rebind();
        }

        protected override void OnLoaded()
        {
            NormalizeVisibleIndexes();
            Rebind();
        }

        internal void OnDataSourceChanged()
        {
            Rebind();
        }

        private DataGridView Grid => GridControl != null && GridControl.MainView == this ? GridControl.Grid : null;

        /// <summary>Finds the source's rows again; the grid's columns are built again when the source changed.</summary>
        private void Rebind()
        {
            if (Grid == null || IsLoading || dataUpdateCount > 0)
                return;
            object source = GridControl.DataSource;
            string member = GridControl.DataMember;
            HookSources(source);
            DataTable table = FindTable(source, member);
            IList list = table == null && source != null ? ListBindingHelper.GetList(source, member) as IList : null;
            bool changed = table != null ? dataView == null || dataView.Table != table : dataView != null || !ReferenceEquals(list, sourceList);
            if (changed || Grid.Columns.Count != Columns.Count)
            {
                dataView = table != null ? new DataView(table) : null;
                sourceList = (IList)dataView ?? list;
                properties = dataView != null ? ((ITypedList)dataView).GetItemProperties(null)
                    : list != null ? ListBindingHelper.GetListItemProperties(list) : null;
                filteredList = list != null ? new FilteredList(properties) : null;
                if (Columns.Count == 0)
                    PopulateColumns();
                BuildGridColumns();
            }
            ApplySettings();
            ApplyFilter();
        }

        /// <summary>The table behind a source: a DataTable, DataView, DataSet (+ member) or BindingSource over one.</summary>
        private static DataTable FindTable(object source, string member)
        {
            bool noMember = string.IsNullOrEmpty(member);
            if (source is BindingSource)
                return noMember ? FindTable(((BindingSource)source).DataSource, ((BindingSource)source).DataMember) : null;
            if (source is DataView)
                return noMember ? ((DataView)source).Table : null;
            if (source is DataTable)
                return noMember ? (DataTable)source : null;
            DataSet dataSet = source as DataSet;
            if (dataSet == null)
                return null;
            if (noMember)
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
            return dataSet.Tables.Contains(member) ? dataSet.Tables[member] : null;
        }

        /// <summary>Follows the BindingSources of a source, so a change of what they point at binds again.</summary>
        private void HookSources(object source)
        {
            foreach (BindingSource hooked in hookedSources)
            {
                hooked.DataSourceChanged -= Source_Changed;
                hooked.DataMemberChanged -= Source_Changed;
                hooked.ListChanged -= Source_ListChanged;
            }
            hookedSources.Clear();
            for (BindingSource bindingSource = source as BindingSource; bindingSource != null; bindingSource = bindingSource.DataSource as BindingSource)
            {
                bindingSource.DataSourceChanged += Source_Changed;
                bindingSource.DataMemberChanged += Source_Changed;
                bindingSource.ListChanged += Source_ListChanged;
                hookedSources.Add(bindingSource);
            }
        }

        private void Source_Changed(object sender, EventArgs e)
        {
            Rebind();
        }

        private void Source_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
                Rebind();
        }

        private void ConnectGrid()
        {
            object shown = (object)dataView ?? filteredList;
            if (Grid.DataSource != shown || filteredList != null)
            {
                Grid.DataSource = null;
                Grid.DataSource = shown;
            }
        }

        private object GetRowObject(int rowHandle)
        {
            return IsDataRow(rowHandle) ? Grid.Rows[rowHandle].DataBoundItem : null;
        }

        private bool IsDataRow(int rowHandle)
        {
            return Grid != null && rowHandle >= 0 && rowHandle < Grid.Rows.Count;
        }

        private PropertyDescriptor FindProperty(string name)
        {
            if (properties == null || string.IsNullOrEmpty(name))
                return null;
            return properties.Find(name, false) ?? properties.Find(name, true);
        }

        private static bool IsChildList(Type type)
        {
            return typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string) && type != typeof(byte[]);
        }

        /// <summary>The rows of a list that is not a table, as far as they pass the filter.</summary>
        private sealed class FilteredList : List<object>, ITypedList
        {
            private readonly PropertyDescriptorCollection properties;

            public FilteredList(PropertyDescriptorCollection properties)
            {
                this.properties = properties;
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                return properties;
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return "";
            }
        }

        #endregion

        #region Auto-filter row

        /// <summary>Sets a column's filter (null or empty clears it) and filters the rows.</summary>
        protected internal virtual void SetFilterRowValue(GridColumn column, object value)
        {
            if (column == null)
                return;
            if (value == null || value == DBNull.Value || (value as string) == "")
                filterValues.Remove(column);
            else
                filterValues[column] = value;
            ApplyFilter();
        }

        /// <summary>The column's filter value, shown in the auto-filter row.</summary>
        protected internal virtual object GetFilterRowValue(GridColumn column)
        {
            object value;
            return column != null && filterValues.TryGetValue(column, out value) ? value : null;
        }

        internal void OnFilterEditorEnter()
        {
            filterRowFocused = true;
        }

        private void ApplyFilter()
        {
            if (Grid == null || IsLoading || dataUpdateCount > 0)
                return;
            List<KeyValuePair<GridColumn, object>> conditions = filterValues
                .Where(c => Columns.Contains(c.Key) && FindProperty(c.Key.FieldName) != null).ToList();
            if (dataView != null)
            {
                string filter = string.Join(" AND ", conditions.Select(c => RowFilterFor(c.Key, c.Value)));
                try
                {
                    dataView.RowFilter = filter;
                }
                catch (Exception)
                {
                    dataView.RowFilter = "";
                }
            }
            else if (filteredList != null)
            {
                filteredList.Clear();
                foreach (object row in sourceList)
                {
                    if (conditions.All(c => Matches(RepositoryItem.FormatValue(FindProperty(c.Key.FieldName).GetValue(row)), c.Key, c.Value)))
                        filteredList.Add(row);
                }
            }
            ConnectGrid();
        }

        private static bool Matches(string text, GridColumn column, object value)
        {
            string pattern = Convert.ToString(value, CultureInfo.CurrentCulture);
            if (column.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Equals)
                return string.Equals(text, pattern, StringComparison.CurrentCultureIgnoreCase);
            return pattern.StartsWith("%")
                ? text.IndexOf(pattern.TrimStart('%'), StringComparison.CurrentCultureIgnoreCase) >= 0
                : text.StartsWith(pattern, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>A DataView filter for one column: LIKE 'text%' ('%text%' for a leading "%"), or = 'text'.</summary>
        private string RowFilterFor(GridColumn column, object value)
        {
            PropertyDescriptor property = FindProperty(column.FieldName);
            string field = "[" + property.Name.Replace("]", "\\]") + "]";
            if (property.PropertyType != typeof(string))
                field = "Convert(" + field + ", 'System.String')";
            string pattern = Convert.ToString(value, CultureInfo.CurrentCulture);
            if (column.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Equals)
                return field + " = '" + pattern.Replace("'", "''") + "'";
            var like = new StringBuilder(pattern.StartsWith("%") ? "%" : "");
            foreach (char c in pattern.TrimStart('%'))
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    like.Append('[').Append(c).Append(']');
                else
                    like.Append(c == '\'' ? "''" : c.ToString());
            }
            return field + " LIKE '" + like + "%'";
        }

        #endregion

        #region Columns and layout

        /// <summary>Writes the columns' order, width and visibility to an XML file of this stand-in's own format.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            using (XmlWriter writer = XmlWriter.Create(xmlFile, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("GridLayout");
                foreach (GridColumn column in Columns)
                {
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("Name", column.Name);
                    writer.WriteAttributeString("FieldName", column.FieldName);
                    writer.WriteAttributeString("VisibleIndex", column.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Width", column.Width.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>Reads a file written by SaveLayoutToXml; columns are found by Name, else by FieldName.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            var document = new XmlDocument();
            document.Load(xmlFile);
            if (document.DocumentElement == null || document.DocumentElement.Name != "GridLayout")
                return;
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Column"))
            {
                string name = element.GetAttribute("Name");
                GridColumn column = Columns.FirstOrDefault(c => name.Length > 0 && c.Name == name) ?? Columns[element.GetAttribute("FieldName")];
                int visibleIndex, width;
                if (column == null)
                    continue;
                if (int.TryParse(element.GetAttribute("VisibleIndex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out visibleIndex))
                    column.visibleIndex = visibleIndex < 0 ? -1 : visibleIndex;
                if (int.TryParse(element.GetAttribute("Width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out width) && width > 0)
                    column.width = width;
            }
            NormalizeVisibleIndexes();
            ApplyColumns();
        }

        /// <summary>Shows a column at a position (a negative one hides it); the shown columns are numbered 0, 1, ...</summary>
        internal void SetVisibleIndex(GridColumn column, int index)
        {
            if (IsLoading)
            {
                column.visibleIndex = index;
                return;
            }
            List<GridColumn> shown = Columns.Where(c => c != column && c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            column.visibleIndex = -1;
            if (index >= 0)
                shown.Insert(Math.Min(index, shown.Count), column);
            for (int i = 0; i < shown.Count; i++)
                shown[i].visibleIndex = i;
            ApplyColumns();
        }

        internal void OnColumnChanged(GridColumn column, bool rebuild)
        {
            if (rebuild)
                BuildGridColumns();
            else
                ApplyColumns();
        }

        internal void OnColumnsChanged()
        {
            if (IsLoading)
                return;
            foreach (GridColumn removed in filterValues.Keys.Where(c => !Columns.Contains(c)).ToList())
                filterValues.Remove(removed);
            NormalizeVisibleIndexes();
            BuildGridColumns();
        }

        private void NormalizeVisibleIndexes()
        {
            List<GridColumn> shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            for (int i = 0; i < shown.Count; i++)
                shown[i].visibleIndex = i;
        }

        /// <summary>
        /// Makes one DataGridView column per grid column, in display order (the order is not set
        /// through DisplayIndex, which Mono's grid does not shift like .NET's); the column's kind
        /// follows its editor and the field's type.
        /// </summary>
        private void BuildGridColumns()
        {
            if (Grid == null || IsLoading)
                return;
            updateCount++;
            object shown = Grid.DataSource;
            try
            {
                Grid.DataSource = null;
                Grid.Columns.Clear();
                foreach (GridColumn column in DisplayOrder())
                {
                    PropertyDescriptor property = FindProperty(column.FieldName);
                    Type type = property != null ? Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType : null;
                    RepositoryItemHyperLinkEdit link = column.ColumnEdit as RepositoryItemHyperLinkEdit;
                    DataGridViewColumn gridColumn;
                    if (column.ColumnEdit is RepositoryItemImageComboBox)
                        gridColumn = new DataGridViewImageColumn { DefaultCellStyle = { NullValue = NoImage } };
                    else if (link != null)
                        gridColumn = new DataGridViewLinkColumn();
                    else if (column.ColumnEdit == null && type == typeof(bool))
                        gridColumn = new DataGridViewCheckBoxColumn();
                    else
                        gridColumn = new DataGridViewTextBoxColumn();
                    if (type == typeof(DateTime))
                        gridColumn.DefaultCellStyle.Format = "d";
                    gridColumn.DataPropertyName = column.FieldName;
                    gridColumn.Name = column.Name.Length > 0 ? column.Name : column.FieldName;
                    gridColumn.Tag = column;
                    column.GridViewColumn = gridColumn;
                    Grid.Columns.Add(gridColumn);
                    if (link != null)
                    {
                        // Set once in the grid: Mono's link column needs its grid for these.
                        ((DataGridViewLinkColumn)gridColumn).TrackVisitedState = false;
                        ((DataGridViewLinkColumn)gridColumn).Text = link.Caption;
                        ((DataGridViewLinkColumn)gridColumn).UseColumnTextForLinkValue = link.Caption.Length > 0;
                    }
                    if (column.ColumnEdit != null)
                    {
                        column.ColumnEdit.Changed -= ColumnEdit_Changed;
                        column.ColumnEdit.Changed += ColumnEdit_Changed;
                    }
                }
            }
            finally
            {
                Grid.DataSource = shown;
                updateCount--;
            }
            GridControl.FilterRow.Rebuild();
            ApplyColumns(false);
        }

        /// <summary>The shown columns by VisibleIndex, then the hidden ones.</summary>
        private List<GridColumn> DisplayOrder()
        {
            return Columns.OrderBy(c => c.Visible ? c.VisibleIndex : int.MaxValue).ToList();
        }

        private void ColumnEdit_Changed(object sender, EventArgs e)
        {
            Grid?.Invalidate();
        }

        /// <summary>Applies the columns' captions, widths, options and visibility; a changed order builds the grid's columns again.</summary>
        private void ApplyColumns(bool reorder = true)
        {
            if (Grid == null || IsLoading)
                return;
            updateCount++;
            try
            {
                foreach (GridColumn column in Columns.Where(c => c.GridViewColumn != null))
                {
                    DataGridViewColumn gridColumn = column.GridViewColumn;
                    gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.GetCaption() : "";
                    gridColumn.Width = Math.Max(column.Width, gridColumn.MinimumWidth);
                    gridColumn.Visible = column.Visible;
                    gridColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                    gridColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    // Column sorting is offered only when the source is a table shown through the
                    // view's DataView; any other list gets unsortable columns, whereas the suite's
                    // grid sorts any bound list.
                    gridColumn.SortMode = dataView != null && column.OptionsColumn.AllowSort != DefaultBoolean.False
                        ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                }
            }
            finally
            {
                updateCount--;
            }
            IEnumerable<DataGridViewColumn> order = Grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex);
            if (reorder && !DisplayOrder().Select(c => c.GridViewColumn).SequenceEqual(order))
                BuildGridColumns();
            else
                GridControl.FilterRow.Arrange();
        }

        /// <summary>Applies the view's options and colours to the grid.</summary>
        private void ApplySettings()
        {
            DataGridView grid = Grid;
            if (grid == null)
                return;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            grid.BorderStyle = BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            GridControl.FilterRow.Visible = OptionsView.ShowAutoFilterRow;

            GridViewAppearances a = Appearance;
            grid.BackgroundColor = a.Empty.GetBackColor(SystemColors.Window);
            grid.GridColor = a.HorzLine.GetBackColor(SystemColors.ControlLight);
            grid.DefaultCellStyle.BackColor = a.Row.GetBackColor(SystemColors.Window);
            grid.DefaultCellStyle.ForeColor = a.Row.GetForeColor(SystemColors.WindowText);
            if (a.Row.Options.UseFont && a.Row.Font != null)
                grid.DefaultCellStyle.Font = a.Row.Font;
            AppearanceObject selected = a.SelectedRow.Options.UseBackColor ? a.SelectedRow : a.FocusedRow;
            grid.DefaultCellStyle.SelectionBackColor = selected.GetBackColor(SystemColors.Highlight);
            grid.DefaultCellStyle.SelectionForeColor = selected.GetForeColor(SystemColors.HighlightText);
            // Rows 0, 2, 4 ... take EvenRow, rows 1, 3, 5 ... OddRow (the grid's "alternating" rows).
            grid.RowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceEvenRow ? a.EvenRow.GetBackColor(Color.Empty) : Color.Empty;
            grid.RowsDefaultCellStyle.ForeColor = OptionsView.EnableAppearanceEvenRow ? a.EvenRow.GetForeColor(Color.Empty) : Color.Empty;
            grid.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceOddRow ? a.OddRow.GetBackColor(Color.Empty) : Color.Empty;
            grid.AlternatingRowsDefaultCellStyle.ForeColor = OptionsView.EnableAppearanceOddRow ? a.OddRow.GetForeColor(Color.Empty) : Color.Empty;
        }

        #endregion

        #region Grid events (called by the grid control)

        internal void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = e.ColumnIndex >= 0 ? Grid.Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (column == null || column.ColumnEdit == null || e.RowIndex < 0)
                return;
            RepositoryItemImageComboBox imageCombo = column.ColumnEdit as RepositoryItemImageComboBox;
            if (imageCombo != null)
                e.Value = imageCombo.GetImage(e.Value) ?? NoImage;
            else if (column.ColumnEdit is RepositoryItemLookUpEdit)
                e.Value = column.ColumnEdit.GetDisplayText(e.Value);
            else
                return;
            e.FormattingApplied = true;
        }

        internal void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            GridColumn column = e.ColumnIndex >= 0 && e.RowIndex >= 0 ? Grid.Columns[e.ColumnIndex].Tag as GridColumn : null;
            RepositoryItemHyperLinkEdit link = column != null ? column.ColumnEdit as RepositoryItemHyperLinkEdit : null;
            link?.RaiseClick(GridControl);
        }

        /// <summary>A ticked check box is written to the row at once, not when the cell is left.</summary>
        internal void OnCurrentCellDirtyStateChanged()
        {
            if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell)
                Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        internal void OnGridColumnWidthChanged(DataGridViewColumn gridColumn)
        {
            GridColumn column = gridColumn.Tag as GridColumn;
            if (updateCount > 0 || column == null)
                return;
            column.width = gridColumn.Width;
            OnGridLayoutChanged();
        }

        internal void OnGridColumnOrderChanged()
        {
            if (updateCount > 0)
                return;
            List<GridColumn> shown = Columns.Where(c => c.GridViewColumn != null && c.GridViewColumn.Visible)
                .OrderBy(c => c.GridViewColumn.DisplayIndex).ToList();
            for (int i = 0; i < shown.Count; i++)
                shown[i].visibleIndex = i;
            OnGridLayoutChanged();
        }

        /// <summary>Raises Layout once for a burst of changes (moving a column moves several).</summary>
        internal void OnGridLayoutChanged()
        {
            if (updateCount > 0 || layoutPosted)
                return;
            GridControl.FilterRow.Arrange();
            if (!GridControl.IsHandleCreated)
            {
                Layout?.Invoke(this, EventArgs.Empty);
                return;
            }
            layoutPosted = true;
            GridControl.BeginInvoke((Action)(() =>
            {
                layoutPosted = false;
                Layout?.Invoke(this, EventArgs.Empty);
            }));
        }

        internal void OnGridEnter()
        {
            filterRowFocused = false;
        }

        /// <summary>Incremental search: typed text finds the next row whose focused cell starts with it.</summary>
        internal void OnGridKeyPress(KeyPressEventArgs e)
        {
            GridColumn column = FocusedColumn;
            if (!OptionsBehavior.AllowIncrementalSearch || char.IsControl(e.KeyChar) || column == null
                || !column.OptionsColumn.AllowIncrementalSearch || Grid.IsCurrentCellInEditMode)
                return;
            searchText = (DateTime.Now - lastSearchKey).TotalSeconds > 1 ? e.KeyChar.ToString() : searchText + e.KeyChar;
            lastSearchKey = DateTime.Now;
            for (int i = 0; i < DataRowCount; i++)
            {
                if (GetRowCellDisplayText(i, column).StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase))
                {
                    FocusedRowHandle = i;
                    e.Handled = true;
                    return;
                }
            }
        }

        internal void OnGridMouseDown(DXMouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        internal void OnGridMouseMove(DXMouseEventArgs e)
        {
            MouseMove?.Invoke(this, e);
        }

        internal void OnGridDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        #endregion
    }
}
