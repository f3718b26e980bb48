namespace Rendalin.AttendanceManager.Device.Xml.M60 {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class GetUserInfoHash {
        public class Request : XmlRequest<GetUserInfoHash.Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            private System.Collections.Generic.IList<long> _userIDs;

            public System.Collections.Generic.IList<long> userIDs {
                get {
                    return null;
                }
                set {
                }
            }

            public override byte[] BuildPacket() {
                return null;
            }

            internal override XmlResponse ParseResponse(string contents) {
                return null;
            }
        }

        public class Response : XmlResponse {
            private System.Collections.Generic.IList<DataHash> _hashes;

            public System.Collections.Generic.IList<DataHash> hashes {
                get {
                    return null;
                }
                set {
                }
            }
        }
    }
}
