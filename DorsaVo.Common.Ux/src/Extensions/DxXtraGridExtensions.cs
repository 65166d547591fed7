namespace DorsaVo.Common.Ux.Extensions
{
   using DevExpress.XtraGrid.Views.Grid;

   /// <summary>
   /// Extensions to the devexpress <see cref="GridView"/>
   /// </summary>
   public static class DxXtraGridExtensions
   {
      #region Public Methods and Operators


      /// <summary>
      /// Expands all details of a grid view.
      /// </summary>
      /// <param name="view">
      /// The GridView to expand the details of.
      /// </param>
      public static void ExpandAllDetails(this GridView view)
      {
         InternalExpandAllDetails(view);
      }

      #endregion

      #region Methods

      /// <summary>
      /// Expand all details of a grid view.
      /// </summary>
      /// <param name="view">
      /// The view.
      /// </param>
      private static void InternalExpandAllDetails(GridView view)
      {
         // DataRowCount covers only this view's data rows. Detail levels are reached through the
         // recursion below.
         for (int r = 0; r < view.DataRowCount; r++)
         {
            if (view.IsMasterRowEmpty(r))
            {
               continue;
            }

            // The detail view exists only after the row is expanded, so expanding must come before
            // GetDetailView.
            view.ExpandMasterRow(r);

            // Only the default relation is followed. A detail that is not a GridView fails this
            // cast with InvalidCastException.
            var detailView = (GridView)view.GetDetailView(r, view.DefaultRelationIndex);
            if (detailView == null)
            {
               continue;
            }

            InternalExpandAllDetails(detailView);
         }
      }

      #endregion
   }
}
