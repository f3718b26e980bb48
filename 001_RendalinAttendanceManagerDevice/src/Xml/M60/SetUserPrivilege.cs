namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System.Xml.Serialization;
    using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

    public class SetUserPrivilege {
        public class Request : XmlRequest<SetUserPrivilege.Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            [System.Xml.Serialization.XmlElement(ElementName = "UserID")]
            public long userID {
                get {
                    return (default(long));
                }
                set {
                }
            }

            [System.Xml.Serialization.XmlElement(ElementName = "Privilege")]
            public int privilege {
                get {
                    return (default(int));
                }
                set {
                }
            }

            [System.Xml.Serialization.XmlElement("SkipManagerLimitCheck")]
            public Rendalin.AttendanceManager.Common.Util.XmlSerializable.IntBool skipManagerLimitCheck {
                get {
                    return default(Rendalin.AttendanceManager.Common.Util.XmlSerializable.IntBool);
                }
                set {
                }
            }

            private long _userID;

            private int _privilege;

            private Rendalin.AttendanceManager.Common.Util.XmlSerializable.IntBool _skipManagerLimitCheck;
        }

        public class Response : XmlResponse {
            [System.Xml.Serialization.XmlElement(ElementName = "Result")]
            public string result {
                get {
                    return null;
                }
                set {
                }
            }

            internal override void AfterParse() {
            }

            private string _result;
        }
    }
}
