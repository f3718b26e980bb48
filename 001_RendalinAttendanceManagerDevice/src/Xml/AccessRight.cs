using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// Asks the device for the Xml access right; the device grants it to one owner at a time.
    /// </summary>
    public class AccessRight
    {
        public class Request : XmlRequest<Response>
        {
            public override string Subject
            {
                get { return "AccessRight"; }
            }
        }

        public class Response : XmlResponse
        {
            [XmlElement(ElementName = "Result")]
            public string result { get; set; }

            /// <summary>
            /// The owner the right is granted to, which HoldRight and ReleaseRight name.
            /// </summary>
            [XmlElement(ElementName = "OwnerID")]
            public int? ownerID { get; set; }

            [XmlElement(ElementName = "KeepConnection")]
            public bool keepConnection { get; set; }

            /// <summary>
            /// Throws when the device refused the right.
            /// </summary>
            public void CheckSuccess()
            {
                if (result != "OK" || !ownerID.HasValue)
                    throw new DeviceException(DeviceException.Reason.DeviceRequestInvalid);
            }
        }
    }
}
