/*
 * Fixed counts for M60 spreadsheet data: 24 shift entries and 24 bell times.
 */
using Rendalin.AttendanceManager.Device.Xml;


namespace Rendalin.AttendanceManager.Device.Profile
{
    public static class M60ExcelProfile
    {
        #region Constants

        public const int ShiftCount = 24;
        public const int BellTimeCount = 24;

        #endregion
    }
}
