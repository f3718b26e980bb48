/*
 * Lets XmlSerializer carry text as the uppercase hex of its UTF-16 little-endian bytes, four hex
 * digits per code unit, with implicit conversions to and from string.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common.Util.XmlSerializable
{
    /// <summary>
    /// A text whose xml form is the hex of its UTF-16 (little-endian) bytes.
    /// </summary>
    public struct Utf16String : IXmlSerializable
    {
        private string value;

        public Utf16String(string value)
        {
            this.value = value;
        }

        public static implicit operator string(Utf16String item)
        {
            return item.value;
        }

        public static implicit operator Utf16String(string value)
        {
            return new Utf16String(value);
        }

        public override string ToString()
        {
            // For example, "Ab" becomes the bytes 41 00 62 00 and is written 41006200. A null
            // string writes as empty text.
            return Convert.ToHexString(Encoding.Unicode.GetBytes(value ?? ""));
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var text = reader.ReadElementContentAsString();
            // FromHexString accepts either letter case but throws on an odd number of digits or a
            // non-hex character. Empty text reads as an empty string, not null.
            value = Encoding.Unicode.GetString(Convert.FromHexString(text));
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(ToString());
        }
    }
}
