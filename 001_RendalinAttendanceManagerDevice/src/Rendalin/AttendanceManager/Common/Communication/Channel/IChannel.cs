using System;

namespace Rendalin.AttendanceManager.Common.Communication.Channel
{
    /// <summary>
    /// A byte stream to a device.
    /// </summary>
    public interface IChannel : IDisposable
    {
        bool IsOpen { get; }

        /// <summary>
        /// Milliseconds that a receive waits for data.
        /// </summary>
        int Timeout { get; set; }

        void Open();

        void Send(byte[] buffer, int offset, int size);

        /// <summary>
        /// Receives up to size bytes; returns 0 when the device closed the channel.
        /// </summary>
        int Receive(byte[] buffer, int offset, int size);
    }
}
