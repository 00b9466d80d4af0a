// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// the base of the grid's views.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways }

    /// <summary>
    /// A view shows a grid control's data. Setting GridControl or the control's MainView links
    /// the two, in either order; between BeginInit and EndInit the view only stores settings.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int initCount;

        public string Name { get; set; } = "";

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                if (value != null && value.MainView == null)
                    value.MainView = this;
                else
                    OnGridControlChanged();
            }
        }

        /// <summary>True while this view or its grid control is being initialized.</summary>
        internal bool IsLoading => initCount > 0 || (gridControl != null && gridControl.IsInitializing);

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                OnLoaded();
        }

        /// <summary>Replaces the columns by one column per field of the data source.</summary>
        public abstract void PopulateColumns();

        internal abstract void OnGridControlChanged();

        protected abstract void OnLoaded();
    }
}
