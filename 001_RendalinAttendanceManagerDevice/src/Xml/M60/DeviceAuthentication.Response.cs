using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60
{
    public partial class DeviceAuthentication
    {
        public partial class Response
        {
            /// <summary>
            /// The device's answer to the challenge: the challenge encrypted, in base64.
            /// </summary>
            [XmlElement(ElementName = "EncryptedResponse")]
            public string encryptedResponse { get; set; }

            /// <summary>
            /// Decrypts the device's answer with the key tables.
            /// </summary>
            public static string Decrypt(string encrypted)
            {
                return ChallengeCipher.Decrypt(KeyTableA, KeyTableB, encrypted);
            }
        }
    }
}
