using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Rendalin.AttendanceManager.Common
{
    /// <summary>
    /// Writes and reads the xml documents of device packets.
    /// </summary>
    public static class BinXml
    {
        public static BinXmlWriter Create()
        {
            return new BinXmlWriter();
        }

        public static BinXmlReader Create(string xml)
        {
            return new BinXmlReader(xml);
        }
    }

    public class BinXmlWriter
    {
        private readonly StringBuilder text = new StringBuilder();
        private readonly XmlWriter writer;

        internal BinXmlWriter()
        {
            writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Auto });
        }

        public void WriteStartDocument()
        {
            writer.WriteStartDocument();
        }

        public void WriteEndDocument()
        {
            writer.WriteEndDocument();
        }

        public BinXmlWriter WriteStartElement(string name)
        {
            writer.WriteStartElement(name);
            return this;
        }

        public void WriteElementString(string name, string value)
        {
            writer.WriteElementString(name, value);
        }

        public void WriteEndElement()
        {
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a value as the text of the open element; null writes nothing.
        /// </summary>
        public void WriteValue(object value)
        {
            if (value != null)
                writer.WriteValue(value);
        }

        public override string ToString()
        {
            writer.Flush();
            return text.ToString();
        }
    }

    public class BinXmlReader
    {
        private readonly XElement root;
        private XElement current;

        internal BinXmlReader(string xml)
        {
            root = XElement.Parse(xml);
        }

        /// <summary>
        /// Finds the first element of that name below the document's root.
        /// </summary>
        public XElement Find(string name)
        {
            current = root.Descendants(name).FirstOrDefault();
            return current;
        }

        /// <summary>
        /// Finds the next sibling of that name after the element found last.
        /// </summary>
        public XElement FindSiblingElement(string name)
        {
            current = current == null ? null : current.ElementsAfterSelf(name).FirstOrDefault();
            return current;
        }
    }
}
