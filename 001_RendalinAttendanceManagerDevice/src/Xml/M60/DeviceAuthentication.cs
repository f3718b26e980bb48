using System.Linq;
using Rendalin.AttendanceManager.Device.Transport;
using System.Diagnostics;
using Rendalin.AttendanceManager.Common;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60
{
    public partial class DeviceAuthentication
    {
        /// <summary>
        /// The request to authenticate the device
        /// </summary>
        public class Request :
            XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "DeviceAuthentication"; }
            }

            /// <overrides/>
            [DebuggerStepThrough()]
            internal override bool UsesCustomExchange(){
                return true;
            }

            /// <overrides/>
            internal override XmlResponse PerformExchange(ClassicTransceiver transceiver)
            {
                // Generate a challenge string
                string challenge = Strings.RandomString(10);

                // Send the string to the device
                var writer = BinXml.Create().WriteStartElement("DeviceAuthentication");
                writer.WriteElementString("Challenge", challenge);
                writer.WriteEndElement();

                var transaction = new XmlTransaction();
                transaction.RawTransactData = Serializer.EncodeString(writer.ToString());
                transaction.TrDataEnds();

                var reply = transceiver.PerformPacketExchange(transaction);
                var response = (Response)new BinXmlDecompiler().Decompile(typeof(Response), reply.RawTransactData);

                // Check if the device returned the correct result
                response.Matches = challenge == Response.Decrypt(response.encryptedResponse);

                return response;
            }
        }

        /// <summary>
        /// The response from the device containing the encoded challenge response
        /// </summary>
        public partial class Response :
            XmlResponse
        {
            /// <summary>
            /// Flag if the device's response matches our challenge string
            /// </summary>
            [XmlIgnore]
            public bool Matches { get; internal set; }
        }

        private static readonly uint[] KeyTableA = new uint[8];

        private static readonly uint[] KeyTableB = new uint[8];
    }
}
