using System;
using Rendalin.AttendanceManager.Common.Communication.Channel;
using Rendalin.AttendanceManager.Common.Log;

namespace Rendalin.AttendanceManager.Device.Transport {
    public abstract class AbstractTransceiver : IDisposable {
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
        }

        public bool isActive {
            get {
                return true;
            }
        }

        public void Send(byte[] buffer) {
        }

        public void Send(byte[] buffer, int offset, int size) {
        }

        public void Recv(byte[] buffer, int offset, int size) {
        }

        public byte[] Recv(int size) {
            return null;
        }

        public virtual void Dispose() {
        }
    }
}
