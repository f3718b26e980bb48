/*
 * Builds the ReleaseRight request, which names the owner in an OwnerID element, and reads the
 * device's Result text back.
 */
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// Gives the access right back to the device.
    /// </summary>
    public class ReleaseRight
    {
        public class Request : XmlRequest<Response>
        {
            public Request(int ownerID)
            {
                this.ownerID = ownerID;
            }

            public override string Subject
            {
                get { return "ReleaseRight"; }
            }

            /// <summary>
            /// Written as OwnerID, the element name AccessRight's response uses, so the granted
            /// value passes through unchanged.
            /// </summary>
            [XmlElement(ElementName = "OwnerID")]
            public int ownerID { get; set; }
        }

        public class Response : XmlResponse
        {
            /// <summary>
            /// Kept as raw text and not checked here, so a refusal shows only in this value.
            /// </summary>
            [XmlElement(ElementName = "Result")]
            public string result { get; set; }
        }
    }
}
