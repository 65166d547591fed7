/*
 * Shows the about box for a product. The title template set by the designer gets the product's
 * full name, and a HelpAboutUserControl obtained from the factory is docked to fill the space
 * above the OK button panel.
 */
using DorsaVo.Common.Interface;
using static DorsaVo.Common.Services.CreationFactory;

namespace DorsaVo.Common.Ux.HelpAbout {
   public partial class HelpAboutForm : QpXtraForm {
      private readonly HelpAboutUserControl helpAboutUserControl;

      public HelpAboutForm(IProductInformation productInformation) {
         InitializeComponent();
         // Text holds the "About {0}" template only after InitializeComponent, so the format must
         // come after it.
         Text = string.Format(Text, productInformation.FullName);

         helpAboutUserControl = Factory.Get<HelpAboutUserControl>();
         helpAboutUserControl.Initialize();
         // The client area is sized so the user control fits exactly above the bottom button
         // panel.
         ClientSize = new System.Drawing.Size(helpAboutUserControl.Width, helpAboutUserControl.Height + buttonPanel.Height);

         helpAboutUserControl.Parent = this;
         helpAboutUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
      }

      private void okButton_Click(object sender, System.EventArgs e) {
         helpAboutUserControl.Finalization();
         Close();
      }
   }
}
