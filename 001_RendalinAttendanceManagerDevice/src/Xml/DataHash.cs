using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// The hash the device computes over a user's record; its xml text is the hash in hex.
    /// </summary>
    public struct DataHash : IXmlSerializable
    {
        private string value;

        public DataHash(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value;
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            value = reader.ReadElementContentAsString();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteString(value);
        }
    }
}
