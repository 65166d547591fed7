/*
 * Callback for showing a DevExpress alert owned by a form.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;

namespace DorsaVo.Common.Ux
{
    public delegate void ShowAlert(Form owner, AlertInfo alertInfo);
}
