/*
 * Reads attendance log records through the classic transceiver instead of the subject path. The
 * response gives indexed access to fixed-size binary records held in one byte array after a
 * header.
 */
using System;

using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class ReadAttendLog
    {
        public class Request : XmlRequest<Response>
        {
            public override string Subject { get { throw new InvalidOperationException(); } }

            internal override bool AllowDwordAlignment
            {
                get { return true; }
            }

            public int startPos { get; set; }

            public int readCount { get; set; }

            internal override XmlResponse ExecuteClassic(ClassicTransceiver transceiver)
            {
                return transceiver.UploadDataRequest(BuildRequestBytes(), n =>
                {
                    // The value given to the callback must have 4 in its low three bits, or
                    // InvalidOperationException is thrown. The rest is shifted right by 3 and its
                    // low six bits are cleared, giving a multiple of 64, e.g. 4180 gives 522 and
                    // then 512.
                    if ((n & 7) != 4) { throw new InvalidOperationException(); }
                    return (n >> 3) & ~63;
                });
            }
        }

        public class Response : XmlResponse
        {
            private byte[] records;

            internal byte[] recordData { set { records = value; } }

            internal int startPos { private get; set; }

            internal int headerSize { private get; set; }

            internal int recordSize { private get; set; }

            public int count { get; set; }

            public int pos(int index) { return startPos + index; }

            public DateTime time(int index)
            {
                // Record i starts at headerSize + i * recordSize, with the user ID at offset 0 and
                // the packed time at offset 4.
                uint packed = BitConverter.ToUInt32(records, headerSize + index * recordSize + 4);
                int second = (int)(packed % 60); packed /= 60;
                int minute = (int)(packed % 60); packed /= 60;
                int hour = (int)(packed % 24); packed /= 24;
                // Days and months use fixed widths of 31 and 12, e.g. packed 86400 decodes to
                // 2000-01-02 00:00:00. A day that its month lacks, such as February 30, makes the
                // DateTime constructor throw.
                int day = (int)(packed % 31) + 1; packed /= 31;
                int month = (int)(packed % 12) + 1; packed /= 12;
                return new DateTime((int)packed + 2000, month, day, hour, minute, second);
            }

            public long userID(int index) { return BitConverter.ToUInt32(records, headerSize + index * recordSize); }
        }
    }
}
