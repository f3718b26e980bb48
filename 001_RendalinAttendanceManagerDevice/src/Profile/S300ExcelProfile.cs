/*
 * Fixed count for S300 spreadsheet data: 24 bell times.
 */
using Rendalin.AttendanceManager.Device.Xml;


namespace Rendalin.AttendanceManager.Device.Profile
{
    public static class S300ExcelProfile
    {
        #region Constants

        public const int BellTimeCount = 24;

        #endregion
    }
}
