// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// the grid view's option and appearance objects, and the hit information.
using System;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior : BaseOptions
    {
        /// <summary>Typing in a read-only cell moves to the next row whose text starts with the typed text.</summary>
        public bool AllowIncrementalSearch { get; set; }
    }

    public class GridOptionsCustomization : BaseOptions
    {
        private bool allowColumnMoving = true, allowColumnResizing = true;

        public bool AllowColumnMoving { get => allowColumnMoving; set => Set(ref allowColumnMoving, value); }
        public bool AllowColumnResizing { get => allowColumnResizing; set => Set(ref allowColumnResizing, value); }
        /// <summary>
        /// In DevExpress every option setter reports the change to its view; here AllowFilter, like
        /// each option below that is a plain auto-property rather than going through Set, only
        /// stores the value.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
    }

    public class GridOptionsFilter : BaseOptions
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsMenu : BaseOptions
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsSelection : BaseOptions
    {
        private bool multiSelect;

        public bool MultiSelect { get => multiSelect; set => Set(ref multiSelect, value); }
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class GridOptionsView : BaseOptions
    {
        private bool enableAppearanceEvenRow, enableAppearanceOddRow, showAutoFilterRow, showIndicator = true;

        public bool EnableAppearanceEvenRow { get => enableAppearanceEvenRow; set => Set(ref enableAppearanceEvenRow, value); }
        public bool EnableAppearanceOddRow { get => enableAppearanceOddRow; set => Set(ref enableAppearanceOddRow, value); }
        public bool ShowAutoFilterRow { get => showAutoFilterRow; set => Set(ref showAutoFilterRow, value); }
        public bool ShowIndicator { get => showIndicator; set => Set(ref showIndicator, value); }
        public bool ShowFilterPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    /// <summary>
    /// The view's appearances. Row, EvenRow, OddRow, SelectedRow, FocusedRow, Empty and HorzLine
    /// colours and fonts are applied to the DataGridView; the others are kept.
    /// </summary>
    public class GridViewAppearances
    {
        public GridViewAppearances()
        {
            foreach (AppearanceObject applied in new[] { Row, EvenRow, OddRow, SelectedRow, FocusedRow, Empty, HorzLine })
                applied.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        internal event EventHandler Changed;

        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point of the grid control: a data row, the auto-filter row or nothing.</summary>
    public class GridHitInfo
    {
        internal GridHitInfo(Point hitPoint, int rowHandle)
        {
            HitPoint = hitPoint;
            RowHandle = rowHandle;
        }

        public Point HitPoint { get; }
        public int RowHandle { get; }
        public bool InRow => RowHandle >= 0 || RowHandle == GridView.AutoFilterRowHandle;
    }
}
