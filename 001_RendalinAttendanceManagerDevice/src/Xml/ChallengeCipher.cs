using System;
using System.Linq;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// The cipher of the device authentication's challenge and answer: Rijndael with 256-bit blocks in CBC mode,
    /// keyed by a key table and an IV table of eight UInt32 each; the text is zero-padded to whole blocks.
    /// </summary>
    internal static class ChallengeCipher
    {
        internal static byte[] Apply(bool encrypt, uint[] key, uint[] iv, byte[] data)
        {
            var cipher = new BufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(256)));
            cipher.Init(encrypt, new ParametersWithIV(new KeyParameter(ToBytes(key)), ToBytes(iv)));
            return cipher.DoFinal(data);
        }

        /// <summary>
        /// The text of the device's base64 answer; null when the answer is no whole number of blocks.
        /// </summary>
        internal static string Decrypt(uint[] key, uint[] iv, string answer)
        {
            var data = Convert.FromBase64String(answer ?? "");
            if (data.Length == 0 || data.Length % 32 != 0)
                return null;
            return Encoding.UTF8.GetString(Apply(false, key, iv, data)).TrimEnd('\0');
        }

        private static byte[] ToBytes(uint[] table)
        {
            return table.SelectMany(BitConverter.GetBytes).ToArray();
        }
    }
}
