/*
 * Writes one user's monthly shift assignments to the device. GetRequestString builds the
 * SetUserShift element as a string, BuildPacket encodes it for a single request, and
 * BatchSetUserShift concatenates several such strings inside its own root. The YearShift,
 * YearMonth, Dates and value layout matches what GetUserShift.Response and UserShiftEntry read
 * back.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using System.Xml;
using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class SetUserShift
    {
        public class Request :
            XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "SetUserShift"; }
            }
                        
            [XmlIgnore()]
            public long userID { private get; set; }

            /// <summary>
            /// Both userID and Shifts must be set first; the getters are private, and a null Shifts
            /// list, or a null Shifts on any entry, throws when GetRequestString counts it.
            /// </summary>
            public List<UserShiftEntry> Shifts { private get; set; }

            public string GetRequestString()
            {
                var writer = BinXml.Create();
                writer.WriteStartElement("SetUserShift");
                writer.WriteElementString("UserID", this.userID.ToString());

                for (int i = 0; i < this.Shifts.Count; i++) {
                    writer.WriteStartElement("YearShift");

                    var srCr = this.Shifts[i];

                    writer.WriteElementString("YearMonth", srCr.YearMonth.ToString());

                    writer.WriteStartElement("Dates");

                    var dates = srCr.Shifts;
                    // Writes one value element per entry of the month's list, in list order; an
                    // empty list leaves Dates with no children.
                    for (int x = 0; x < dates.Count; x++) {
                        writer.WriteStartElement("value");
                        writer.WriteValue(dates[x]);
                        writer.WriteEndElement();
                    }

                    // Closes Dates, then YearShift, before the next month starts.
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                return writer.ToString();
            }
            /// <summary>
            /// Encodes the request string of this SetUserShift request
            /// </summary>
            /// <returns>The bytes that make up this SetUserShift Xml request</returns>
            public override byte[] BuildPacket()
            {
                return Serializer.EncodeString(GetRequestString());
            }
        }

        public class Response :
            XmlResponse
        {
            private string _result;
            [XmlElement(ElementName="Result")]
            public string result 
            {
              get { return _result; }
              set { _result = value; }
            }

            /// <overrides/>
            internal override void Validate()
            {
                
            }
        }
    }
}
