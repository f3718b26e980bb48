using System;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// The binary forms that the device sends for times and logs, written once for the library and the device
    /// stand-in. Numbers are little-endian.
    /// </summary>
    internal static class PacketLayout
    {
        // M60 classic device time (CMD_DEVICE_TIME_GET / _SET): 6 bytes: year - 2000, month, day, hour, minute, second.
        public const int M60TimeSize = 6;

        // S300 GetDeviceTime: 12 bytes: year, month, day, hour, minute, second, each a UInt16.
        public const int S300TimeSize = 12;

        // M60Excel logs, uploaded for a classic request: header UInt32 startPos, count, recordSize, then the records
        // whose fields the responses read (the time packed as seconds, minutes, hours, days, months, years since 2000);
        // the upload is padded to a multiple of 64 bytes.
        public const int M60ExcelHeaderSize = 12;
        public const int M60ExcelAttendRecordSize = 8;
        public const int M60ExcelManageRecordSize = 20;

        // M60Network attendance log: header UInt32 count, recordSize, then the records: UInt32 user ID, 6 time bytes
        // as the M60 device time, then one byte each of attend mode, verify mode and anti-pass.
        public const int M60NetworkHeaderSize = 8;
        public const int M60NetworkRecordSize = 13;
        public const int M60NetworkUserID = 0;
        public const int M60NetworkTime = 4;
        public const int M60NetworkAttendMode = 10;
        public const int M60NetworkVerifyMode = 11;
        public const int M60NetworkAntipass = 12;

        // S300Excel logs: pages of UInt32 totalLoggingCount, pagingUnitCount, pageIndex, then the records; a page
        // with fewer than pagingUnitCount records is the last. Attendance record: UInt32 pos, user ID, seconds since
        // S300Epoch. Management record: UInt32 pos, manager ID, user ID, seconds since S300Epoch, Int32 action, backup.
        public const int S300ExcelHeaderSize = 12;
        public const int S300ExcelAttendRecordSize = 12;
        public const int S300ExcelManageRecordSize = 24;
        public static readonly DateTime S300Epoch = new DateTime(2000, 1, 1);
    }
}
