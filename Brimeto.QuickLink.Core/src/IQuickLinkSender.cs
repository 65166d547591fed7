using System.Net.Sockets;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This interface extends the base interface.
    /// </summary>
    public interface IQuickLinkSender : DorsaVo.Common.Interface.IDorsaVoSender
    {
        /// <summary>
        /// This is the QuickLink's trace logger function
        /// </summary>
        WriteMessage WriteMessage { get; set; }
    }
}
