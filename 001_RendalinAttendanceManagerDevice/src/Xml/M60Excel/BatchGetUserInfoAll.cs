/*
 * Batches single-user lookups: each requested user ID becomes a GetUserInfoAll request,
 * XmlRequestSequence joins them into one packet, and the reply is parsed back into one
 * GetUserInfoAll response per user.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class BatchGetUserInfoAll
    {
        public class Request : XmlRequest<Response>
        {
            public override string Subject { get { return SubjectUserInfoAll; } }

            public IList<long> userIDs { get; set; }

            public override byte[] BuildPacket()
            {
                // A null userIDs throws ArgumentNullException from Select, and an empty list
                // yields a sequence with no requests.
                var requests = userIDs.Select(id => new GetUserInfoAll.Request() { userID = id });
                var builder = new XmlRequestSequence<GetUserInfoAll.Response>(requests);
                return builder.BuildPacket();
            }

            internal override XmlResponse ParseResponse(string contents)
            {
                // Parsing needs no request objects, so an empty array is enough to get a sequence
                // to parse with.
                var builder = new XmlRequestSequence<GetUserInfoAll.Response>(new GetUserInfoAll.Request[0]);
                var responses = builder.ParseResponse(contents);

                var response = new Response();
                response.UserDataList = responses.ToList();
                return response;
            }
        }

        public class Response : XmlResponse
        {
            public List<GetUserInfoAll.Response> UserDataList { get; set; }
        }
    }
}
