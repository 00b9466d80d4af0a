using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Custom grid view
    /// </summary>
    [ComVisible(false)]
    public class CustomGridView : GridView

    {
        #region Variables

        /// <summary>
        /// Is contains search
        /// </summary>
        private Boolean _isContainsSearchEnabled;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether it is contains search enabled.
        /// </summary>
        /// <value>
        /// true if this instance is contains search enabled; otherwise, false.
        /// </value>
        public Boolean IsContainsSearchEnabled
        {
            get { return _isContainsSearchEnabled; }
            set { _isContainsSearchEnabled = value; }
        }

        #endregion

        #region Overridden Class Methods

        /// <summary>
        /// Sets the filter row value.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="_value">The _value.</param>
        protected override void SetFilterRowValue(GridColumn column, object _value)
        {
            // Contains search is made by putting a leading "%" in front of the typed text. Equals
            // columns, empty or null values, and values that already start with "%" are passed
            // through as they are.
            if (this.IsContainsSearchEnabled
            && _value != DBNull.Value
            && _value != null
            && column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals
            && _value.ToString().Length > 0
            && _value.ToString()[0] != '%')
            {
                // For example, typing "smith" stores "%smith" as the filter value.
                _value = "%" + _value.ToString();
            }
            base.SetFilterRowValue(column, _value);
        }

        /// <summary>
        /// Gets the filter row value.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>Returns filter row value</returns>
        protected override object GetFilterRowValue(GridColumn column)
        {

            object val = base.GetFilterRowValue(column);
            if (this.IsContainsSearchEnabled
            && column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals
            && val is string
                && val != null)
            {
                // The "%" is taken out again so the filter row shows what the user typed. Any "%"
                // the user typed is removed as well.
                val = val.ToString().Replace("%", "");
            }
            return val;
        }
        #endregion

    }
}
