// Starts the attendance device stand-in (see StandInDevice.cs) on a loopback port.
// Usage: DeviceStandIn --port N [--log attendance.txt] [--network] [--password N]
using System;
using System.Threading;

namespace DeviceStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 5005;
            string log = null;
            var network = false;
            uint password = 0;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = Int32.Parse(args[++i]); break;
                    case "--log": log = args[++i]; break;
                    case "--network": network = true; break;
                    case "--password": password = UInt32.Parse(args[++i]); break;
                    default: throw new ArgumentException("unknown argument " + args[i]);
                }
            }
            var device = new StandInDevice(port, log) { NetworkForms = network, Password = password };
            device.Start();
            Console.WriteLine("Device stand-in listening on localhost:" + device.Port + (network ? " (Network forms)" : " (Excel forms)"));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
