/*
 * Defines the SetCommParam exchange, which writes a device's network settings: station number,
 * DHCP flag, IP, port, subnet mask, gateway, event output type, and server IP and port. The
 * request serializes each property under its ElementName. The response carries back only a Result
 * string, which this class leaves uninterpreted. The fields match the GetCommParam response, so
 * values read there can be copied across one for one, except that the station number goes out
 * under MachineID_New.
 */
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class SetCommParam {
        public class Request : XmlRequest<Response> {
            int _stationNo;
            IntBool _useDhcp;
            IPLong _IP;
            int _port;
            IPLong _subnetmask;
            IPLong _gateway;
            int _eventOutType;
            IPLong _serverIP;
            int _serverPort;

            public override string Subject {
                get {
                    return "SetCommParam";
                }
            }

            /// <summary>
            /// Serialized as MachineID_New, not as the MachineID element that GetCommParam reads,
            /// so a value read there must be written under this name.
            /// </summary>
            [XmlElement(ElementName = "MachineID_New")]
            public int stationNo {
                get {
                    return _stationNo;
                }
                set {
                    _stationNo = value;
                }
            }

            /// <summary>
            /// The DHCP flag, IP, subnet mask and gateway are not checked against each other here,
            /// so any combination is serialized as set.
            /// </summary>
            [XmlElement(ElementName = "UseDHCP")]
            public IntBool useDhcp {
                get {
                    return _useDhcp;
                }
                set {
                    _useDhcp = value;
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
                    return _port;
                }
                set {
                    _port = value;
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
                    return _eventOutType;
                }
                set {
                    _eventOutType = value;
                }
            }

            [XmlElement(ElementName = "ServerIP")]
            public IPLong serverIP {
                get {
                    return _serverIP;
                }
                set {
                    _serverIP = value;
                }
            }

            [XmlElement(ElementName = "ServerPort")]
            public int serverPort {
                get {
                    return _serverPort;
                }
                set {
                    _serverPort = value;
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
            /// Empty override with no base call, so result keeps whatever text the Result element
            /// held.
            /// </summary>
            internal override void AfterParse() {
            }
        }
    }

}
