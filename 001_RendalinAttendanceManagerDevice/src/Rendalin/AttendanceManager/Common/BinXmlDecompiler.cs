/*
 * Turns an xml document, given as bytes or text, into an object of a requested type, whatever the
 * document's root element is called. It reads the root's name first and builds an XmlSerializer
 * for that type and name. Serializers are cached in a static map shared by every instance and
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Common
{
    /// <summary>
    /// Reads an object of a given type from an xml document, whatever its root element is named.
    /// </summary>
    public class BinXmlDecompiler
    {
        /// <summary>
        /// Keyed by type and root name, so each pair builds its serializer once and the serializer
        /// stays for the life of the process.
        /// </summary>
        private static readonly ConcurrentDictionary<Tuple<Type, string>, XmlSerializer> serializers =
            new ConcurrentDictionary<Tuple<Type, string>, XmlSerializer>();

        public object Decompile(Type type, byte[] data)
        {
            // The bytes are read as UTF-8. Trailing zero characters, such as a packet's
            // terminating zero byte, are cut because the xml reader would reject them.
            return Decompile(type, Encoding.UTF8.GetString(data).TrimEnd('\0'));
        }

        public object Decompile(Type type, string xml)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                // MoveToContent skips any declaration and whitespace and stops on the root
                // element, whose local name then picks the serializer.
                reader.MoveToContent();
                var root = reader.LocalName;
                var serializer = serializers.GetOrAdd(Tuple.Create(type, root), key => new XmlSerializer(key.Item1, new XmlRootAttribute(key.Item2)));
                // Deserialize starts from the reader already placed on the root, so the root is
                // read only once.
                return serializer.Deserialize(reader);
            }
        }
    }
}
