using System.Net;
using System.Net.Sockets;

namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// A very simple client socket for communication
	/// </summary>
	public class ClientSocket : TcpClient
	{
		/// <summary>
		/// Connects later, for example through TcpClient.Connect.
		/// </summary>
		public ClientSocket()
		{
		}

		public ClientSocket(IPEndPoint endPoint) : base(endPoint)
		{
		}

		public ClientSocket(string hostname, int port)
			: base(hostname, port)
		{
		}

		/// <summary>
		/// Call this when you're done sending your message.  It will shut the socket down for sending, but will still allow it to receive.
		/// </summary>
		public void EndMessage()
		{
			// Closing only the send direction tells the peer the message is complete, while the
			// read side stays open so the reply can still arrive.
			Client.Shutdown(SocketShutdown.Send);
		}

		/// <summary>
		/// Routes through Dispose(true) so the connection and its underlying Socket are released.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Reads from the underlying Socket, so it needs a connected client.
		/// </summary>
		public EndPoint RemoteEndPoint
		{
			get
			{
				return Client.RemoteEndPoint;
			}
		}
	}
}
