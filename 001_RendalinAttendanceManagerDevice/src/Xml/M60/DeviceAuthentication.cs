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

                byte[] response = Serializer.EncodeString(writer.ToString());
                var temp = new XmlTransaction();
                temp.RawTransactData = response;
                temp.TrDataEnds();

                BinXmlDecompiler decomp = new BinXmlDecompiler();
                var response_decoded = transceiver.PerformPacketExchange(temp) as XmlTransaction;
                var temp2 = (Response)(decomp.Decompile(typeof(Response), response_decoded.RawTransactData));

                // Check if the device returned the correct result
                temp2.Matches = challenge == Rendalin.AttendanceManager.Device.Xml.M60.DeviceAuthentication.Response.Decrypt(temp2.encryptedResponse);

                return temp2;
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
