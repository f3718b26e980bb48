/*
 * Defines the request and response pair for the "DeleteAllUsers" subject; the response adds no
 * fields of its own beyond XmlResponse.
 */
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml {
    public class DeleteAllUsers {
        public class Request : XmlRequest<Response> {
            public override string Subject { get { return "DeleteAllUsers"; } }
        }

        public class Response : XmlResponse {
        }
    }
}
