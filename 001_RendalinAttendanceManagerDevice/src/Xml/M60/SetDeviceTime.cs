namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System;
    using System.Xml.Serialization;

    public class SetDeviceTime {
        public class Request : XmlRequest<SetDeviceTime.Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            private System.Nullable<System.DateTime> _time;

            public System.Nullable<System.DateTime> time {
                get {
                    return null;
                }
                set {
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
        }
    }
}
