using System.Xml.Serialization;
using System.Resources;
using System.Xml;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// Reset and clear the Timezone table for the device
    /// Removes all user Timezone for all users as well
    /// </summary>
    public class ResetAccessTZTable
    {
        /// <summary>
        /// The request to reset/clear this device's Timezone table
        /// </summary>
        public class Request :
            XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "ResetAccTZTable"; }
            }
        }

        /// <summary>
        /// The device's response confirming the reset and clear request
        /// </summary>
        public class Response :
            XmlResponse
        {
        }
    }
}
