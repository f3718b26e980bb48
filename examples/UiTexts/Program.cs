// Example: prints a few UI texts; the culture named on the command line, if any, is the one asked for.
// Usage: UiTexts [culture]
using System;
using System.Globalization;
using Rendalin.AttendanceManager.LangRes;

namespace UiTexts
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length > 0)
                Strings.Culture = new CultureInfo(args[0]);
            Console.WriteLine(Strings.AppTitle);
            Console.WriteLine(Strings.catSync);
            Console.WriteLine(Strings.cmdAddDevice);
            Console.WriteLine(String.Format(Strings.DeviceDefaultName, 7));
            Console.WriteLine(String.Format(Strings.esEmptyField, "Name"));
            Console.WriteLine(Strings.hdrDeviceIP);
        }
    }
}
