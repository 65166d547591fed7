/*
 * Form hosting one docked GenericGrid; Initialize passes the data source straight to it.
 */
using DevExpress.XtraEditors;

namespace DorsaVo.Common.Ux {
   public partial class GenericGridForm : XtraForm {
      public GenericGridForm() {
         InitializeComponent();
      }

      public void Initialize(object dataSource) {
         genericGrid.Initialize(dataSource);
      }
   }
}
