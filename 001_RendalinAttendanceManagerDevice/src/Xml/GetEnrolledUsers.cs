/*
 * Defines the "GetEnrolledUsers" request and a response that collects the device's list of user
 * IDs as 64-bit numbers.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class GetEnrolledUsers {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return "GetEnrolledUsers"; } }
        }

        public class Response : XmlResponse {
            private List<long> idListField;

            /// <summary>
            /// With XmlElement and no XmlArray, each ID appears as its own repeated ID element with
            /// no wrapping list element. For example, three ID elements give a list of three longs.
            /// </summary>
            [XmlElement(ElementName = "ID")]
            public List<long> idList {
                get {
                    return idListField;
                }
                set {
                    idListField = value;
                }
            }
        }
    }
}
