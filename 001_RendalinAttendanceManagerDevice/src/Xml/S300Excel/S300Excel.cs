using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Rendalin.AttendanceManager.Device.Transport;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using Rendalin.AttendanceManager.Common.Util;

namespace Rendalin.AttendanceManager.Device.Xml.S300Excel {
    public class GetUserInfoAll {
        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return null;
                }
            }
            
            [XmlElement(ElementName="UserID")]
            public long userID {
                set;
                get;
            }
        }
        
        ///<summary>응답 패킷</summary>
        public class Response : XmlResponse {

            [XmlElement(ElementName="Enabled")]
            public StrBool enabled {
                set;
                get;
            }
            
            [XmlElement(ElementName="Name")]
            public Utf16String name {
                set;
                get;
            }
            
            [XmlElement(ElementName="Depart")]
            public Utf16String dept {
                set;
                get;
            }
            
            [XmlElement(ElementName="Privilege")]
            public string privilege {
                set;
                get;
            }
            
            [XmlElement(ElementName="Finger1")]
            public BinaryData vfinger1 {
                set;
                get;
            }
            
            [XmlElement(ElementName="Finger2")]
            public BinaryData vfinger2 {
                set;
                get;
            }
            
            [XmlElement(ElementName="Finger3")]
            public BinaryData vfinger3 {
                set;
                get;
            }
            
            [XmlElement(ElementName="Card")]
            public uint vcard {
                set;
                get;
            }
            
            [XmlElement(ElementName="Password")]
            public IntPassword vpassword {
                set;
                get;
            }
            
            [XmlElement(ElementName="Result")]
            public string result {
                set;
                get;
            }

            internal override void OnDeserialized() {
            }
        }
    }

    public class ReadAttendLog {

        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            internal override bool readRange { get { return true; } }

            public int startPos { get; set; }

            public int readCount { get; set; }

            internal override XmlResponse BroadcastRecv(ClassicTransceiver transceiver) {
                return null;
            }
        }

        ///<summary>응답 패킷</summary>
        public class Response : XmlResponse {

            byte[] logArray;

            internal byte[] logData { set { this.logArray = value; } }

            internal int totalLoggingCount { private get; set; }

            internal int pagingUnitCount { private get; set; }

            internal int pageIndex { private get; set; }

            public int count { get; set; }

            public int pos(int index) { return 0; }

            public DateTime time(int index) { return default(DateTime); }

            public long userID(int index) { return 0; }
        }
    }

    public class ReadManageLog {
        
        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            internal override bool readRange { get { return true; } }

            public int startPos { get; set; }

            public int readCount { get; set; }

            internal override XmlResponse BroadcastRecv(ClassicTransceiver transceiver) {
                return null;
            }
        }
        
        ///<summary>응답 패킷</summary>
        public class Response : XmlResponse {

            byte[] logArray;

            internal byte[] logData { set { this.logArray = value; } }

            internal int totalLoggingCount { private get; set; }

            internal int pagingUnitCount { private get; set; }

            internal int pageIndex { private get; set; }

            public int count { get; set; }

            public int pos(int index) { return 0; }
            
            public DateTime time(int index) { return default(DateTime); }

            public long managerID(int index) { return 0; }

            public long userID(int index) { return 0; }

            public int action(int index) { return 0; }

            public int backup(int index) { return 0; }
        }

    }

    public class SetDepartTable {

        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return null;
                }
            }
            public Dictionary<int, string> departTable;
            public override byte[] BuildPacket() {
                return null;
            }
        }

        ///<summary>응답 패킷</summary>
        public class Response : XmlResponse {
            
            [XmlElement(ElementName = "Result")]
            public string result {
                set;
                get;
            }

            internal override void OnDeserialized() {
            }
        }
    }

}
