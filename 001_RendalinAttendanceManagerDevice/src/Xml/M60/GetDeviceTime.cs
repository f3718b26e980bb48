namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System;
    using System.Xml.Serialization;

    public class GetDeviceTime {
        public class Request : XmlRequest<GetDeviceTime.Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            internal override bool UsesClassicTransport {
                get {
                    return true;
                }
            }

            internal override XmlResponse ExecuteClassic(Rendalin.AttendanceManager.Device.Transport.ClassicTransceiver transceiver) {
                return null;
            }
        }

        public class Response : XmlResponse {
            private System.DateTime _time;

            public System.DateTime time {
                get {
                    return (default(System.DateTime));
                }
                set {
                }
            }
        }
    }
}
