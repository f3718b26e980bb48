/*
 * Lets XmlSerializer carry a numeric password as its decimal text, with implicit conversions to
 * and from int.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common.Util.XmlSerializable
{
    /// <summary>
    /// A numeric password whose xml text is its number.
    /// </summary>
    public struct IntPassword : IXmlSerializable
    {
        private int value;

        public IntPassword(int value)
        {
            this.value = value;
        }

        public static implicit operator int(IntPassword item)
        {
            return item.value;
        }

        public static implicit operator IntPassword(int value)
        {
            return new IntPassword(value);
        }

        public override string ToString()
        {
            return value.ToString();
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var text = reader.ReadElementContentAsString();
            // An empty element reads as 0 instead of failing. Other non-numeric text, or a number
            // beyond the Int32 range, throws from Int32.Parse. Written values are never empty: 0
            // goes out as "0".
            value = text.Length == 0 ? 0 : Int32.Parse(text);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(ToString());
        }
    }
}
