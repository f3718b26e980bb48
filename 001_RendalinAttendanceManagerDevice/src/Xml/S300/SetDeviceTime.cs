/*
 * Defines the SetDeviceTime request and response pair; the request always reports itself as
 * supported and executes by passing the transceiver to SendRequest, and the response declares no
 * members of its own.
 */
using System;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml.S300 {
    public class SetDeviceTime {

        public class Request : XmlRequest<Response> {
            public override string Subject { get { return "SetDeviceTime"; } }

            /// <summary>
            /// Nullable, so a request can be built without a time.
            /// </summary>
            public DateTime? Time { get; set; }

            internal override bool IsSupported() {
                return true;
            }

            internal override XmlResponse Execute(ClassicTransceiver transceiver) {
                return SendRequest(transceiver);
            }
        }

        public class Response: XmlResponse {
        }

    }
}
