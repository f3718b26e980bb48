/*
 * Lets XmlSerializer carry text as the uppercase hex of its UTF-8 bytes, with implicit conversions
 * to and from string.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common.Util.XmlSerializable
{
    /// <summary>
    /// A text whose xml form is the hex of its UTF-8 bytes.
    /// </summary>
    public struct Utf8String : IXmlSerializable
    {
        private string value;

        public Utf8String(string value)
        {
            this.value = value;
        }

        public static implicit operator string(Utf8String item)
        {
            return item.value;
        }

        public static implicit operator Utf8String(string value)
        {
            return new Utf8String(value);
        }

        public override string ToString()
        {
            // For example, "é" becomes the bytes C3 A9 and is written C3A9, and "Ab" is written
            // 4162. A null string writes as empty text.
            return Convert.ToHexString(Encoding.UTF8.GetBytes(value ?? ""));
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var text = reader.ReadElementContentAsString();
            // Bytes that aren't valid UTF-8 decode to replacement characters instead of failing.
            // Bad hex digits, or an odd number of them, throw a FormatException.
            value = Encoding.UTF8.GetString(Convert.FromHexString(text));
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(ToString());
        }
    }
}
