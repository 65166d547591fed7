/*
 * Read-only view of a seat request: endpoint, module, Windows and product login names, product
 * version, requested access type and database.
 */
using System.Net;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Future - not implemented.
    /// </summary>
    public interface IObtainSeatInfo
    {
        IPEndPoint EndPoint { get; }
        string Module { get; }
        string WindowsLoginName { get; }
        string ProductLoginName { get; }
        string ProductVersion { get; }
        AccessType RequestedAccessType { get; }
        string Database { get; }
    }
}
