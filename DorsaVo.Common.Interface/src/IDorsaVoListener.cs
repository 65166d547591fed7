/*
 * Describes a socket listener that is started with or without a given port and stopped by
 * StopListening. Callers may set a CancelListening flag and read a message count. ProcessMessage
 * receives incoming text together with its SocketState.
 */
namespace DorsaVo.Common.Interface
{
    using System.Net;

    public interface IDorsaVoListener
    {
        #region Properties

        bool CancelListening
        { get; set; }

        bool Connected { get; }

        IPEndPoint ListenerEndPoint { get; }

        int MessageCount { get; }

        #endregion Properties

        #region Public Methods and Operators

        bool ProcessMessage(string incomingMessage, SocketState socketState);

        void StartListening();

        void StartListening(int port);

        void StopListening();

        #endregion Public Methods and Operators
    }
}
