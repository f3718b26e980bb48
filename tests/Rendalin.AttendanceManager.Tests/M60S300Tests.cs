/*
 * Checks the M60 and S300 request forms against a StandIn device: device time, authentication,
 * user privilege and user info hashes. Each test works through the session that StandIn begins. It
 * asserts both the replies and the StandIn device's own state, so a reply that merely says OK is
 * not enough.
 */
using System;
using Rendalin.AttendanceManager.Device;
using Rendalin.AttendanceManager.Device.Xml;
using Xunit;
using M60 = Rendalin.AttendanceManager.Device.Xml.M60;
using S300 = Rendalin.AttendanceManager.Device.Xml.S300;

namespace Rendalin.AttendanceManager.Tests
{
    public class M60S300Tests
    {
        [Fact]
        public void M60DeviceTimeSetIsReadBack()
        {
            using (var standIn = new StandIn())
            {
                var time = new DateTime(2027, 3, 4, 5, 6, 7);
                // The device clock keeps running after the set, so the read must fall between zero
                // and five seconds after the time sent.
                standIn.Session.Execute(new M60.SetDeviceTime.Request { time = time });
                var read = standIn.Session.Execute(new M60.GetDeviceTime.Request()).time;
                Assert.InRange((read - time).TotalSeconds, 0, 5);
            }
        }

        [Fact]
        public void S300DeviceTimeSetIsReadBack()
        {
            using (var standIn = new StandIn())
            {
                var time = new DateTime(2028, 11, 30, 23, 59, 50);
                standIn.Session.Execute(new S300.SetDeviceTime.Request { Time = time });
                // The request is kept in a variable so that its internalVersion, filled in by
                // Execute from the device, can be checked after the call.
                var request = new S300.GetDeviceTime.Request();
                var read = standIn.Session.Execute(request).time;
                Assert.InRange((read - time).TotalSeconds, 0, 5);
                Assert.Equal(550, request.internalVersion);
            }
        }

        [Fact]
        public void AuthenticationMatchesOnlyTheDeviceAnswer()
        {
            using (var standIn = new StandIn())
            {
                // Matches compares the device's answer with what this side computes. With the
                // default key, both forms agree.
                Assert.True(standIn.Session.Execute(new M60.DeviceAuthentication.Request()).Matches);
                Assert.True(standIn.Session.Execute(new S300.DeviceAuthentication.Request()).Matches);

                // After the device's key changes, neither form's answer matches any longer.
                standIn.Device.AuthKey = new uint[] { 1, 2, 3, 4, 5, 6, 7, 8 };
                Assert.False(standIn.Session.Execute(new M60.DeviceAuthentication.Request()).Matches);
                Assert.False(standIn.Session.Execute(new S300.DeviceAuthentication.Request()).Matches);
            }
        }

        [Fact]
        public void UserPrivilegeChanges()
        {
            using (var standIn = new StandIn())
            {
                GeneralRequestTests.AddUser(standIn.Session, 5, "Kim");
                // Privilege is stored as text on the device. This M60 request skips its manager
                // limit check.
                Assert.Equal("OK", standIn.Session.Execute(new M60.SetUserPrivilege.Request { userID = 5, privilege = 1, skipManagerLimitCheck = true }).result);
                Assert.Equal("1", standIn.Device.UserPrivilege(5));
                Assert.Equal("OK", standIn.Session.Execute(new S300.SetUserPrivilege.Request { userID = 5, privilege = 2 }).result);
                Assert.Equal("2", standIn.Device.UserPrivilege(5));

                // An unknown user gives the result NotFound in both forms, not an exception.
                Assert.Equal("NotFound", standIn.Session.Execute(new M60.SetUserPrivilege.Request { userID = 77, privilege = 1 }).result);
                Assert.Equal("NotFound", standIn.Session.Execute(new S300.SetUserPrivilege.Request { userID = 77, privilege = 1 }).result);
            }
        }

        [Fact]
        public void UserInfoHashFollowsTheRecord()
        {
            using (var standIn = new StandIn())
            {
                GeneralRequestTests.AddUser(standIn.Session, 5, "Kim");
                GeneralRequestTests.AddUser(standIn.Session, 9, "Lee");
                // Hashes come back in the order of userIDs, and two different records must hash
                // differently.
                var before = standIn.Session.Execute(new M60.GetUserInfoHash.Request { userIDs = new long[] { 5, 9 } }).hashes;
                Assert.Equal(2, before.Count);
                Assert.NotEqual(before[0], before[1]);

                // Rewriting user 5 with a card number changes only that user's hash. The write
                // reply's hash equals the one GetUserInfoHash reports afterwards.
                var written = standIn.Session.Execute(new Device.Xml.S300Excel.SetUserInfoAll.Request { userID = 5, name = "Kim", privilege = "0", vcard = 42 });
                var after = standIn.Session.Execute(new M60.GetUserInfoHash.Request { userIDs = new long[] { 5, 9 } }).hashes;
                Assert.NotEqual(before[0], after[0]);
                Assert.Equal(written.hash, after[0]);
                Assert.Equal(before[1], after[1]);
            }
        }
    }
}
