using Rendalin.AttendanceManager.Device.Transport;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class DeviceLock {
        public class Request : XmlRequest<Response> {
            private bool disableKeytoneOnlyField;

            public bool disableKeytoneOnly {
                get {
                    return true;
                }
                set {
                }
            }
            public override string Subject { get { return null; } }
            internal override bool ReplyExpected { get { return true; } }

            internal override XmlResponse GetResponse(ClassicTransceiver transceiver) {
                return null;
            }
        }

        public class Response : XmlResponse { }
    }
}
