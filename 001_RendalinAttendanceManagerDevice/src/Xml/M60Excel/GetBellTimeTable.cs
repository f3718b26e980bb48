/*
 * Requests the bell time table. The reply is parsed by hand rather than by plain deserialization:
 * ParseResponse collects every BellTime element into BellTimeEntry objects and stores the list on
 * a new Response.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel {
    public class GetBellTimeTable {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return "GetBellTimeTable"; } }

            /// <summary>
            /// Overrides the default parsing so the list is built by ParseElements from the
            /// elements named "BellTime".
            /// </summary>
            internal override XmlResponse ParseResponse(string xml) {
                return new Response { BellTimes = ParseElements<BellTimeEntry>(xml, "BellTime") };
            }
        }

        public class Response : XmlResponse {
            private List<BellTimeEntry> bellTimes;
			
            /// <summary>
            /// XmlIgnore keeps the serializer from touching this list. The internal setter means
            /// only this assembly, here ParseResponse, can assign it.
            /// </summary>
            [XmlIgnore]
            public List<BellTimeEntry> BellTimes {
                get {
                    return bellTimes;
                }
                internal set {
                    bellTimes = value;
                }
            }
        }
    }
}
