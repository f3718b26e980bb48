using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class DeviceFree {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return null; } }
            internal override bool ReplyExpected { get { return true; } }

            internal override XmlResponse GetResponse(ClassicTransceiver transceiver) {
                return null;
            }
        }

        public class Response : XmlResponse { }
    }
}
