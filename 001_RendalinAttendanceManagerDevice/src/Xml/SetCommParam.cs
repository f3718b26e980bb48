using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class SetCommParam {
        public class Request : XmlRequest<Response> {
            int _actvZM_DevNo;
            IntBool _tesn_DHCP;
            IPLong _IP;
            int _svf_Port;
            IPLong _subnetmask;
            IPLong _gateway;
            int _sdg_EvtOutType;
            IPLong _segletNair_ServerIP;
            int _asdg_ServerPort;

            public override string Subject {
                get {
                    return "SetCommParam";
                }
            }

            [XmlElement(ElementName = "MachineID_New")]
            public int stationNo {
                get {
                    return _actvZM_DevNo;
                }
                set {
                    _actvZM_DevNo = value;
                }
            }

            [XmlElement(ElementName = "UseDHCP")]
            public IntBool useDhcp {
                get {
                    return _tesn_DHCP;
                }
                set {
                    _tesn_DHCP = value;
                }
            }

            [XmlElement(ElementName = "IP")]
            public IPLong ip {
                get {
                    return _IP;
                }
                set {
                    _IP = value;
                }
            }

            [XmlElement(ElementName = "Port")]
            public int port {
                get {
                    return _svf_Port;
                }
                set {
                    _svf_Port = value;
                }
            }

            [XmlElement(ElementName = "SubnetMask")]
            public IPLong subnetMask {
                get {
                    return _subnetmask;
                }
                set {
                    _subnetmask = value;
                }
            }

            [XmlElement(ElementName = "Gateway")]
            public IPLong gateway {
                get {
                    return _gateway;
                }
                set {
                    _gateway = value;
                }
            }

            [XmlElement(ElementName = "EventOutType")]
            public int eventOutType {
                get {
                    return _sdg_EvtOutType;
                }
                set {
                    _sdg_EvtOutType = value;
                }
            }

            [XmlElement(ElementName = "ServerIP")]
            public IPLong serverIP {
                get {
                    return _segletNair_ServerIP;
                }
                set {
                    _segletNair_ServerIP = value;
                }
            }

            [XmlElement(ElementName = "ServerPort")]
            public int serverPort {
                get {
                    return _asdg_ServerPort;
                }
                set {
                    _asdg_ServerPort = value;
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
