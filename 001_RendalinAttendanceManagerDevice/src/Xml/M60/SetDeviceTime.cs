/*
 * Sets the device clock over the classic transport. ExecuteClassic packs a time into six bytes and
 * sends them with the time-set command. It returns an empty Response without reading any reply
 * data.
 */
namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System;
    using System.Xml.Serialization;

    public class SetDeviceTime {
        public class Request : XmlRequest<SetDeviceTime.Response> {
            public override string Subject {
                get {
                    return "SetDeviceTime";
                }
            }

            private System.Nullable<System.DateTime> _time;

            public System.Nullable<System.DateTime> time {
                get {
                    return _time;
                }
                set {
                    _time = value;
                }
            }

            internal override bool UsesClassicTransport {
                get {
                    return true;
                }
            }

            internal override XmlResponse ExecuteClassic(Rendalin.AttendanceManager.Device.Transport.ClassicTransceiver transceiver) {
                // No time given sets the device to the host's time.
                var t = time ?? DateTime.Now;
                // The byte order matches what GetDeviceTime reads back. The year is stored as an
                // offset from 2000, so 2024 becomes 24, and only years 2000 to 2255 fit in one
                // byte.
                transceiver.ExecuteCmd(CMD_DEVICE_TIME_SET, new[] { (byte)(t.Year - 2000), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second });
                return new Response();
            }
        }

        public class Response : XmlResponse {
        }
    }
}
