namespace Rendalin.AttendanceManager.Common
{
    public static class Defaults
    {
        /// <summary>
        /// The most records that one request packet carries.
        /// </summary>
        public const int MaxRecordedCountPerPacket = 20;
    }
}
