/*
 * Wraps a device channel so callers can send and receive raw byte blocks, turning channel I/O
 * errors into DeviceException reasons. The constructor builds the channel from a ChannelOption.
 * Send opens the channel on first use if it is not already open. Recv reads from the channel as it
 * stands and loops until the requested byte count has arrived. Dispose releases the channel.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Rendalin.AttendanceManager.Common.Communication.Channel;

namespace Rendalin.AttendanceManager.Device.Transport {
    public abstract class AbstractTransceiver : IDisposable {
        /// <summary>
        /// Station number passed to the constructor; this class only stores it, for subclasses.
        /// </summary>
        protected ulong target_station_;
        protected IChannel transport_channel_;

        public IChannel TransportChannel {
            get {
                return transport_channel_;
            }
            set {
                transport_channel_ = value;
            }
        }

        protected AbstractTransceiver(ulong station_no, ChannelOption channel_option) {
            target_station_ = station_no;
            transport_channel_ = channel_option.CreateChannel();
        }

        /// <summary>
        /// False when no channel is set or the channel reports itself closed; Send checks this
        /// before every write and opens the channel if needed.
        /// </summary>
        public bool isActive {
            get {
                return transport_channel_ != null && transport_channel_.IsOpen;
            }
        }

        public void Send(byte[] buffer) {
            Send(buffer, 0, buffer.Length);
        }

        public void Send(byte[] buffer, int offset, int size) {
            if (!isActive)
                Open();
            try {
                transport_channel_.Send(buffer, offset, size);
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is InvalidOperationException) {
                throw new DeviceException(DeviceException.Reason.PacketSendFailed);
            }
        }

        /// <summary>
        /// Fills exactly size bytes by calling Receive repeatedly and advancing offset. For
        /// example, with size 10 and reads of 4 and then 6, offset goes 0, 4, 10 and size goes 10,
        /// 6, 0. A read that returns zero bytes counts as a failure.
        /// </summary>
        public void Recv(byte[] buffer, int offset, int size) {
            try {
                while (size > 0) {
                    int count = transport_channel_.Receive(buffer, offset, size);
                    if (count == 0)
                        throw new DeviceException(DeviceException.Reason.PacketRecvFailed);
                    offset += count;
                    size -= count;
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is InvalidOperationException) {
                throw new DeviceException(DeviceException.Reason.PacketRecvFailed);
            }
        }

        public byte[] Recv(int size) {
            var buffer = new byte[size];
            Recv(buffer, 0, size);
            return buffer;
        }

        public virtual void Dispose() {
            transport_channel_.Dispose();
        }

        /// <summary>
        /// Only IOException and SocketException become DeviceConnectFailed; any other exception
        /// from Open passes through unchanged.
        /// </summary>
        private void Open() {
            try {
                transport_channel_.Open();
            }
            catch (Exception e) when (e is IOException || e is SocketException) {
                throw new DeviceException(DeviceException.Reason.DeviceConnectFailed);
            }
        }
    }
}
