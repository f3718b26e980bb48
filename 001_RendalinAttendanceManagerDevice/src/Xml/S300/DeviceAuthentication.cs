/*
 * Lets the host check that a device is genuine. PrepareRequest stores a random 10-character
 * challenge, and the device is expected to answer with that text encrypted and in base64.
 * GetResponse sends the request, decrypts the answer with the fixed key and IV, and sets Matches
 * to whether it equals the stored challenge. Because the check reads the challenge from the same
 * Request instance, PrepareRequest must run on it before GetResponse.
 */
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common;
using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml.S300 {
    public class DeviceAuthentication {
        /// <summary>
        /// Key and IV shared by every request and passed to ChallengeCipher.Decrypt.
        /// </summary>
        private static readonly uint[] cipher_key = { 0x00000000, 0x00000000, 0x00000000, 0x00000000,
                                      0x00000000, 0x00000000, 0x00000000, 0x00000000 };
        private static readonly uint[] cipher_iv = { 0x00000000, 0x00000000, 0x00000000, 0x00000000,
                                     0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        public class Request : XmlRequest<Response> {
            public override string Subject { get { return "DeviceAuthentication"; } }
            internal override bool ReplyExpected { get { return true; } }

            /// <summary>
            /// The random text the device is asked to encrypt.
            /// </summary>
            [XmlElement(ElementName = "Challenge")]
            public string challenge { get; private set; }

            internal override void PrepareRequest() {
                challenge = Strings.RandomString(10);
            }

            /// <summary>
            /// Matches is set only here, after the reply arrives. The comparison is ordinal and
            /// exact, so any difference, even in case, gives false.
            /// </summary>
            internal override XmlResponse GetResponse(ClassicTransceiver transceiver) {
                var response = (Response)SendRequest(transceiver);
                response.Matches = challenge == ChallengeCipher.Decrypt(cipher_key, cipher_iv, response.encryptedResponse);
                return response;
            }
        }

        public class Response : XmlResponse {
            private bool matchesField;

            /// <summary>
            /// XmlIgnore keeps any XML element from setting this flag, so it only reflects the
            /// local comparison.
            /// </summary>
            [XmlIgnore]
            public bool Matches {
                get {
                    return matchesField;
                }
                internal set {
                    matchesField = value;
                }
            }

            /// <summary>
            /// The device's answer to the challenge: the challenge encrypted, in base64.
            /// </summary>
            [XmlElement(ElementName = "EncryptedResponse")]
            public string encryptedResponse { get; set; }
        }
    }
}
