// Example: opens an XmlSession to the device at the host and port on the command line, reads its details and
// prints them. Usage: DeviceDetails <host> <port>
using System;
using Rendalin.AttendanceManager.Common.Communication.Channel;
using Rendalin.AttendanceManager.Device.Xml;

namespace DeviceDetails
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The host is the first argument and the port the second, parsed as a decimal Int32. A
            // missing argument, or a port that is not a number, throws here, before any session is
            // begun.
            var session = new XmlSession { connectOption = new ChannelOption { Host = args[0], Port = Int32.Parse(args[1]) } };
            session.Begin(null);
            // Begin is called outside the try, so End runs only once Begin has returned. Every
            // request between them goes through Execute, and the finally block ends the session
            // even when Execute or a print throws.
            try
            {
                var details = session.Execute(new GetDeviceDetails.Request());
                Console.WriteLine("Product:  {0} ({1}), serial {2}", details.productName, details.productType, details.serialNumber);
                Console.WriteLine("Model:    {0}, internal version {1}", details.internalVersion.Model, details.internalVersion.Version);
                Console.WriteLine("Company:  {0}", (string)details.companyName);
                Console.WriteLine("Users:    {0} of {1}, managers {2}, fingers {3}", details.userCount, details.userCapacity, details.managerCount, details.fingerCount);
                Console.WriteLine("Logs:     {0} attendance, {1} management", details.attendLogCount, details.manageLogCount);
                Console.WriteLine("Network:  station {0}, {1}:{2}, subnet {3}, gateway {4}, DHCP {5}", details.stationNo, details.ip, details.port, details.subnet, details.gateway, (bool)details.useDhcp);
            }
            finally
            {
                session.End();
            }
        }
    }
}
