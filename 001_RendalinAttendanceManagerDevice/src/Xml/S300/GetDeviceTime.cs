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
                transceiver.RecvData(resp.data);
                return resp;
            }
        }

        public class Response : XmlResponse
        {
            public DateTime time { get; set; }
        }
    }
}
