/*
 * Asks the device for data hashes of chosen users. BuildPacket writes one GetUserInfoHash element
 * with a UserID child for each requested ID, then encodes the text through
 * Serializer.EncodeString. ParseResponse turns every Hash element of the reply into a DataHash
 * list.
 */
namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class GetUserInfoHash {
        public class Request : XmlRequest<GetUserInfoHash.Response> {
            public override string Subject {
                get {
                    return "GetUserInfoHash";
                }
            }

            private System.Collections.Generic.IList<long> _userIDs;

            public System.Collections.Generic.IList<long> userIDs {
                get {
                    return _userIDs;
                }
                set {
                    _userIDs = value;
                }
            }

            public override byte[] BuildPacket() {
                var writer = Rendalin.AttendanceManager.Common.BinXml.Create().WriteStartElement(Subject);
                // userIDs must be set before building: a null list throws here, and an empty list
                // sends the element with no UserID children.
                foreach (var id in userIDs)
                    writer.WriteElementString("UserID", id.ToString());
                writer.WriteEndElement();
                return Rendalin.AttendanceManager.Common.Serializer.EncodeString(writer.ToString());
            }

            internal override XmlResponse ParseResponse(string contents) {
                // Hashes are returned as ParseElements finds them, with no matching against the
                // requested IDs.
                return new Response { hashes = ParseElements<DataHash>(contents, "Hash") };
            }
        }

        public class Response : XmlResponse {
            private System.Collections.Generic.IList<DataHash> _hashes;

            public System.Collections.Generic.IList<DataHash> hashes {
                get {
                    return _hashes;
                }
                set {
                    _hashes = value;
                }
            }
        }
    }
}
