/*
 * Keep-alive request with no payload and an empty response type; it goes through the base path,
 * which reads the device's reply as UTF-8 xml.
 */
using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml
{
    public class KeepAlive
    {
        public class Request : XmlRequest<Response>
        {
            #region Properties

            public override string Subject { get { return "KeepAlive"; } }

            #endregion

            #region Methods

            internal override bool BuildPayload() { return true; }

            internal override XmlResponse SendRequest(ClassicTransceiver transceiver)
            {
                return ProcessSend(transceiver);
            }

            public XmlResponse ProcessSend(ClassicTransceiver transceiver)
            {
                // Calls the base receive directly; an empty reply parses to null rather than to a
                // Response.
                return base.SendRequest(transceiver);
            }

            #endregion
        }

        public class Response : XmlResponse
        {
        }
    }
}
