using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;

using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux {
   /// <summary>
   /// A generic ribbon form that uses the executable's icon.
   /// </summary>
   public partial class QpRibbonForm : RibbonForm {
      /// <summary>
      /// Default QpRibbonForm constructor.
      /// </summary>
      public QpRibbonForm() {
         InitializeComponent();

         // Set after InitializeComponent so designer settings cannot replace the executable's
         // icon.
         base.Icon = IconHelper.GetExecutableIcon();
      }
   }
}
