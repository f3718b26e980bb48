/*
 * Defines the S300 SetUserPrivilege exchange. The request sends a user ID, a privilege value and a
 * SkipManagerLimitCheck flag, and the response returns a Result string.
 */
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml.S300 {
    public class SetUserPrivilege {
        public class Request : XmlRequest<Response> {
            long _userID;
            int _Privilege;
            IntBool _skipManagerLimitCheck;

            public override string Subject {
                get {
                    return "SetUserPrivilege";
                }
            }

            [XmlElement(ElementName = "UserID")]
            public long userID {
                get {
                    return _userID;
                }
                set {
                    _userID = value;
                }
            }

            [XmlElement(ElementName = "Privilege")]
            public int privilege {
                get {
                    return _Privilege;
                }
                set {
                    _Privilege = value;
                }
            }

            /// <summary>
            /// The positional constructor argument sets the element name just as ElementName does
            /// on the other properties, so this is written as SkipManagerLimitCheck.
            /// </summary>
            [XmlElement("SkipManagerLimitCheck")]
            public IntBool skipManagerLimitCheck {
                get {
                    return _skipManagerLimitCheck;
                }
                set {
                    _skipManagerLimitCheck = value;
                }
            }
        }

        public class Response : XmlResponse {
            string _result;

            [XmlElement(ElementName="Result")]
            public string result {
                get {
                    return _result;
                }

                set {
                    _result = value;
                }
            }

            /// <summary>
            /// Overrides AfterParse with an empty body and no base call, so after parsing, result
            /// keeps exactly what was read.
            /// </summary>
            internal override void AfterParse() {
            }
        }
    }
}
