/*
 * Runs general requests against a StandIn device over loopback and checks that values which are
 * set are read back or show in the device's state. Each test opens its own StandIn. Its
 * constructor begins the session, and Dispose ends the session and stops the device. AddUser is
 * the shared way to enroll a user, and the log and M60/S300 tests reuse it.
 */
using System;
using System.Net;
using Rendalin.AttendanceManager.Device;
using Rendalin.AttendanceManager.Device.Xml;
using Xunit;

namespace Rendalin.AttendanceManager.Tests
{
    public class GeneralRequestTests
    {
        /// <summary>
        /// Enrolls through the S300Excel SetUserInfoAll form with privilege "0". The reply is not
        /// checked, so a failed enrollment surfaces only in later asserts.
        /// </summary>
        internal static void AddUser(XmlSession session, long id, string name)
        {
            session.Execute(new Device.Xml.S300Excel.SetUserInfoAll.Request { userID = id, name = name, privilege = "0" });
        }

        [Fact]
        public void CommParamsSetAreReadBack()
        {
            using (var standIn = new StandIn())
            {
                // Every field gets a non-default value, so each one proves its own round trip.
                var set = standIn.Session.Execute(new SetCommParam.Request
                {
                    stationNo = 7, useDhcp = true, ip = IPAddress.Parse("10.1.2.3"), port = 4370,
                    subnetMask = IPAddress.Parse("255.255.0.0"), gateway = IPAddress.Parse("10.1.0.1"),
                    eventOutType = 2, serverIP = IPAddress.Parse("10.1.0.9"), serverPort = 8080
                });
                Assert.Equal("OK", set.result);

                var read = standIn.Session.Execute(new GetCommParam.Request());
                Assert.Equal(7, read.stationNo);
                Assert.True(read.useDhcp);
                // Address fields come back as wrappers and are cast to IPAddress for comparison.
                Assert.Equal(IPAddress.Parse("10.1.2.3"), (IPAddress)read.ip);
                Assert.Equal(4370, read.port);
                Assert.Equal(IPAddress.Parse("255.255.0.0"), (IPAddress)read.subnetMask);
                Assert.Equal(IPAddress.Parse("10.1.0.1"), (IPAddress)read.gateway);
                Assert.Equal(2, read.eventOutType);
                Assert.Equal(IPAddress.Parse("10.1.0.9"), (IPAddress)read.serverIP);
                Assert.Equal(8080, read.serverPort);
            }
        }

        [Fact]
        public void KeepAliveIsAnswered()
        {
            using (var standIn = new StandIn())
            {
                // The reply's Subject names the request it answers.
                Assert.Equal("KeepAlive", standIn.Session.Execute(new KeepAlive.Request()).Subject);
            }
        }

        [Fact]
        public void LockStateFollowsLockAndFree()
        {
            using (var standIn = new StandIn())
            {
                // With disableKeytoneOnly, both Locked and KeytoneOnly are set. A later plain
                // DeviceLock resets KeytoneOnly to false, so the flag follows each lock request
                // instead of sticking.
                standIn.Session.Execute(new DeviceLock.Request { disableKeytoneOnly = true });
                Assert.True(standIn.Device.Locked);
                Assert.True(standIn.Device.KeytoneOnly);
                standIn.Session.Execute(new DeviceFree.Request());
                Assert.False(standIn.Device.Locked);
                standIn.Session.Execute(new DeviceLock.Request());
                Assert.True(standIn.Device.Locked);
                Assert.False(standIn.Device.KeytoneOnly);
            }
        }

        [Fact]
        public void CheckPasswordSucceedsForTheDevicePasswordOnly()
        {
            using (var standIn = new StandIn())
            {
                // Only the device's password, 4321, succeeds. On success the reply also carries
                // the device's InternalVersion, here model S300C_ND_3INCH at version 550.
                standIn.Device.Password = 4321;
                var right = standIn.Session.Execute(new CheckPassword.Request { Password = 4321 });
                Assert.True(right.succeeded);
                Assert.Equal(InternalModel.S300C_ND_3INCH, right.value.Model);
                Assert.Equal(550, right.value.Version);
                Assert.False(standIn.Session.Execute(new CheckPassword.Request { Password = 1234 }).succeeded);
            }
        }

        [Fact]
        public void CaptureFingerReturnsTheDeviceImage()
        {
            using (var standIn = new StandIn())
            {
                // Every CaptureFinger action succeeds. Actions whose names start with Capture
                // return a 64 × 80 image and the rest return a 0 × 0 one. In both cases Data holds
                // Width × Height bytes of 0xFF.
                foreach (CaptureFinger.Action action in Enum.GetValues(typeof(CaptureFinger.Action)))
                {
                    var image = standIn.Session.Execute(new CaptureFinger.Request { Action = action });
                    var captures = action.ToString().StartsWith("Capture");
                    Assert.True(image.Succeeded);
                    Assert.Equal(captures ? 64 : 0, image.Width);
                    Assert.Equal(captures ? 80 : 0, image.Height);
                    Assert.Equal(image.Width * image.Height, image.Data.Length);
                    Assert.All(image.Data, b => Assert.Equal(0xFF, b));
                }
            }
        }

        [Fact]
        public void EnrolledUsersAreListedAndAllDeleted()
        {
            using (var standIn = new StandIn())
            {
                AddUser(standIn.Session, 5, "Kim");
                AddUser(standIn.Session, 9, "Lee");
                // IDs come back in enrollment order.
                Assert.Equal(new long[] { 5, 9 }, standIn.Session.Execute(new GetEnrolledUsers.Request()).idList);

                // DeleteAllUsers empties both the device's own list and the next GetEnrolledUsers
                // reply.
                standIn.Session.Execute(new DeleteAllUsers.Request());
                Assert.Empty(standIn.Device.UserIDs);
                Assert.Empty(standIn.Session.Execute(new GetEnrolledUsers.Request()).idList);
            }
        }

        [Fact]
        public void ResetAccessTZTableClearsTheTableAndUserTimeZones()
        {
            // network: true makes the StandIn serve the network forms, which the S300Network user
            // requests below use.
            using (var standIn = new StandIn(network: true))
            {
                // A time-zone entry and user zones 3 and 4 are set first, so the reset has
                // something to clear in both places.
                standIn.Device.TimeZones.Add("08:00-18:00");
                standIn.Session.Execute(new Device.Xml.S300Network.SetUserInfoAll.Request(550) { userID = 5, name = "Kim", timezone1 = 3, timezone5 = 4 });
                Assert.Equal(3, standIn.Session.Execute(new Device.Xml.S300Network.GetUserInfoAll.Request { userID = 5 }).timezone1);

                // Clearing the table also zeroes the time zones stored on the user record.
                standIn.Session.Execute(new ResetAccessTZTable.Request());
                Assert.Empty(standIn.Device.TimeZones);
                var user = standIn.Session.Execute(new Device.Xml.S300Network.GetUserInfoAll.Request { userID = 5 });
                Assert.Equal(0, user.timezone1);
                Assert.Equal(0, user.timezone5);
            }
        }
    }
}
