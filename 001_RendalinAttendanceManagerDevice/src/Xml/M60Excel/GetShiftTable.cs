/*
 * Reads the device's shift table: Request.ParseResponse passes the raw reply to the base helper
 * ParseElements with the item name ShiftdataItem, the same element SetShiftTable writes, and
 * stores the result in Response.Shifts.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using System.Xml;
using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class GetShiftTable
    {
        public class Request :
            XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "GetShiftTable"; }
            }

            /// <overrides/>
            internal override XmlResponse ParseResponse(string xml) {
                return new Response { Shifts = ParseElements<ShiftEntry>(xml, "ShiftdataItem") };
            }
        }

        public class Response :
            XmlResponse
        {
            private List<ShiftEntry> _shifts;
            /// <summary>
            /// Left out of XML serialization and settable only inside the assembly, so Shifts is
            /// filled by ParseResponse alone.
            /// </summary>
            [XmlIgnore()]
            public List<ShiftEntry> Shifts {
                get { return _shifts; }
                internal set { _shifts = value; }
            }
        }
    }
}
