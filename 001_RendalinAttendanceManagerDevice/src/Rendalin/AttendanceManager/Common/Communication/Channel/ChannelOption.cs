namespace Rendalin.AttendanceManager.Common.Communication.Channel
{
    /// <summary>
    /// Names the device's host and port.
    /// </summary>
    public class ChannelOption
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public IChannel CreateChannel()
        {
            return new TcpChannel(Host, Port);
        }
    }
}
