/*
 * Changes one user's privilege on the device. Unlike requests that override BuildPacket, it only
 * declares three XmlElement-mapped properties and leaves packet building to the base request. The
 * Response exposes the device's Result text and does nothing extra after parsing.
 */
namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System.Xml.Serialization;
    using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

    public class SetUserPrivilege {
        public class Request : XmlRequest<SetUserPrivilege.Response> {
            public override string Subject {
                get {
                    return "SetUserPrivilege";
                }
            }

            /// <summary>
            /// Serialized under the element name UserID, holding the numeric user ID as a long.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "UserID")]
            public long userID {
                get {
                    return _userID;
                }
                set {
                    _userID = value;
                }
            }

            /// <summary>
            /// Privilege is a plain int, and this class sets no range on it.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "Privilege")]
            public int privilege {
                get {
                    return _privilege;
                }
                set {
                    _privilege = value;
                }
            }

            /// <summary>
            /// Uses the IntBool type from the XmlSerializable utilities, not bool, for the
            /// SkipManagerLimitCheck element.
            /// </summary>
            [System.Xml.Serialization.XmlElement("SkipManagerLimitCheck")]
            public Rendalin.AttendanceManager.Common.Util.XmlSerializable.IntBool skipManagerLimitCheck {
                get {
                    return _skipManagerLimitCheck;
                }
                set {
                    _skipManagerLimitCheck = value;
                }
            }

            private long _userID;

            private int _privilege;

            private Rendalin.AttendanceManager.Common.Util.XmlSerializable.IntBool _skipManagerLimitCheck;
        }

        public class Response : XmlResponse {
            /// <summary>
            /// Result is kept as the raw string from the reply, and nothing here checks it for
            /// success.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "Result")]
            public string result {
                get {
                    return _result;
                }
                set {
                    _result = value;
                }
            }

            /// <summary>
            /// This override is empty, so the response needs no processing after its fields are
            /// parsed.
            /// </summary>
            internal override void AfterParse() {
            }

            private string _result;
        }
    }
}
