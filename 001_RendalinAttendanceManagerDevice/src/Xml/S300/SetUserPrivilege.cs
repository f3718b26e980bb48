using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml.S300 {
    public class SetUserPrivilege {
        public class Request : XmlRequest<Response> {
            long _aagt_UserID;
            int _Privilege;
            IntBool _ssSMC_skipManagerLimitCheck;

            public override string Subject {
                get {
                    return "SetUserPrivilege";
                }
            }

            [XmlElement(ElementName = "UserID")]
            public long userID {
                get {
                    return _aagt_UserID;
                }
                set {
                    _aagt_UserID = value;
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

            [XmlElement("SkipManagerLimitCheck")]
            public IntBool skipManagerLimitCheck {
                get {
                    return _ssSMC_skipManagerLimitCheck;
                }
                set {
                    _ssSMC_skipManagerLimitCheck = value;
                }
            }
        }

        public class Response : XmlResponse {
            string _hr_Result;

            [XmlElement(ElementName="Result")]
            public string result {
                get {
                    return _hr_Result;
                }

                set {
                    _hr_Result = value;
                }
            }

            internal override void __post_process_return_data() {
            }
        }
    }
}
