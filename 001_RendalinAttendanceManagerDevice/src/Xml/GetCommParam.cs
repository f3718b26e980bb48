/*
 * Defines the GetCommParam exchange. The request sends only its subject. The response maps XML
 * elements onto network settings: station number, DHCP flag, IP, port, subnet mask, gateway, event
 * output type, and server IP and port. A property can be renamed without changing the XML, but
 * changing an ElementName changes which element is read. The fields mirror the SetCommParam
 * request, except that the station number is read from MachineID rather than MachineID_New.
 */
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class GetCommParam {
        /// <summary>
        /// Declares no fields of its own; only its Subject sets it apart.
        /// </summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return "GetCommParam";
                }
            }
        }

        public class Response : XmlResponse {
            int _stationNo;
            IntBool _useDhcp;
            /// <summary>
            /// The IP, subnet mask, gateway and server IP all use IPLong, so all four are handled
            /// the same way.
            /// </summary>
            IPLong _IP;
            int _port;
            IPLong _subnetMask;
            IPLong _gateway;
            int _eventOutType;
            IPLong _serverIP;
            int _serverPort;

            /// <summary>
            /// Read from the MachineID element, while SetCommParam writes the same value under
            /// MachineID_New, so copying settings across has to account for the two names.
            /// </summary>
            [XmlElement(ElementName = "MachineID")]
            public int stationNo {
                get {
                    return _stationNo;
                }
                set {
                    _stationNo = value;
                }
            }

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
                    return _subnetMask;
                }
                set {
                    _subnetMask = value;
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


    }

}
