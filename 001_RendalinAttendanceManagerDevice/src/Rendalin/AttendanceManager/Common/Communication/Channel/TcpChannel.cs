/*
 * Carries a device's bytes over one TCP connection to the host and port given at construction.
 * Open must run before Send or Receive, since both go through the client's network stream.
 */
using System.Net.Sockets;

namespace Rendalin.AttendanceManager.Common.Communication.Channel
{
    public class TcpChannel : IChannel
    {
        private readonly string host;
        private readonly int port;
        private readonly TcpClient client = new TcpClient();

        public TcpChannel(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        public bool IsOpen
        {
            get { return client.Connected; }
        }

        /// <summary>
        /// Maps to the socket's receive timeout in milliseconds. A Receive that waits longer throws
        /// an IOException instead of returning 0.
        /// </summary>
        public int Timeout
        {
            get { return client.ReceiveTimeout; }
            set { client.ReceiveTimeout = value; }
        }

        public void Open()
        {
            client.Connect(host, port);
        }

        public void Send(byte[] buffer, int offset, int size)
        {
            client.GetStream().Write(buffer, offset, size);
        }

        /// <summary>
        /// May return fewer bytes than size; 0 means the device closed the connection.
        /// </summary>
        public int Receive(byte[] buffer, int offset, int size)
        {
            return client.GetStream().Read(buffer, offset, size);
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
