/*
 * Reads the device clock: the request names the GetDeviceTime subject and reads the reply bytes
 * into the response buffer, and the response turns six UInt16 fields into a DateTime.
 */
using System;
using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml.S300
{
    public class GetDeviceTime
    {
        public class Request : XmlRequest<Response>
        {
            public override String Subject { get { return "GetDeviceTime"; } }

            override internal Boolean isWide { get { return true; } }

            override internal XmlResponse DeserializeResponse(ClassicTransceiver transceiver)
            {
                var resp = new Response();
                // Copies at most the buffer's length from one length-prefixed packet; a shorter
                // packet leaves the trailing fields zero.
                transceiver.RecvData(resp.data);
                resp.ProcessContents();
                return resp;
            }
        }

        public class Response : XmlResponse
        {
            public DateTime time { get; set; }

            /// <summary>
            /// The time as the device sends it: year, month, day, hour, minute, second, each a UInt16.
            /// </summary>
            internal byte[] data = new byte[PacketLayout.S300TimeSize];

            internal override void ProcessContents()
            {
                // DateTime throws ArgumentOutOfRangeException when a field is out of range, such
                // as a zero month.
                time = new DateTime(Field(0), Field(1), Field(2), Field(3), Field(4), Field(5));
            }

            private int Field(int index)
            {
                return BitConverter.ToUInt16(data, index * 2);
            }
        }
    }
}
