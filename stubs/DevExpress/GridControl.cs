// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// the grid control, a DataGridView with an auto-filter row above it, shown by its MainView.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts the DataGridView and the auto-filter row; the main view binds and drives them. The
    /// grid's events go to the main view, and Click, MouseClick and DoubleClick are raised here
    /// as well, in this control's coordinates.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private object dataSource;
        private string dataMember = "";
        private BaseView mainView;
        private int initCount;
        private bool loaded;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
                RowHeadersWidth = 24,
            };
            FilterRow = new AutoFilterRow(this);
            ViewCollection = new ViewCollection(this);
            Controls.Add(Grid);
            Controls.Add(FilterRow);
            // Colours are set here so that an ambient colour of the host (white text) does not reach the cells.
            ForeColor = SystemColors.ControlText;
            BackColor = SystemColors.Window;
            // A context of its own: rows are bound even before the grid is put on a form.
            BindingContext = new BindingContext();
            Size = new Size(400, 200);

            Grid.CellFormatting += (s, e) => View?.OnCellFormatting(e);
            Grid.CellContentClick += (s, e) => View?.OnCellContentClick(e);
            Grid.CurrentCellDirtyStateChanged += (s, e) => View?.OnCurrentCellDirtyStateChanged();
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.ColumnWidthChanged += (s, e) => View?.OnGridColumnWidthChanged(e.Column);
            Grid.ColumnDisplayIndexChanged += (s, e) => View?.OnGridColumnOrderChanged();
            Grid.Sorted += (s, e) => View?.OnGridLayoutChanged();
            Grid.Enter += (s, e) => View?.OnGridEnter();
            Grid.KeyPress += (s, e) => View?.OnGridKeyPress(e);
            Grid.MouseDown += (s, e) => View?.OnGridMouseDown(ToControlArgs(e));
            Grid.MouseMove += (s, e) => View?.OnGridMouseMove(ToControlArgs(e));
            Grid.MouseClick += (s, e) => OnMouseClick(ToControlArgs(e));
            Grid.Click += (s, e) => OnClick(e);
            Grid.DoubleClick += (s, e) =>
            {
                View?.OnGridDoubleClick(e);
                OnDoubleClick(e);
            };
        }

        /// <summary>Raised once, when the control is first created.</summary>
        public event EventHandler Load;

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (ReferenceEquals(dataSource, value))
                    return;
                dataSource = value;
                OnDataChanged();
            }
        }

        public string DataMember
        {
            get => dataMember;
            set
            {
                value = value ?? "";
                if (dataMember == value)
                    return;
                dataMember = value;
                OnDataChanged();
            }
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value)
                    return;
                mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value))
                        ViewCollection.Add(value);
                    value.GridControl = this;
                }
                FilterRow.Rebuild();
                OnDataChanged();
            }
        }

        public ViewCollection ViewCollection { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();
        /// <summary>
        /// Only stored and read by nothing here, so the grid keeps the plain Windows Forms look; in
        /// the suite this object chooses the skin or paint style the control is drawn with.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        internal DataGridView Grid { get; }
        internal AutoFilterRow FilterRow { get; }
        internal bool IsInitializing => initCount > 0;
        /// <summary>
        /// Only a GridView main view gets the grid's events and data changes from this control; the
        /// suite also displays other view kinds, such as card or layout views, as the main view.
        /// </summary>
        private GridView View => mainView as GridView;

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                OnDataChanged();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!loaded)
            {
                loaded = true;
                Load?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            Grid.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        private void OnDataChanged()
        {
            if (!IsInitializing)
                View?.OnDataSourceChanged();
        }

        private DXMouseEventArgs ToControlArgs(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + Grid.Left, e.Y + Grid.Top, e.Delta);
        }
    }

    /// <summary>The record navigator's settings; kept, no navigator is shown.</summary>
    public class GridControlNavigator
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public AnchorStyles Anchor { get; set; }
        public Image BackgroundImage { get; set; }
        public bool Enabled { get; set; } = true;
        public ImeMode ImeMode { get; set; }
    }

    public class RepositoryItemCollection : NotifyingCollection<RepositoryItem>
    {
    }

    /// <summary>The views of a grid control; a view added here belongs to that control.</summary>
    public class ViewCollection : Collection<BaseView>
    {
        private readonly GridControl owner;

        internal ViewCollection(GridControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                if (!Contains(view))
                    Add(view);
            }
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item.GridControl == null)
                item.GridControl = owner;
        }
    }
}
