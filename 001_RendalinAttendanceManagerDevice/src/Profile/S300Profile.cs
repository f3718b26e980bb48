
/*
 * Constant limits for the S300 profile: fingers per user, name lengths, name buffer sizes and user
 * ID range.
 */
namespace Rendalin.AttendanceManager.Device.Profile
{
    public static class S300Profile
    {
        public const int FingersPerUser = 3;
        public const int MinFingerNo = 0;
        public const int MaxFingerNo = FingersPerUser - 1;

        public const int MaxNameLengthA = 12 * 2;
        public const int MaxNameLengthW = 12;

        /// <summary>
        /// Gives 26 bytes: twelve two-byte characters plus two more bytes.
        /// </summary>
        public const int NameCharDataSize = MaxNameLengthW * 2 + 2;
        public const int NameFontDataSize = 256 + 128;

        public const long MinUserId = 1;
        public const long MaxUserId = 99999999;

    }
}
