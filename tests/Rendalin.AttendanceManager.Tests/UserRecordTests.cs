/*
 * Round-trips user records through a StandIn session. Records written with S300 set requests are
 * read back field by field through both the M60 and S300 get requests, in both the Excel and the
 * network request families. WriteExcelUsers seeds user 5 with fingerprint, card and password, and
 * user 9 with only name, dept and privilege; the Excel read test and the batch test both use this
 * data. Each test opens its own StandIn in a using block. Unknown IDs come back with the result
 * "NotFound" rather than an exception, and the network set request takes a version number in its
 * constructor.
 */
using System;
using System.Linq;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using Xunit;
using M60Excel = Rendalin.AttendanceManager.Device.Xml.M60Excel;
using M60Network = Rendalin.AttendanceManager.Device.Xml.M60Network;
using S300Excel = Rendalin.AttendanceManager.Device.Xml.S300Excel;
using S300Network = Rendalin.AttendanceManager.Device.Xml.S300Network;

namespace Rendalin.AttendanceManager.Tests
{
    public class UserRecordTests
    {
        /// <summary>
        /// Includes a byte above 127, so the read-back equality checks require the full byte values
        /// to survive storage.
        /// </summary>
        private static readonly byte[] Finger = { 1, 2, 3, 250 };

        private static void WriteExcelUsers(StandIn standIn)
        {
            var written = standIn.Session.Execute(new S300Excel.SetUserInfoAll.Request
            {
                userID = 5, name = "김민준", dept = "총무부", privilege = "1", vfinger1 = Finger, vcard = 123456, vpassword = 4321
            });
            Assert.Equal("OK", written.result);
            // A successful write also returns a hash, which must not be the default value.
            Assert.NotEqual(default(Device.Xml.DataHash), written.hash);
            // User 9 has no fingerprint, card or password, giving the read tests a record whose
            // optional fields stay at their defaults; for example, vcard reads back 0.
            standIn.Session.Execute(new S300Excel.SetUserInfoAll.Request { userID = 9, name = "Lee", dept = "Sales", privilege = "0" });
        }

        [Fact]
        public void ExcelRecordsWrittenAreReadBack()
        {
            using (var standIn = new StandIn())
            {
                WriteExcelUsers(standIn);

                // This record was written through S300Excel and is read through M60Excel, so both
                // models must see the same stored records.
                var m60 = standIn.Session.Execute(new M60Excel.GetUserInfoAll.Request { userID = 5 });
                Assert.Equal("OK", m60.result);
                Assert.True(m60.enabled);
                Assert.Equal(5, m60.id);
                Assert.Equal("김민준", (string)m60.name);
                Assert.Equal("총무부", (string)m60.dept);
                Assert.Equal("1", m60.privilege);
                Assert.Equal(Finger, (byte[])m60.vfinger1);
                // The unset second finger slot must read back as an empty array, not as null.
                Assert.Empty((byte[])m60.vfinger2);
                Assert.Equal(123456u, m60.vcard);
                Assert.Equal(4321, (int)m60.vpassword);

                var s300 = standIn.Session.Execute(new S300Excel.GetUserInfoAll.Request { userID = 9 });
                Assert.Equal("Lee", (string)s300.name);
                Assert.Equal("Sales", (string)s300.dept);
                Assert.Equal(0u, s300.vcard);

                // ID 77 was never written, so the lookup reports "NotFound" in its result.
                Assert.Equal("NotFound", standIn.Session.Execute(new S300Excel.GetUserInfoAll.Request { userID = 77 }).result);
            }
        }

        [Fact]
        public void BatchReadsSeveralRecords()
        {
            using (var standIn = new StandIn())
            {
                WriteExcelUsers(standIn);
                // The IDs 9, 77 and 5 come back in request order, with the missing 77 at index 1.
                // The names are therefore compared index by index, and only entries whose result
                // is OK are projected.
                var users = standIn.Session.Execute(new M60Excel.BatchGetUserInfoAll.Request { userIDs = new long[] { 9, 77, 5 } }).UserDataList;
                Assert.Equal(new[] { "Lee", null, "김민준" }, users.Select(u => u.result == "OK" ? (string)u.name : null));
                Assert.Equal("NotFound", users[1].result);
                Assert.Equal(Finger, (byte[])users[2].vfinger1);
            }
        }

        [Fact]
        public void NetworkRecordsWrittenAreReadBack()
        {
            using (var standIn = new StandIn(network: true))
            {
                // Version 551 is accepted, unlike the 549 refused in the last test. The network
                // form stores a numeric deptNo instead of dept text and adds validity period, time
                // zone and further finger slots.
                var written = standIn.Session.Execute(new S300Network.SetUserInfoAll.Request(551)
                {
                    userID = 5, name = "이서연", deptNo = 3, privilege = "1", usePeriod = true,
                    validFrom = new DateTime(2026, 1, 1), validTo = new DateTime(2026, 12, 31, 18, 0, 0),
                    timezone2 = 4, vfinger3 = Finger, vcard = 77, vpassword = 2468
                });
                Assert.Equal("OK", written.result);
                // User 9 is written without usePeriod, so it must read back as false.
                standIn.Session.Execute(new S300Network.SetUserInfoAll.Request(551) { userID = 9, name = "Park", privilege = "0" });

                var m60 = standIn.Session.Execute(new M60Network.GetUserInfoAll.Request { userID = 5 });
                Assert.Equal("이서연", (string)m60.name);
                Assert.Equal(3, m60.deptNo);
                Assert.True(m60.usePeriod);
                Assert.Equal(new DateTime(2026, 1, 1), m60.validFrom);
                // The time of day on validTo must survive the round trip, not only the date.
                Assert.Equal(new DateTime(2026, 12, 31, 18, 0, 0), m60.validTo);
                Assert.Equal(4, m60.timezone2);
                Assert.Equal(Finger, (byte[])m60.vfinger3);
                Assert.Equal(77u, m60.vcard);
                Assert.Equal(2468, (int)m60.vpassword);

                var s300 = standIn.Session.Execute(new S300Network.GetUserInfoAll.Request { userID = 9 });
                Assert.Equal("Park", (string)s300.name);
                Assert.False(s300.usePeriod);
                Assert.Equal("NotFound", standIn.Session.Execute(new M60Network.GetUserInfoAll.Request { userID = 77 }).result);
            }
        }

        [Fact]
        public void NetworkWriteRefusesVersionsUnder550()
        {
            // Version 549 is refused in the constructor itself, before any request is executed, so
            // no StandIn is needed.
            Assert.Throws<NotSupportedException>(() => new S300Network.SetUserInfoAll.Request(549));
        }
    }
}
