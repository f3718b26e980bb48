/*
 * Request and response types for a bell schedule and a department list. SetBellTimeTable builds
 * its XML by hand, writing one BellTime element with six child values for each BellTimeEntry, then
 * encodes the text. GetBellTimeTable parses the BellTime elements of the reply back into the same
 * entry type, so both directions share one field set. GetDepartTable's Response maps repeated
 * Depart elements and a Count through XmlElement attributes. From these it derives a numbered
 * dictionary on demand.
 */
namespace Rendalin.AttendanceManager.Device.Xml.S300Excel {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    public class SetBellTimeTable {
        public class Request : XmlRequest<SetBellTimeTable.Response> {
            public override string Subject {
                get {
                    return "SetBellTimeTable";
                }
            }

            /// <summary>
            /// XmlIgnore keeps the list out of XML serialization, and the private getter makes it
            /// readable only inside the request, because BuildPacket writes it itself.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public System.Collections.Generic.List<BellTimeEntry> BellTimes {
                private get {
                    return _bellTimes;
                }
                set {
                    _bellTimes = value;
                }
            }

            public override byte[] BuildPacket() {
                var writer = Rendalin.AttendanceManager.Common.BinXml.Create().WriteStartElement(Subject);
                // BellTimes must be set, since a null list throws here. Entries go out in list
                // order, and an empty list sends a SetBellTimeTable element with no children.
                foreach (var bell in BellTimes) {
                    writer.WriteStartElement("BellTime");
                    // Numbers are written as decimal text with no range checks, so an Hour of 25
                    // is sent as 25.
                    writer.WriteElementString("No", bell.No.ToString());
                    writer.WriteElementString("Hour", bell.Hour.ToString());
                    writer.WriteElementString("Minute", bell.Minute.ToString());
                    writer.WriteElementString("Length", bell.Length.ToString());
                    // Type is already text and is written unchanged.
                    writer.WriteElementString("Type", bell.Type);
                    // Mask is sent as a decimal integer, not as bits or hex.
                    writer.WriteElementString("Mask", bell.Mask.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                return Rendalin.AttendanceManager.Common.Serializer.EncodeString(writer.ToString());
            }

            private System.Collections.Generic.List<BellTimeEntry> _bellTimes;
        }

        public class Response : XmlResponse {
            [System.Xml.Serialization.XmlElement(ElementName = "Result")]
            public string result {
                get {
                    return _result;
                }
                set {
                    _result = value;
                }
            }

            internal override void AfterParse() {
            }

            private string _result;
        }
    }

    /// <summary>
    /// Holds one bell slot. Its property names match the child elements BuildPacket writes, and
    /// GetBellTimeTable's parsing fills this same type from BellTime elements.
    /// </summary>
    public class BellTimeEntry {
        private int _no;

        private int _hour;

        private int _minute;

        private int _length;

        private string _type;

        private int _mask;

        public int No {
            get {
                return _no;
            }
            set {
                _no = value;
            }
        }

        public int Hour {
            get {
                return _hour;
            }
            set {
                _hour = value;
            }
        }

        public int Minute {
            get {
                return _minute;
            }
            set {
                _minute = value;
            }
        }

        public int Length {
            get {
                return _length;
            }
            set {
                _length = value;
            }
        }

        public string Type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }

        public int Mask {
            get {
                return _mask;
            }
            set {
                _mask = value;
            }
        }
    }

    public class GetBellTimeTable {
        public class Request : XmlRequest<GetBellTimeTable.Response> {
            public override string Subject {
                get {
                    return "GetBellTimeTable";
                }
            }

            /// <summary>
            /// Every BellTime element in the reply becomes one BellTimeEntry, in the order
            /// ParseElements returns them.
            /// </summary>
            internal override XmlResponse ParseResponse(string xml) {
                return new Response { BellTimes = ParseElements<BellTimeEntry>(xml, "BellTime") };
            }
        }

        public class Response : XmlResponse {
            [System.Xml.Serialization.XmlIgnore]
            public System.Collections.Generic.List<BellTimeEntry> BellTimes {
                get {
                    return _bellTimes;
                }
                // The setter is internal, so only code in this assembly, such as ParseResponse,
                // assigns the list.
                internal set {
                    _bellTimes = value;
                }
            }

            private System.Collections.Generic.List<BellTimeEntry> _bellTimes;
        }
    }

    public class GetDepartTable {
        /// <summary>
        /// Only the subject is overridden, and everything else is inherited from XmlRequest.
        /// </summary>
        public class Request : XmlRequest<GetDepartTable.Response> {
            public override string Subject {
                get {
                    return "GetDepartTable";
                }
            }
        }

        public class Response : XmlResponse {
            /// <summary>
            /// A public field filled from the Depart elements; each name's position becomes its
            /// department number in departTable.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "Depart")]
            public System.Collections.Generic.List<Rendalin.AttendanceManager.Common.Util.XmlSerializable.Utf16String> departList;

            private int _count;

            /// <summary>
            /// Count limits how many Depart entries departTable uses.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "Count")]
            public int count {
                get {
                    return _count;
                }
                set {
                    _count = value;
                }
            }

            /// <summary>
            /// Computed anew on every read and ignored by XML serialization.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public System.Collections.Generic.Dictionary<int, string> departTable {
                get {
                    // A null list counts as empty. The first count names are paired with their
                    // zero-based position as the key, so names A, B, C with count 2 give {0: A, 1:
                    // B}. A count above the list length uses all names, and a count of zero or
                    // less gives an empty dictionary.
                    return (departList ?? new List<Rendalin.AttendanceManager.Common.Util.XmlSerializable.Utf16String>()).Take(count).Select((name, no) => new { name, no }).ToDictionary(d => d.no, d => (string)d.name);
                }
            }
        }
    }
}
