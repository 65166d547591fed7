namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Filter form.
    /// </summary>
    public partial class FilterForm : QpXtraForm
    {
        #region Private Fields

        /// <summary>
        /// Localization.
        /// </summary>
        private DorsaVo.Common.Interface.ILocalization localization;

        /// <summary>
        /// Help implementation.
        /// </summary>
        private DorsaVo.Common.Interface.Ux.IHelp help;

        #endregion

        /// <summary>
        /// Initialize the form.
        /// </summary>
        /// <param name='filterControl'>
        /// Filter control.
        /// </param>
        /// <param name='filterClass'>
        /// Filter class.
        /// </param>
        /// <param name='filterColumns'>
        /// Filter columns.
        /// </param>
        /// <param name='filterList'>
        /// Filter list.
        /// </param>
        public void Initialize(DevExpress.XtraEditors.FilterControl filterControl, System.Type filterClass, string filterColumns, FilterList filterList)
        {
            // Shorthand for a dialog that starts with no filter text and shows the saved-filter
            // list, so the OK button is hidden and the close button reads Close.
            Initialize(filterControl, filterClass, filterColumns, filterList, string.Empty, true);
        }

        /// <summary>
        /// Initialize the form.
        /// </summary>
        /// <param name='filterControl'>
        /// Filter control.
        /// </param>
        /// <param name='filterClass'>
        /// Filter class.
        /// </param>
        /// <param name='filterColumns'>
        /// Filter columns.
        /// </param>
        /// <param name='filterList'>
        /// Filter list.
        /// </param>
        /// <param name='filterString'>
        /// Filter string.
        /// </param>
        /// <param name='showFilterList'>
        /// Show filter list.
        /// </param>
        public void Initialize(DevExpress.XtraEditors.FilterControl filterControl, System.Type filterClass, string filterColumns, FilterList filterList, string filterString, bool showFilterList)
        {
            // The caller gets this value back unless a single filter item is selected when the
            // form closes.
            FilterString = filterString;
            filterEditUserControl.ShowFilterList = showFilterList;

            // Without the saved-filter list, the dialog offers OK and Cancel. With the list, it
            // offers only Close. The close button returns DialogResult.Cancel in both cases.
            if (showFilterList == false)
            {
                okButtonLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                closeButton.Text = localization.Get<string>(ClientLocalization.ButtonCancel, GetType());
            }
            else
            {
                okButtonLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                closeButton.Text = localization.Get<string>(ClientLocalization.ButtonClose, GetType());
            }

            // Runs after the buttons are set up and passes this form along with the initial filter
            // text.
            filterEditUserControl.Initialize(this, filterControl, filterClass, filterColumns, filterList, filterString);
        }

        /// <summary>
        /// Filter form closing.
        /// </summary>
        /// <param name='sender'>
        /// Sender.
        /// </param>
        /// <param name='e'>
        /// Filter form closing arguments.
        /// </param>
        private void FilterForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // This runs for every close, Cancel included. FilterString is replaced only when the
            // user control exposes one selected item. Otherwise it keeps the value from
            // Initialize.
            if (filterEditUserControl.SingleFilterItem != null)
            {
                FilterString = filterEditUserControl.SingleFilterItem.Filter;
            }

            // SingleFilterItem is read before the user control is closed.
            filterEditUserControl.Close();
        }
    }
}
