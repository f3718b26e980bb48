/*
 * Requests the department table. The response holds the raw Depart names and a Count, and
 * departTable turns them into a lookup keyed by each name's position in the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel {
    public class GetDepartTable {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return "GetDepartTable"; } }
        }

        public class Response : XmlResponse {
            /// <summary>
            /// Each repeated Depart element becomes one Utf16String entry.
            /// </summary>
            [XmlElement(ElementName = "Depart")]
            public List<Utf16String> departList;

            private int countField;

            /// <summary>
            /// Count limits how many names departTable uses, and it may be smaller than the number
            /// of Depart elements.
            /// </summary>
            [XmlElement(ElementName = "Count")]
            public int count {
                get {
                    return countField;
                }
                set {
                    countField = value;
                }
            }

            /// <summary>
            /// A new dictionary is built on every read, so changes to departList or count show up
            /// at once. For example, names A, B and C with count 2 give {0: A, 1: B}. A null list
            /// or a count of zero or less gives an empty table, and a count above the list size
            /// just uses the whole list.
            /// </summary>
            [XmlIgnore]
            public Dictionary<int, string> departTable {
                get {
                    return (departList ?? new List<Utf16String>()).Take(count).Select((name, no) => new { name, no }).ToDictionary(d => d.no, d => (string)d.name);
                }
            }
        }
    }
}
