using System.Net;
using System.Net.Sockets;

namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// This is a simple server listener socket for communication with DorsaVod
	/// It has no additional functionality other than to be able to uniquely identify this type of socket as a server socket
	/// </summary>
	public class ServerSocket : TcpListener
	{
		/// <summary>
		/// Adds no behaviour of its own. Only the distinct type marks this listener as the server
		/// side.
		/// </summary>
		public ServerSocket(IPEndPoint localEP)
			: base(localEP)
		{
		}

		public ServerSocket(IPAddress localaddr, int port)
			: base(localaddr, port)
		{
		}
	}
}
