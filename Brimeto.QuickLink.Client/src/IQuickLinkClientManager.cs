namespace Brimeto.QuickLink.Client
{
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;

    using Brimeto.QuickLink.Core;

    using DorsaVo.Common.Interface;

    /// <summary>
    /// The interface for the product to maintain printers and forms for Quick Link management.
    /// </summary>
    public interface IQuickLinkClientManager
    {
        /// <summary>
        /// Gets the product for this instance.
        /// </summary>
        Product Product { get; }

        #region Public Methods and Operators

        /// <summary>
        /// Connects to the QuickLink Hub Server.
        /// </summary>
        /// <param name="ipAddress">
        /// The ip address.
        /// </param>
        /// <param name="port">
        /// The port.
        /// </param>
        /// <param name="errorMessage">
        /// The error message if unable to connect.
        /// </param>
        /// <returns>
        /// True if successful; otherwise, false.
        /// </returns>
        bool ConnectToHub(string ipAddress, int port, out string errorMessage);

        /// <summary>
        /// Connects to the QuickLink Hub server.
        /// </summary>
        /// <param name="endPoint">
        /// The IP Address and Port of the hub server.
        /// </param>
        /// <param name="errorMessage">
        /// The error message if unable to connect.
        /// </param>
        /// <returns>
        /// True if successful; otherwise, false.
        /// </returns>
        bool ConnectToHub(IPEndPoint endPoint, out string errorMessage);

        /// <summary>
        /// Disconnects from hub.
        /// </summary>
        void DisconnectFromHub();

        /// <summary>
        /// Have I a seat.
        /// </summary>
        /// <param name="moduleName">
        /// Name of the module.
        /// </param>
        /// <returns>
        /// True if the module has been selected.
        /// </returns>
        bool DoIHaveASeat(string moduleName);

        /// <summary>
        /// Gets the name of the hub.
        /// </summary>
        /// <param name="isUserDefined">
        /// Whether the hub name is user defined.
        /// </param>
        /// <returns>
        /// The hub name.
        /// </returns>
        string GetHubName(out bool isUserDefined);

        /// <summary>
        /// Releases the seat for the named module taken by TakeLicenseSeat. The return value
        /// reports the outcome as decided by the implementation.
        /// </summary>
        bool ReleaseLicenseSeat(string moduleName);

        /// <summary>
        /// Takes the license seat.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        /// <param name="productLoginName">The login name of the product.</param>
        /// <returns>True if module is authorized to take the seat.</returns>
        bool TakeLicenseSeat(string moduleName, string productLoginName);
        #endregion
    }
}
