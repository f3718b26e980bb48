/*
 * Static state for a SHA-1 style hash: a chaining state, two counters, a block buffer and the
 * round constants. Every field is static, so all callers in the process share one hash in
 * progress.
 */
using System.Security.Cryptography;


namespace Rendalin.AttendanceManager.SB.Common.Crypto
{
    internal static class SbCryptoUtils
    {
        #region Private Varaible Definitions

        /// <summary>
        /// Five 32-bit words, the 160-bit SHA-1 chaining state.
        /// </summary>
        private static uint[] m_state = new uint[5];
        private static int m_count0;
        private static int m_count1;
        /// <summary>
        /// One SHA-1 input block is 64 bytes.
        /// </summary>
        private static byte[] m_buffer = new byte[64];
        /// <summary>
        /// SHA-1 uses one constant for each of its four 20-round groups.
        /// </summary>
        private static readonly uint[] m_sha1Constants = new uint[] {
            0x5A827999, 0x6ED9EBA1, 0x8F1BBCDC, 0xCA62C1D6
        };

        #endregion

        #region Public Functions

        public static void Initialize()
        {
        }

        public static void UpdateWords(uint[] ui32Data)
        {
        }

        public static void UpdateBytes(byte[] ui8Data)
        {
        }

        public static void Finish()
        {
        }

        public static byte[] GetDigest()
        {
            return null;
        }

        public static int Process(byte[] X, int byte_count)
        {
            return 0;
        }

        #endregion

        #region Internal Only Functions

        private static void Transform()
        {
        }

        private static uint RotateLeft(int t, uint x)
        {
            return 0;
        }

        #endregion
    }
}
