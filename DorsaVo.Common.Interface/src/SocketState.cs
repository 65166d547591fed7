/*
 * Holds per-connection receive state for a ClientSocket: a 4 MiB read buffer, the socket's network
 * stream, and a StringBuilder of received bytes decoded as UTF-8. ExpectedSize starts at -1. Clear
 * resets the text between messages, and Close clears, disposes the stream, then disposes the
 * socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DorsaVo.Common.Interface
{
    public class SocketState : IDisposable 
    {
        /// <summary>
        /// 4 × 1024 × 1024 = 4,194,304 bytes, allocated once in the constructor.
        /// </summary>
        private const int bufferSize = 1024 * 1024 * 4;            // This should be larger than header specifies ... e.g., FileTransfer
        private byte[] buffer;
        private ClientSocket socket;
        private StringBuilder text;                                // Accumulate all data pumped from network

        public SocketState(ClientSocket socket)
        {
            this.socket = socket;
            NetworkStream = socket.GetStream();
            text          = new StringBuilder();
            buffer        = new byte[bufferSize];
            ExpectedSize  = -1;
        }

        ~SocketState()
        {
            Dispose(false);
        }

        public byte[] Buffer { get { return buffer;  } }
        public int ExpectedSize { get; set; }
        public IPEndPoint LocalEndPoint { get { return (IPEndPoint) Socket.Client.LocalEndPoint; } }
        public NetworkStream NetworkStream { get; private set; }
        public IPEndPoint RemoteEndPoint { get { return (IPEndPoint) Socket.Client.RemoteEndPoint; } }
        public ClientSocket Socket { get { return socket; } }
        
        public string Text { get { return text.ToString(); } }
        /// <summary>
        /// Re-encodes all accumulated text on each access, so "é" counts as 2 bytes.
        /// </summary>
        public int TextByteCount { get { return Encoding.UTF8.GetByteCount(text.ToString()); } }

        public void AppendText(byte[] buffer, int count)
        {
            // Decodes only the first count bytes and appends them, so Text grows across reads
            // until Clear.
            text.Append(Encoding.UTF8.GetString(buffer, 0, count));
        }

        public void Clear()
        {
            text.Length   = 0;
            // With Length already 0, dropping Capacity to 0 releases the old storage before a
            // small capacity is set again.
            text.Capacity = 0;
            text.Capacity = 16;

            NetworkStream.Flush();
        }

        public void Close()
        {
            Clear();
            NetworkStream.Dispose();
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void SetBufferContents(string contents)
        {
            // Replaces the array, so Buffer's length becomes the encoded byte count of contents,
            // not 4 MiB.
            buffer  = Encoding.UTF8.GetBytes(contents);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The finalizer passes false, so only an explicit Dispose or Close releases the
            // socket.
            if (disposing)
            {
                if (socket != null)
                {
                    socket.Dispose();
                    // Nulling makes a repeat Dispose skip the socket, and Socket then returns
                    // null.
                    socket = null;
                }
            }
        }
    }
}
