using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel {
    public class GetBellTimeTable {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return null; } }

            internal override XmlResponse ParseResponse(string xml) {
                return null;
            }
        }

        public class Response : XmlResponse {
            private List<BellTimeEntry> bellTimes;
			
            [XmlIgnore]
            public List<BellTimeEntry> BellTimes {
                get {
                    return null;
                }
                internal set {
                }
            }
        }
    }
}
