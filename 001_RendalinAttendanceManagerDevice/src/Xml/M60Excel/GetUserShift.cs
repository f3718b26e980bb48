using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class UserShiftEntry {
        public int YearMonth { get; set; }
        [XmlArray("Dates"), XmlArrayItem("value")]
        public List<Int32?> Shifts { get; set; }
    }

    public class GetUserShift
    {
        public class Request :
            XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "GetUserShift"; }
            }

            [XmlElement(ElementName = "UserID")]
            public long userID { get; set; }

            /// <overrides/>
            internal override XmlResponse ParseResponse(string xml)
            {
                return TryParseResponse(xml);                
            }

            public static Response TryParseResponse(string response)
            {
                // The response will always be empty
                // if the user does not exist
                // The response in this case just needs a UserID element
                // So if this check passes we make a dummy response
                if (string.IsNullOrEmpty(response))
                    return new Response() { UserID = null };
                


                return (Response)new BinXmlDecompiler().Decompile(typeof(Response), response);
            }
        }

        public class Response :
            XmlResponse
        {
            private List<UserShiftEntry> _shifts;
            [XmlIgnore()]
            public List<UserShiftEntry> Shifts {
                get { return _shifts; }
                internal set { _shifts = value; }
            }

            [XmlElement(ElementName = "ID")]
            public long? UserID { get; set; }

            /// <summary>
            /// The shifts as the device sends them, one YearShift element a month.
            /// </summary>
            [XmlElement(ElementName = "YearShift")]
            public List<UserShiftEntry> yearShifts {
                get { return _shifts; }
                set { _shifts = value; }
            }
        }
    }
}
