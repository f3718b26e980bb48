/*
 * Fixed limits for M60 devices: finger slots per user, user-name sizes and the user ID range.
 */
namespace Rendalin.AttendanceManager.Device.Profile
{
    public static class M60Profile
    {
        #region Constants

        // --- Finger Templates [M60] ---

        public const int FingersPerUser = 3;

        public const int MinFingerNo = 0;
        /// <summary>
        /// With three fingers per user, finger numbers run from 0 to 2.
        /// </summary>
        public const int MaxFingerNo = FingersPerUser - 1;


        // --- User Name [M60/M60SC] ---
        public const int MaxNameLengthA = 24;
        public const int MaxNameLengthW = 12;

        /// <summary>
        /// Twelve wide characters plus one terminator, at two bytes each: (12 + 1) * 2 = 26 bytes.
        /// </summary>
        public const int NameCharDataSize = (MaxNameLengthW + 1) * 2;
        public const int NameFontDataSize = MaxNameLengthA * 16;

        // --- User ID [M60/BST65] ---
        public const long MinUserId = 1;
        public const long MaxUserId = 99999999;

        #endregion
    }
}
