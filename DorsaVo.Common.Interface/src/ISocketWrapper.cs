namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Based off of TalkClient from DorsaVo SocketWrapper
    /// </summary>
    public interface ISocketWrapper
    {
        /// <summary>
        /// Close releases the socket; Disconnect only ends the current connection.
        /// </summary>
        void Close();

        void Disconnect();

        bool IsConnected();

        /// <summary>
        /// This one attempts to connect to a port specified in the configuration store (Common user store, DorsaVoClient,
        /// ServerPort).
        /// </summary>
        /// <returns>True on a successful connection, false otherwise.</returns>
        bool TryToConnect(out string errorMessage);

        /// <summary>
        /// Connects to an explicit host and port rather than the configured one.
        /// </summary>
        bool TryToConnect(string host, int port, out string errorMessage);

        /// <summary>
        /// Sends a request and waits for its reply; on false, errorMessage holds the reason.
        /// </summary>
        bool TryToGetInformation(string request, out string response, out string errorMessage);
    }
}
