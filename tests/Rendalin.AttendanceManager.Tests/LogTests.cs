/*
 * Reads the attendance and manage logs of a StandIn device in the M60 Excel, M60 Network and S300
 * Excel forms. It checks ranges, record fields, and how a read past the end is cut short.
 * Attendance records come from the attendance.txt file that StandIn loads: five records at
 * positions 0 to 4. Manage records are created during the test by MakeManageLog.
 */
using System;
using Xunit;
using M60 = Rendalin.AttendanceManager.Device.Xml.M60;
using M60Excel = Rendalin.AttendanceManager.Device.Xml.M60Excel;
using M60Network = Rendalin.AttendanceManager.Device.Xml.M60Network;
using S300Excel = Rendalin.AttendanceManager.Device.Xml.S300Excel;

namespace Rendalin.AttendanceManager.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Times of the record at position 1 and of the last record at position 4. Every form below
        /// must report these same times.
        /// </summary>
        private static readonly DateTime Second = new DateTime(2026, 12, 1, 9, 2, 45);
        private static readonly DateTime Last = new DateTime(2026, 12, 2, 17, 59, 59);

        [Fact]
        public void M60ExcelAttendLogRanges()
        {
            using (var standIn = new StandIn())
            {
                // startPos 1 with readCount 3 returns positions 1, 2 and 3.
                var log = standIn.Session.Execute(new M60Excel.ReadAttendLog.Request { startPos = 1, readCount = 3 });
                Assert.Equal(3, log.count);
                Assert.Equal(new[] { 1, 2, 3 }, new[] { log.pos(0), log.pos(1), log.pos(2) });
                Assert.Equal(1002, log.userID(0));
                Assert.Equal(Second, log.time(0));
                Assert.Equal(1003, log.userID(2));

                // Asking for 10 records from position 4 is cut down to the one record left, not
                // refused.
                var end = standIn.Session.Execute(new M60Excel.ReadAttendLog.Request { startPos = 4, readCount = 10 });
                Assert.Equal(1, end.count);
                Assert.Equal(Last, end.time(0));
            }
        }

        [Fact]
        public void M60NetworkAttendLogRanges()
        {
            using (var standIn = new StandIn(network: true))
            {
                // The network form adds attendMode, verifyMode and antipass per record, checked
                // here for positions 1 and 2.
                var log = standIn.Session.Execute(new M60Network.ReadAttendLog.Request { startPos = 1, readCount = 2 });
                Assert.Equal(2, log.count);
                Assert.Equal(1002, log.userID(0));
                Assert.Equal(Second, log.time(0));
                Assert.Equal(new[] { 0, 2, 1 }, new[] { log.attendMode(0), log.verifyMode(0), log.antipass(0) });
                Assert.Equal(1001, log.userID(1));
                Assert.Equal(new[] { 1, 1, 0 }, new[] { log.attendMode(1), log.verifyMode(1), log.antipass(1) });

                var end = standIn.Session.Execute(new M60Network.ReadAttendLog.Request { startPos = 4, readCount = 5 });
                Assert.Equal(1, end.count);
                Assert.Equal(Last, end.time(0));
            }
        }

        [Fact]
        public void S300ExcelAttendLogRangesOverPages()
        {
            using (var standIn = new StandIn())
            {
                // With two records per page, reading four from position 1 spans pages. The joined
                // result must run 1 to 4 with no gap or repeat.
                standIn.Device.PagingUnitCount = 2;
                var log = standIn.Session.Execute(new S300Excel.ReadAttendLog.Request { startPos = 1, readCount = 4 });
                Assert.Equal(4, log.count);
                Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { log.pos(0), log.pos(1), log.pos(2), log.pos(3) });
                Assert.Equal(1002, log.userID(0));
                Assert.Equal(Second, log.time(0));
                Assert.Equal(Last, log.time(3));

                // From position 3 only positions 3 and 4 exist, so the count drops to 2.
                var end = standIn.Session.Execute(new S300Excel.ReadAttendLog.Request { startPos = 3, readCount = 10 });
                Assert.Equal(2, end.count);
                Assert.Equal(4, end.pos(1));
            }
        }

        /// <summary>
        /// Leaves three manage entries in this order: the enrollment, the privilege change for user
        /// 5, and the delete-all. The two tests below read them as actions 1, 2 and 3.
        /// </summary>
        private static void MakeManageLog(StandIn standIn)
        {
            GeneralRequestTests.AddUser(standIn.Session, 5, "Kim");
            standIn.Session.Execute(new M60.SetUserPrivilege.Request { userID = 5, privilege = 1 });
            standIn.Session.Execute(new Device.Xml.DeleteAllUsers.Request());
        }

        [Fact]
        public void M60ExcelManageLogRecordsWhatTheDeviceDid()
        {
            using (var standIn = new StandIn())
            {
                MakeManageLog(standIn);
                // Reading five from position 1 yields only the two entries after the enrollment.
                var log = standIn.Session.Execute(new M60Excel.ReadManageLog.Request { startPos = 1, readCount = 5 });
                Assert.Equal(2, log.count);
                Assert.Equal(1, log.pos(0));
                // The manager recorded is the device's owner, the session opened by StandIn, and
                // backup(0) is 1 for the privilege entry.
                Assert.Equal(standIn.Device.Owner, (int)log.managerID(0));
                Assert.Equal(5, log.userID(0));
                Assert.Equal(2, log.action(0));
                Assert.Equal(1, log.backup(0));
                Assert.Equal(3, log.action(1));
                // The delete-all entry must be stamped within a minute of now. The -1 lets the
                // stamp be up to a second ahead.
                Assert.InRange((DateTime.Now - log.time(1)).TotalSeconds, -1, 60);
            }
        }

        [Fact]
        public void S300ExcelManageLogRecordsWhatTheDeviceDid()
        {
            using (var standIn = new StandIn())
            {
                MakeManageLog(standIn);
                // This form starts at 0, so index 1 holds the privilege entry that the M60 read
                // saw at index 0.
                var log = standIn.Session.Execute(new S300Excel.ReadManageLog.Request { startPos = 0, readCount = 2 });
                Assert.Equal(2, log.count);
                Assert.Equal(new[] { 0, 1 }, new[] { log.pos(0), log.pos(1) });
                Assert.Equal(1, log.action(0));
                Assert.Equal(5, log.userID(1));
                Assert.Equal(standIn.Device.Owner, (int)log.managerID(1));
                Assert.Equal(2, log.action(1));
                Assert.Equal(1, log.backup(1));
                Assert.InRange((DateTime.Now - log.time(1)).TotalSeconds, -1, 60);
            }
        }
    }
}
