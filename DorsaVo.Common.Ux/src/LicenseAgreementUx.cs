// Stands in for the missing LicenseAgreementUx: the dialog that shows the product's license agreements, one tab each.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Shows each license agreement on its own tab, as rich text or plain text as the item says,
    /// read only, with a Close button.
    /// </summary>
    public class LicenseAgreementUx : XtraForm
    {
        private readonly TabControl agreementTabs;
        private readonly SimpleButton closeButton;

        public LicenseAgreementUx()
        {
            Text = "License Agreements";
            Size = new Size(640, 520);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            agreementTabs = new TabControl();
            agreementTabs.Dock = DockStyle.Fill;

            var buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 40;

            closeButton = new SimpleButton();
            closeButton.Text = "Close";
            closeButton.Size = new Size(80, 23);
            closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The position uses the panel's width before docking resizes it, and the Top and Right
            // anchor then keeps the button the same distance from the right edge.
            closeButton.Location = new Point(buttonPanel.Width - closeButton.Width - 8, 8);
            closeButton.DialogResult = DialogResult.OK;
            buttonPanel.Controls.Add(closeButton);

            // Docking handles the last added control first, so the bottom panel claims its strip
            // and the tab control fills only the space left.
            Controls.Add(agreementTabs);
            Controls.Add(buttonPanel);
            // Enter and Escape both press Close, so either key ends the dialog with
            // DialogResult.OK.
            AcceptButton = closeButton;
            CancelButton = closeButton;
        }

        /// <summary>
        /// agreements must not be null, and an empty list leaves the dialog with no tabs.
        /// </summary>
        public void InitializeAgreements(List<ILicenseAgreementItem> agreements)
        {
            // Clearing first makes a second call replace the tabs instead of adding to them.
            agreementTabs.TabPages.Clear();
            foreach (ILicenseAgreementItem agreement in agreements)
            {
                var page = new TabPage(agreement.Caption);
                var text = new RichTextBox();
                text.Dock = DockStyle.Fill;
                text.ReadOnly = true;
                // A read-only box would otherwise take the grey control colour, so this keeps the
                // window background.
                text.BackColor = SystemColors.Window;
                // When IsRtf is set, Text must hold RTF markup, which the box parses.
                if (agreement.IsRtf)
                    text.Rtf = agreement.Text;
                else
                    text.Text = agreement.Text;
                page.Controls.Add(text);
                agreementTabs.TabPages.Add(page);
            }
        }
    }
}
