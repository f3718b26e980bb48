/*
 * Defines the request and response pair for the "DeviceFree" subject. The request says a reply is
 * expected and gets its result by handing the transceiver straight to SendRequest. The response
 * carries nothing beyond XmlResponse.
 */
using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class DeviceFree {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return "DeviceFree"; } }
            /// <summary>
            /// Set to true so the exchange waits for the device's answer rather than finishing once
            /// the request is sent.
            /// </summary>
            internal override bool ReplyExpected { get { return true; } }

            internal override XmlResponse GetResponse(ClassicTransceiver transceiver) {
                return SendRequest(transceiver);
            }
        }

        public class Response : XmlResponse { }
    }
}
