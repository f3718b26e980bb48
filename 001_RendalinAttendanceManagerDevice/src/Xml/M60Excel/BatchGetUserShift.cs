/*
 * Fetches shift data for several users in one exchange: BuildPacket writes one GetUserShiftItem
 * per ID in userIDs, and ParseResponse splits the reply into its GetUserShiftResponse elements and
 * hands each to the single-user GetUserShift parser, gathering the results in reply order into
 * UserShiftList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class BatchGetUserShift
    {
        public class Request : XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "BatchGetUserShift"; }
            }

            /// <summary>
            /// Must be set before BuildPacket; a null list throws on Count, and an empty one yields
            /// a GetUserShift element with no items.
            /// </summary>
            public IList<long> userIDs { get; set; }

            public override byte[] BuildPacket() {
                var writer = BinXml.Create();
                writer.WriteStartElement("GetUserShift");
                for (int i = 0; i < userIDs.Count; i++) {
                    writer.WriteStartElement("GetUserShiftItem");
                    writer.WriteElementString("UserID", userIDs[i].ToString());

                    // Every item carries the same fixed Begin and End values; only UserID changes
                    // from item to item.
                    writer.WriteElementString("Begin", "1");
                    writer.WriteElementString("End", "32767");

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                return Serializer.EncodeString(writer.ToString());
            }

            /// <overrides/>
            internal override XmlResponse ParseResponse(string contents)
            {
                var reader = BinXml.Create(contents);
                var userResponse = reader.Find("GetUserShiftResponse");
                var list = new List<GetUserShift.Response>();
                // Walks sibling elements until none is left, so a reply with no
                // GetUserShiftResponse element yields an empty UserShiftList rather than null.
                while (userResponse != null) {
                    var response = new GetUserShift.Request().ParseResponse(userResponse.ToString());
                    list.Add((GetUserShift.Response)response);
                    userResponse = reader.FindSiblingElement("GetUserShiftResponse");
                }
                return new Response() { UserShiftList = list };
            }
        }

        public class Response :
            XmlResponse
        {
            public List<GetUserShift.Response> UserShiftList { get; set; }
        }
    }
}
