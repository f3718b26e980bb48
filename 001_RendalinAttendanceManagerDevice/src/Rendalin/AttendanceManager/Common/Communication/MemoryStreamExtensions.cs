/*
 * Adds whole-array writes and exact-count reads to a MemoryStream.
 */
using System.IO;

namespace Rendalin.AttendanceManager.Common.Communication
{
    public static class MemoryStreamExtensions
    {
        public static void WriteNext(this MemoryStream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        public static byte[] ReadNext(this MemoryStream stream, int count)
        {
            var data = new byte[count];
            // A short read means the stream ran out first, so it throws rather than return a
            // partly filled array.
            if (stream.Read(data, 0, count) != count)
                throw new EndOfStreamException();
            return data;
        }
    }
}
