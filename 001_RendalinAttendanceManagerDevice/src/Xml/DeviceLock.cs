/*
 * Defines the "DeviceLock" request, which carries one flag, disableKeytoneOnly, and its empty
 * response. It expects a reply and gets its result from SendRequest, just as DeviceFree does.
 */
using Rendalin.AttendanceManager.Device.Transport;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class DeviceLock {
        public class Request : XmlRequest<Response> {
            /// <summary>
            /// Backing field that defaults to false, so the flag is off unless a caller sets it.
            /// </summary>
            private bool disableKeytoneOnlyField;

            /// <summary>
            /// The lowercase name is kept because XmlSerializer uses the property name as the
            /// element name by default.
            /// </summary>
            public bool disableKeytoneOnly {
                get {
                    return disableKeytoneOnlyField;
                }
                set {
                    disableKeytoneOnlyField = value;
                }
            }
            public override string Subject { get { return "DeviceLock"; } }
            internal override bool ReplyExpected { get { return true; } }

            internal override XmlResponse GetResponse(ClassicTransceiver transceiver) {
                return SendRequest(transceiver);
            }
        }

        public class Response : XmlResponse { }
    }
}
