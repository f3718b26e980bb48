/*
 * Defines request and response packets for one device's XML commands: reading one user's full
 * record, paging through the attendance and management logs, and uploading a department table.
 * Each Request names its command through Subject and is typed by its Response. Plain responses are
 * filled from the XmlElement-named elements. The two log requests override BroadcastRecv to
 * collect raw pages from the transceiver through LogPages.Receive and wrap the bytes in a Response
 * that decodes fixed-size records by index. SetDepartTable writes its own packet body with BinXml
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Rendalin.AttendanceManager.Common;
using Rendalin.AttendanceManager.Device.Transport;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using Rendalin.AttendanceManager.Common.Util;

namespace Rendalin.AttendanceManager.Device.Xml.S300Excel {
    /// <summary>
    /// Command pair for one user: the request sends a user ID, and the response returns that user's
    /// flags, names, finger data, card, password and result text.
    /// </summary>
    public class GetUserInfoAll {
        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return "GetUserInfoAll";
                }
            }
            
            /// <summary>
            /// Sent as the UserID element; the device looks up the user by this value.
            /// </summary>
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

            /// <summary>
            /// No work is needed after binding, because every field maps straight to an element.
            /// </summary>
            internal override void OnDeserialized() {
            }
        }
    }

    public class ReadAttendLog {

        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return "ReadAttendLog";
                }
            }

            internal override bool readRange { get { return true; } }

            public int startPos { get; set; }

            public int readCount { get; set; }

            /// <summary>
            /// LogPages.Receive hands back the concatenated record bytes plus paging figures
            /// through its out parameters. count uses integer division, so trailing bytes short of
            /// a whole record are not counted: 3 * RecordSize + 2 bytes gives count 3.
            /// </summary>
            internal override XmlResponse BroadcastRecv(ClassicTransceiver transceiver) {
                int total, unit, page;
                var log = LogPages.Receive(transceiver, RecordSize, out total, out unit, out page);
                return new Response { logData = log, totalLoggingCount = total, pagingUnitCount = unit, pageIndex = page, count = log.Length / RecordSize };
            }
        }

        /// <summary>
        /// The request and the response share this size, so count and the per-record offsets agree
        /// on where each record starts.
        /// </summary>
        private const int RecordSize = PacketLayout.S300ExcelAttendRecordSize;

        ///<summary>응답 패킷</summary>
        public class Response : XmlResponse {

            /// <summary>
            /// Holds the raw records back to back; it is set only through the write-only logData.
            /// </summary>
            byte[] logArray;

            internal byte[] logData { set { this.logArray = value; } }

            internal int totalLoggingCount { private get; set; }

            internal int pagingUnitCount { private get; set; }

            internal int pageIndex { private get; set; }

            public int count { get; set; }

            /// <summary>
            /// Attendance record layout: the position is at offset 0, the user ID at 4, and the
            /// time at 8, each read in the machine's byte order. Record 2, for example, starts at 2
            /// * RecordSize. An index at or past count reads beyond the array, and BitConverter
            /// throws.
            /// </summary>
            public int pos(int index) { return BitConverter.ToInt32(logArray, index * RecordSize); }

            /// <summary>
            /// The stored value is unsigned seconds added to S300Epoch.
            /// </summary>
            public DateTime time(int index) { return PacketLayout.S300Epoch.AddSeconds(BitConverter.ToUInt32(logArray, index * RecordSize + 8)); }

            /// <summary>
            /// Read as unsigned and widened to long, so IDs above int.MaxValue stay positive.
            /// </summary>
            public long userID(int index) { return BitConverter.ToUInt32(logArray, index * RecordSize + 4); }
        }
    }

    public class ReadManageLog {
        
        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return "ReadManageLog";
                }
            }

            internal override bool readRange { get { return true; } }

            public int startPos { get; set; }

            public int readCount { get; set; }

            /// <summary>
            /// Works the same way as the attendance log, but divides by the management record size.
            /// </summary>
            internal override XmlResponse BroadcastRecv(ClassicTransceiver transceiver) {
                int total, unit, page;
                var log = LogPages.Receive(transceiver, RecordSize, out total, out unit, out page);
                return new Response { logData = log, totalLoggingCount = total, pagingUnitCount = unit, pageIndex = page, count = log.Length / RecordSize };
            }
        }

        private const int RecordSize = PacketLayout.S300ExcelManageRecordSize;
        
        ///<summary>응답 패킷</summary>
        public class Response : XmlResponse {

            byte[] logArray;

            internal byte[] logData { set { this.logArray = value; } }

            internal int totalLoggingCount { private get; set; }

            internal int pagingUnitCount { private get; set; }

            internal int pageIndex { private get; set; }

            public int count { get; set; }

            /// <summary>
            /// Management record layout: position at 0, manager ID at 4, user ID at 8, time at 12,
            /// action at 16 and backup at 20.
            /// </summary>
            public int pos(int index) { return BitConverter.ToInt32(logArray, index * RecordSize); }
            
            /// <summary>
            /// The time is unsigned seconds from S300Epoch, read at offset 12 rather than 8 as in
            /// attendance records.
            /// </summary>
            public DateTime time(int index) { return PacketLayout.S300Epoch.AddSeconds(BitConverter.ToUInt32(logArray, index * RecordSize + 12)); }

            /// <summary>
            /// The manager ID and user ID are read unsigned and widened to long, as in the
            /// attendance log.
            /// </summary>
            public long managerID(int index) { return BitConverter.ToUInt32(logArray, index * RecordSize + 4); }

            public long userID(int index) { return BitConverter.ToUInt32(logArray, index * RecordSize + 8); }

            public int action(int index) { return BitConverter.ToInt32(logArray, index * RecordSize + 16); }

            public int backup(int index) { return BitConverter.ToInt32(logArray, index * RecordSize + 20); }
        }

    }

    public class SetDepartTable {

        ///<summary>요청 패킷</summary>
        public class Request : XmlRequest<Response> {
            public override string Subject {
                get {
                    return "SetDepartTable";
                }
            }
            /// <summary>
            /// Maps department number to name, and must be set before BuildPacket runs. Keys below
            /// zero are never sent, because the loop starts at 0.
            /// </summary>
            public Dictionary<int, string> departTable;
            public override byte[] BuildPacket() {
                // The device keeps departments by number: one Depart element for each number up to the highest.
                var writer = BinXml.Create().WriteStartElement(Subject);
                // Gaps are filled in. Take {0:"A", 2:"C"}: Max is 2, so count is 3, and three
                // Depart elements are written. For number 1, TryGetValue leaves name null, and
                // that null is what Utf16String receives.
                var count = departTable.Count == 0 ? 0 : departTable.Keys.Max() + 1;
                writer.WriteElementString("Count", count.ToString());
                for (int no = 0; no < count; no++) {
                    string name;
                    departTable.TryGetValue(no, out name);
                    writer.WriteElementString("Depart", new Utf16String(name).ToString());
                }
                writer.WriteEndElement();
                // The finished XML text is turned into the packet bytes here.
                return Serializer.EncodeString(writer.ToString());
            }
        }

        ///<summary>응답 패킷</summary>
        public class Response : XmlResponse {
            
            [XmlElement(ElementName = "Result")]
            public string result {
                set;
                get;
            }

            /// <summary>
            /// Only Result is returned, so nothing further is done after binding.
            /// </summary>
            internal override void OnDeserialized() {
            }
        }
    }

}
