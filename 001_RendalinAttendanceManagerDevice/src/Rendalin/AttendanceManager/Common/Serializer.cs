using System.Text;

namespace Rendalin.AttendanceManager.Common
{
    public static class Serializer
    {
        /// <summary>
        /// Encodes an xml string into the bytes of a packet (UTF-8).
        /// </summary>
        public static byte[] EncodeString(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
    }
}
