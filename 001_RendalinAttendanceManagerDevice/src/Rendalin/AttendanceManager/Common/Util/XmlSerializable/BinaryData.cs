/*
 * Wraps a byte array so XmlSerializer writes it as base64 text and reads it back. The implicit
 * conversions let fields be assigned from and to byte[] directly.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common.Util.XmlSerializable
{
    /// <summary>
    /// Binary data (a finger or face template) whose xml text is its base64.
    /// </summary>
    public struct BinaryData : IXmlSerializable
    {
        private byte[] value;

        public BinaryData(byte[] value)
        {
            this.value = value;
        }

        public static implicit operator byte[](BinaryData item)
        {
            return item.value;
        }

        public static implicit operator BinaryData(byte[] value)
        {
            return new BinaryData(value);
        }

        public override string ToString()
        {
            // A null array writes as empty text, and empty text reads back as an empty array, not
            // null.
            return Convert.ToBase64String(value ?? new byte[0]);
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var text = reader.ReadElementContentAsString();
            // Text that isn't valid base64 throws a FormatException out of deserialization.
            value = Convert.FromBase64String(text);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(ToString());
        }
    }
}
