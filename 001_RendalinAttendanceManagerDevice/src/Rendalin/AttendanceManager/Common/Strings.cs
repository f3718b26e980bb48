using System.Security.Cryptography;

namespace Rendalin.AttendanceManager.Common
{
    public static class Strings
    {
        private const string Alphanumerics = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Returns a random string of letters and digits.
        /// </summary>
        public static string RandomString(int length)
        {
            return RandomNumberGenerator.GetString(Alphanumerics, length);
        }
    }
}
