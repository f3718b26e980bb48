/*
 * Defines the request and response pair for the CheckPassword exchange: the request carries a
 * numeric password, and the response reports success together with an InternalVersion value.
 */
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class CheckPassword {
        public class Request : XmlRequest<Response> {
            uint _password;
            public override string Subject {
                get {
                    return "CheckPassword";
                }
            }

            public uint Password {
                get {
                    return _password;
                }
                set {
                    _password = value;
                }
            }

            /// <summary>
            /// Marks this request as one that waits for a reply from the device.
            /// </summary>
            internal override bool ReplyExpected { get { return true; } }

            /// <summary>
            /// Casts the result of SendRequest to Response, so a reply of any other type throws
            /// InvalidCastException. It then copies the inherited internalVersion into value before
            /// returning.
            /// </summary>
            internal override XmlResponse GetResponse(Transport.ClassicTransceiver transceiver) {
                var response = (Response)SendRequest(transceiver);
                response.value = response.internalVersion;
                return response;
            }

        }

        public class Response : XmlResponse {
            bool _succeeded;
            InternalVersion _value;
            public bool succeeded {
                get {
                    return _succeeded;
                }
                set {
                    _succeeded = value;
                }
            }

            public InternalVersion value {
                get {
                    return _value;
                }
                set {
                    _value = value;
                }
            }
        }

    }

}
