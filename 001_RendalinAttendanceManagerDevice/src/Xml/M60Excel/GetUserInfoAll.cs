/*
 * Describes the XML for reading one user's full record. The request carries the user ID under the
 * shared user-info subject. The response maps each reply element onto a typed property, with
 * wrapper types for booleans, UTF-16 text, binary data and the password.
 */
using System.Xml.Serialization;

using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class GetUserInfoAll
    {
        public class Request : XmlRequest<Response>
        {
            public override string Subject { get { return SubjectUserInfoAll; } }

            [XmlElement(ElementName = "UserID")]
            public long userID { get; set; }

            /// <summary>
            /// Uses new to hide the inherited static so it can be called through this nested class,
            /// and forwards to the base parser with Response as the type.
            /// </summary>
            public static new Response TryParseResponse(string response)
            {
                return XmlRequest<Response>.TryParseResponse(response);
            }
        }

        public class Response : XmlResponse
        {
            [XmlElement(ElementName = "Enabled")]
            public StrBool enabled { get; set; }

            /// <summary>
            /// Nullable, so it stays null when the reply has no ID element, while the non-nullable
            /// card number below stays 0 when its element is missing.
            /// </summary>
            [XmlElement(ElementName = "ID")]
            public long? id { get; set; }

            [XmlElement(ElementName = "Name")]
            public Utf16String name { get; set; }

            [XmlElement(ElementName = "Depart")]
            public Utf16String dept { get; set; }

            [XmlElement(ElementName = "Privilege")]
            public string privilege { get; set; }

            [XmlElement(ElementName = "Finger1")]
            public BinaryData vfinger1 { get; set; }

            [XmlElement(ElementName = "Finger2")]
            public BinaryData vfinger2 { get; set; }

            [XmlElement(ElementName = "Finger3")]
            public BinaryData vfinger3 { get; set; }

            [XmlElement(ElementName = "Face")]
            public BinaryData vface { get; set; }

            [XmlElement(ElementName = "Card")]
            public uint vcard { get; set; }

            [XmlElement(ElementName = "Password")]
            public IntPassword vpassword { get; set; }

            [XmlElement(ElementName = "Result")]
            public string result { get; set; }

            /// <summary>
            /// Empty override, so any parsed content is accepted without checks.
            /// </summary>
            internal override void ValidateContent() { }
        }
    }
}
