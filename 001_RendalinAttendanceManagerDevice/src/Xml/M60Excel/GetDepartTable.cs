using System.Collections.Generic;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel {
    public class GetDepartTable {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return null; } }
        }

        public class Response : XmlResponse {
            [XmlElement(ElementName = "Depart")]
            public List<Utf16String> departList;

            private int countField;

            [XmlElement(ElementName = "Count")]
            public int count {
                get {
                    return 0;
                }
                set {
                }
            }

            [XmlIgnore]
            public Dictionary<int, string> departTable {
                get {
                    return null;
                }
            }
        }
    }
}
