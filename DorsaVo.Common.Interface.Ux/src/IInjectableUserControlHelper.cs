using DevExpress.XtraEditors;

namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// Defines support for C# injected Xtra User Controls.
    /// </summary>
    public interface IInjectableUserControlHelper
    {
        /// <summary>
        /// Provides the correct xtra user controls to inject
        /// onto the layout control.
        /// </summary>
        /// <returns></returns>
        XtraUserControl GetUserControl();
    }
}
