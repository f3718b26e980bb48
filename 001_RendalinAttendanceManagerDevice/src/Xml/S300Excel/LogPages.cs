using System;
using System.Collections.Generic;
using System.Linq;

using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml.S300Excel
{
    /// <summary>
    /// Receives the pages of an S300Excel log (PacketLayout).
    /// </summary>
    internal static class LogPages
    {
        /// <summary>
        /// Receives pages until one holds fewer records than a page takes; returns their records.
        /// </summary>
        internal static byte[] Receive(ClassicTransceiver transceiver, int recordSize, out int total, out int unit, out int page)
        {
            var records = new List<byte>();
            int inPage;
            do
            {
                var data = transceiver.Receive();
                total = BitConverter.ToInt32(data, 0);
                unit = BitConverter.ToInt32(data, 4);
                page = BitConverter.ToInt32(data, 8);
                records.AddRange(data.Skip(PacketLayout.S300ExcelHeaderSize));
                inPage = (data.Length - PacketLayout.S300ExcelHeaderSize) / recordSize;
            }
            while (inPage == unit);
            return records.ToArray();
        }
    }
}
