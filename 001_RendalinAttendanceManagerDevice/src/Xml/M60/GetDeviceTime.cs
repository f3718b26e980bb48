/*
 * Reads the device clock over the classic transport. ExecuteClassic sends the time-get command
 * with an empty payload, reads a fixed-size reply and returns a Response holding a DateTime. It
 * reads the same six bytes, in the same order, that SetDeviceTime writes.
 */
namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System;
    using System.Xml.Serialization;

    public class GetDeviceTime {
        public class Request : XmlRequest<GetDeviceTime.Response> {
            public override string Subject {
                get {
                    return "GetDeviceTime";
                }
            }

            internal override bool UsesClassicTransport {
                get {
                    return true;
                }
            }

            internal override XmlResponse ExecuteClassic(Rendalin.AttendanceManager.Device.Transport.ClassicTransceiver transceiver) {
                transceiver.ExecuteCmd(CMD_DEVICE_TIME_GET, new byte[0]);
                // Indexes 0 to 5 are read below, so this layout size must be at least six.
                var data = new byte[PacketLayout.M60TimeSize];
                transceiver.RecvData(data);
                // The bytes are year past 2000, month, day, hour, minute and second, so
                // 24,3,15,9,30,0 gives 2024-03-15 09:30:00. An impossible date throws from the
                // DateTime constructor.
                return new Response { time = new DateTime(2000 + data[0], data[1], data[2], data[3], data[4], data[5]) };
            }
        }

        public class Response : XmlResponse {
            private System.DateTime _time;

            public System.DateTime time {
                get {
                    return _time;
                }
                set {
                    _time = value;
                }
            }
        }
    }
}
