/*
 * Lets XmlSerializer carry a flag as the number 1 or 0, with implicit conversions to and from
 * bool.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common.Util.XmlSerializable
{
    /// <summary>
    /// A flag whose xml text is a number: 1 for true, 0 for false.
    /// </summary>
    public struct IntBool : IXmlSerializable
    {
        private bool value;

        public IntBool(bool value)
        {
            this.value = value;
        }

        public static implicit operator bool(IntBool item)
        {
            return item.value;
        }

        public static implicit operator IntBool(bool value)
        {
            return new IntBool(value);
        }

        public override string ToString()
        {
            return value ? "1" : "0";
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var text = reader.ReadElementContentAsString();
            // Any nonzero number reads as true, so 2 or -1 count as true. Empty or non-numeric
            // text throws a FormatException from Int32.Parse.
            value = Int32.Parse(text) != 0;
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(ToString());
        }
    }
}
