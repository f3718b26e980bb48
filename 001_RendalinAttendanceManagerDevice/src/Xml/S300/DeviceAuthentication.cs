using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Scanner;
using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml.S300 {
    public class DeviceAuthentication {
        private static readonly uint[] cipher_key = { 0x00000000, 0x00000000, 0x00000000, 0x00000000,
                                      0x00000000, 0x00000000, 0x00000000, 0x00000000 };
        private static readonly uint[] cipher_iv = { 0x00000000, 0x00000000, 0x00000000, 0x00000000,
                                     0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        public class Request : XmlRequest<Response> {
            public override string Subject { get { return null; } }
            internal override bool ReplyExpected { get { return true; } }

            internal override XmlResponse GetResponse(ClassicTransceiver transceiver) {
                return null;
            }
        }

        public class Response : XmlResponse {
            private bool matchesField;

            public bool Matches {
                get {
                    return true;
                }
                internal set {
                }
            }
        }
    }
}
