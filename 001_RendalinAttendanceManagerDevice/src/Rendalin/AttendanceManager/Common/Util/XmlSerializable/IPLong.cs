/*
 * Lets XmlSerializer carry an IPv4 address as the decimal UInt32 built from its four bytes, with
 * implicit conversions to and from IPAddress.
 */
using System;
using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common.Util.XmlSerializable
{
    /// <summary>
    /// An IPv4 address whose xml text is the number of its four bytes (little-endian).
    /// </summary>
    public struct IPLong : IXmlSerializable
    {
        private IPAddress value;

        public IPLong(IPAddress value)
        {
            this.value = value;
        }

        public static implicit operator IPAddress(IPLong item)
        {
            return item.value;
        }

        public static implicit operator IPLong(IPAddress value)
        {
            return new IPLong(value);
        }

        public override string ToString()
        {
            return BitConverter.ToUInt32((value ?? IPAddress.Any).GetAddressBytes(), 0).ToString();
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            var text = reader.ReadElementContentAsString();
            // Reading reverses this, so 167880896 gives back 192.168.1.10. Text outside the UInt32
            // range, or not a number, throws.
            value = new IPAddress(BitConverter.GetBytes(UInt32.Parse(text)));
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(ToString());
        }
    }
}
