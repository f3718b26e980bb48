/*
 * Defines the request and response pair for the "GetDeviceDetails" exchange, grouped under one
 * outer class. Request is an XmlRequest whose type argument is Response, and its Subject always
 * returns that fixed string. Response is an XmlResponse whose properties are mapped by
 * XmlSerializer attributes onto short element names. These cover product identity, firmware,
 * storage capacities and counts, network and serial settings, language and company name. The raw
 * IntVer value is also exposed in typed form through a computed property that serialization skips.
 */
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// The outer class holds no members of its own and only groups the two nested types under one
    /// name.
    /// </summary>
    public class GetDeviceDetails
    {
        public class Request : XmlRequest<Response>
        {
            /// <summary>
            /// The getter returns a literal and keeps no state, so every read gives the same text.
            /// </summary>
            override public string Subject
            {
                get{return "GetDeviceDetails";}
            }
        }

        /// <summary>
        /// Each XML element is matched by its ElementName, not by the property name. A property can
        /// be renamed without changing the XML format, but editing an ElementName stops that
        /// element from being read into the property.
        /// </summary>
        public class Response : XmlResponse
        {
            [XmlElement(ElementName = "DUID")]
            public string duid { get; set; }
            [XmlElement(ElementName = "PdSN")]
            public string productSN { get; set; }
            [XmlElement(ElementName = "PdCode")]
            public string productCode { get; set; }
            [XmlElement(ElementName = "PdType")]
            public string productType { get; set; }
            [XmlElement(ElementName = "PdName")]
            public string productName { get; set; }
            [XmlElement(ElementName = "SN")]
            public string serialNumber { get; set; }
            [XmlElement(ElementName = "Manuf")]
            public string manufacturer { get; set; }
            [XmlElement(ElementName = "FpNgn")]
            public string fingerEngine { get; set; }
            [XmlElement(ElementName = "FW")]
            public string firmware { get; set; }
            [XmlElement(ElementName = "Build")]
            public string buildNumber { get; set; }
            /// <summary>
            /// FwInt is read as a signed int, while IntVer below is read as a uint.
            /// </summary>
            [XmlElement(ElementName = "FwInt")]
            public int firmwareInternal { get; set; }
            /// <summary>
            /// _intVer keeps the raw number; callers wanting the typed form read internalVersion
            /// instead.
            /// </summary>
            [XmlElement(ElementName = "IntVer")]
            public uint _intVer { get; set; }
            [XmlElement(ElementName = "DeptCnt")]
            public int deptCount { get; set; }
            [XmlElement(ElementName = "UserCap")]
            public int userCapacity { get; set; }
            [XmlElement(ElementName = "UserCnt")]
            public int userCount { get; set; }
            /// <summary>
            /// MinID and MaxID use long, so they accept values beyond the int range used for the
            /// counts.
            /// </summary>
            [XmlElement(ElementName = "MinID")]
            public long minUserID { get; set; }
            [XmlElement(ElementName = "MaxID")]
            public long maxUserID { get; set; }
            [XmlElement(ElementName = "MgrCap")]
            public int managerCapacity { get; set; }
            [XmlElement(ElementName = "MgrCnt")]
            public int managerCount { get; set; }
            [XmlElement(ElementName = "SMgrCap")]
            public int superMgrCapacity { get; set; }
            [XmlElement(ElementName = "SMgrCnt")]
            public int superMgrCount { get; set; }
            [XmlElement(ElementName = "FpCap")]
            public int fingerCapacity { get; set; }
            [XmlElement(ElementName = "FpCnt")]
            public int fingerCount { get; set; }
            [XmlElement(ElementName = "FaceCap")]
            public int faceCapacity { get; set; }
            [XmlElement(ElementName = "FaceCnt")]
            public int faceCount { get; set; }
            [XmlElement(ElementName = "CardCap")]
            public int cardCapacity { get; set; }
            [XmlElement(ElementName = "CardCnt")]
            public int cardCount { get; set; }
            [XmlElement(ElementName = "PwdCap")]
            public int pwdCapacity { get; set; }
            [XmlElement(ElementName = "PwdCnt")]
            public int pwdCount { get; set; }
            [XmlElement(ElementName = "AlogCap")]
            public int attendLogCapacity { get; set; }
            [XmlElement(ElementName = "AlogCnt")]
            public int attendLogCount { get; set; }
            [XmlElement(ElementName = "MlogCap")]
            public int manageLogCapacity { get; set; }
            [XmlElement(ElementName = "MlogCnt")]
            public int manageLogCount { get; set; }
            /// <summary>
            /// ushort fields accept only 0 to 65535, and XmlSerializer fails on text outside that
            /// range or on text that is not a number.
            /// </summary>
            [XmlElement(ElementName = "STN")]
            public ushort stationNo { get; set; }
            /// <summary>
            /// DHCP and RS485 are read into StrBool rather than bool.
            /// </summary>
            [XmlElement(ElementName = "DHCP")]
            public StrBool useDhcp { get; set; }
            [XmlElement(ElementName = "IP")]
            public string ip { get; set; }
            [XmlElement(ElementName = "Port")]
            public ushort port { get; set; }
            [XmlElement(ElementName = "Subnet")]
            public string subnet { get; set; }
            [XmlElement(ElementName = "Gateway")]
            public string gateway { get; set; }
            [XmlElement(ElementName = "MAC")]
            public string macAdr { get; set; }
            [XmlElement(ElementName = "Server")]
            public string server { get; set; }
            [XmlElement(ElementName = "SvrPort")]
            public ushort serverPort { get; set; }
            [XmlElement(ElementName = "P2PSvr")]
            public string p2pServer { get; set; }
            [XmlElement(ElementName = "P2PPort")]
            public ushort p2pPort { get; set; }
            [XmlElement(ElementName = "RS485")]
            public StrBool useRS485 { get; set; }
            [XmlElement(ElementName = "Baud")]
            public int baudRate { get; set; }
            [XmlElement(ElementName = "Lang")]
            public string language { get; set; }
            /// <summary>
            /// The company name is read into Utf16String instead of a plain string.
            /// </summary>
            [XmlElement(ElementName = "Comp")]
            public Utf16String companyName { get; set; }

            /// <summary>
            /// XmlIgnore keeps this computed value out of serialization. Each read casts the
            /// current _intVer, so it always follows the latest raw value, for example an _intVer
            /// of 3 reads as (InternalVersion)3.
            /// </summary>
            [XmlIgnore]
            public InternalVersion internalVersion { get { return (InternalVersion)_intVer; } }
        }
    }
}
