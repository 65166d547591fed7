/*
 * Contract for adding a WinForms control as a captioned tech-support page.
 */
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    public interface ITechSupportControl
    {
        void CreateTechSupportPage(Control userControl, string caption);
    }
}
