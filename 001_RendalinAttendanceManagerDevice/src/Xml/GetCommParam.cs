using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class GetCommParam {
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return "GetCommParam";
                }
            }
        }

        public class Response : XmlResponse {
            int _aad_DevNo;
            IntBool _act_DHCP;
            IPLong _IP;
            int _abt_Port;
            IPLong _spL_SubnetMask;
            IPLong _segI_Gateway;
            int _sV_EvtOutType;
            IPLong _asdf_ServerIP;
            int _svx_ServerPort;

            [XmlElement(ElementName = "MachineID")]
            public int stationNo {
                get {
                    return _aad_DevNo;
                }
                set {
                    _aad_DevNo = value;
                }
            }

            [XmlElement(ElementName = "UseDHCP")]
            public IntBool useDhcp {
                get {
                    return _act_DHCP;
                }
                set {
                    _act_DHCP = value;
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
                    return _abt_Port;
                }
                set {
                    _abt_Port = value;
                }
            }

            [XmlElement(ElementName = "SubnetMask")]
            public IPLong subnetMask {
                get {
                    return _spL_SubnetMask;
                }
                set {
                    _spL_SubnetMask = value;
                }
            }

            [XmlElement(ElementName = "Gateway")]
            public IPLong gateway {
                get {
                    return _segI_Gateway;
                }
                set {
                    _segI_Gateway = value;
                }
            }

            [XmlElement(ElementName = "EventOutType")]
            public int eventOutType {
                get {
                    return _sV_EvtOutType;
                }
                set {
                    _sV_EvtOutType = value;
                }
            }

            [XmlElement(ElementName = "ServerIP")]
            public IPLong serverIP {
                get {
                    return _asdf_ServerIP;
                }
                set {
                    _asdf_ServerIP = value;
                }
            }

            [XmlElement(ElementName = "ServerPort")]
            public int serverPort {
                get {
                    return _svx_ServerPort;
                }
                set {
                    _svx_ServerPort = value;
                }
            }

        }


    }

}
