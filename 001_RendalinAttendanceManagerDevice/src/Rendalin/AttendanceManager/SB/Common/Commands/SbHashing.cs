/*
 * Holds CheckHashFromFile, which takes file bytes, an expected hash and two word arrays, and
 * returns true.
 */
using Rendalin.AttendanceManager.SB.Common.Crypto;


namespace Rendalin.AttendanceManager.SB.Common.Commands
{
    internal static class SbHashing
    {
        public static bool CheckHashFromFile(byte[] fileData, byte[] originalHash, uint[] passwd, uint[] rndn)
        {
            return true;
        }
    }
}
