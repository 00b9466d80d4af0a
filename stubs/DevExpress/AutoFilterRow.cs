// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// the auto-filter row, a strip of text boxes above the grid, one under each shown column.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Typing in a box sets its column's filter through the view's SetFilterRowValue (at once,
    /// or on Enter/leaving the box when ImmediateUpdateAutoFilter is off); the boxes show
    /// GetFilterRowValue. The boxes follow the columns' positions as they are resized, moved
    /// and scrolled.
    /// </summary>
    internal sealed class AutoFilterRow : Panel
    {
        private readonly GridControl control;
        private readonly Dictionary<GridColumn, TextBox> editors = new Dictionary<GridColumn, TextBox>();
        private bool showing;

        public AutoFilterRow(GridControl control)
        {
            this.control = control;
            Dock = DockStyle.Top;
            Height = new TextBox().PreferredHeight;
            Visible = false;
            control.Grid.Scroll += (s, e) => Arrange();
            control.Grid.ColumnWidthChanged += (s, e) => Arrange();
            control.Grid.ColumnDisplayIndexChanged += (s, e) => Arrange();
            control.Grid.SizeChanged += (s, e) => Arrange();
            control.Grid.HandleCreated += (s, e) => Arrange();
        }

        public GridColumn FocusedColumn { get; private set; }

        private GridView View => control.MainView as GridView;

        /// <summary>Makes one box per column of the main view.</summary>
        public void Rebuild()
        {
            foreach (TextBox editor in editors.Values)
                editor.Dispose();
            editors.Clear();
            Controls.Clear();
            if (View == null)
                return;
            foreach (GridColumn column in View.Columns.Where(c => c.GridViewColumn != null))
            {
                var editor = new TextBox { Tag = column, ReadOnly = !column.OptionsFilter.AllowAutoFilter || !column.OptionsFilter.AllowFilter };
                editor.TextChanged += Editor_TextChanged;
                editor.Enter += Editor_Enter;
                editor.Leave += (s, e) => Commit((TextBox)s);
                editor.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                        Commit((TextBox)s);
                };
                editors.Add(column, editor);
                Controls.Add(editor);
                ShowValue(column);
            }
            Arrange();
        }

        /// <summary>Puts each box under its column.</summary>
        public void Arrange()
        {
            DataGridView grid = control.Grid;
            foreach (KeyValuePair<GridColumn, TextBox> pair in editors)
            {
                DataGridViewColumn gridColumn = pair.Key.GridViewColumn;
                Rectangle cell = gridColumn != null && gridColumn.Visible && gridColumn.DataGridView == grid
                    ? grid.GetColumnDisplayRectangle(gridColumn.Index, false) : Rectangle.Empty;
                pair.Value.Visible = cell.Width > 0;
                pair.Value.SetBounds(grid.Left + cell.X, 0, cell.Width, Height);
            }
        }

        /// <summary>Shows the column's filter value in its box.</summary>
        public void ShowValue(GridColumn column)
        {
            TextBox editor;
            if (View == null || !editors.TryGetValue(column, out editor))
                return;
            showing = true;
            editor.Text = FilterText(column);
            showing = false;
        }

        /// <summary>Puts the focus in a column's box (the first usable one for null).</summary>
        public void FocusEditor(GridColumn column)
        {
            TextBox editor;
            if (column == null || !editors.TryGetValue(column, out editor))
                editor = editors.Values.FirstOrDefault(e => e.Visible && !e.ReadOnly);
            if (editor == null)
                return;
            FocusedColumn = (GridColumn)editor.Tag;
            if (editor.CanFocus)
            {
                editor.Focus();
                return;
            }
            // Not shown yet: the form gives the box the focus when it is shown.
            ContainerControl container = control.GetContainerControl() as ContainerControl;
            if (container != null)
                container.ActiveControl = editor;
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            GridColumn column = (GridColumn)((TextBox)sender).Tag;
            if (!showing && column.OptionsFilter.ImmediateUpdateAutoFilter)
                View?.SetFilterRowValue(column, ((TextBox)sender).Text);
        }

        private void Editor_Enter(object sender, EventArgs e)
        {
            FocusedColumn = (GridColumn)((TextBox)sender).Tag;
            View?.OnFilterEditorEnter();
        }

        private void Commit(TextBox editor)
        {
            GridColumn column = (GridColumn)editor.Tag;
            if (!column.OptionsFilter.ImmediateUpdateAutoFilter && View != null && FilterText(column) != editor.Text)
                View.SetFilterRowValue(column, editor.Text);
        }

        private string FilterText(GridColumn column)
        {
            return Convert.ToString(View.GetFilterRowValue(column), CultureInfo.CurrentCulture);
        }
    }
}
