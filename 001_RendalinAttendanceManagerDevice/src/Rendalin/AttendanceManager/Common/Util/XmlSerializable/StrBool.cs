/*
 * Lets XmlSerializer carry a flag as the word true or false, with implicit conversions to and from
 * bool.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common.Util.XmlSerializable
{
    /// <summary>
    /// A flag whose xml text is a word: true or false.
    /// </summary>
    public struct StrBool : IXmlSerializable
    {
        private bool value;

        public StrBool(bool value)
        {
            this.value = value;
        }

        public static implicit operator bool(StrBool item)
        {
            return item.value;
        }

        public static implicit operator StrBool(bool value)
        {
            return new StrBool(value);
        }

        public override string ToString()
        {
            return value ? "true" : "false";
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var text = reader.ReadElementContentAsString();
            // Reading is looser than writing: "true" in any letter case and the digit 1 both read
            // as true. Anything else reads as false without error, including empty text, "0",
            // "yes" and " true" with spaces.
            value = String.Equals(text, "true", StringComparison.OrdinalIgnoreCase) || text == "1";
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(ToString());
        }
    }
}
