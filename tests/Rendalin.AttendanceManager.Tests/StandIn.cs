using System;
using System.IO;
using DeviceStandIn;
using Rendalin.AttendanceManager.Common.Communication.Channel;
using Rendalin.AttendanceManager.Device.Xml;

namespace Rendalin.AttendanceManager.Tests
{
    /// <summary>
    /// A device stand-in on a free loopback port, serving the test attendance log, and a session to it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public readonly StandInDevice Device;
        public readonly XmlSession Session;

        public StandIn(bool network = false)
        {
            Device = new StandInDevice(0, Path.Combine(AppContext.BaseDirectory, "attendance.txt")) { NetworkForms = network };
            Device.Start();
            Session = NewSession();
            Session.Begin(null);
        }

        public XmlSession NewSession()
        {
            return new XmlSession { connectOption = new ChannelOption { Host = "localhost", Port = Device.Port } };
        }

        public void Dispose()
        {
            Session.End();
            Device.Dispose();
        }
    }
}
