/*
 * Tests how XmlSession holds the device's right, typed request execution, device details, and
 * ClassicTransceiver framing with its failure mapping. The session tests run against a StandIn
 * device, whose Owner and Received list show what the session sent. The framing test instead talks
 * to a bare TcpListener, so the exact bytes on the wire can be asserted and the connection can be
 * closed at will.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Rendalin.AttendanceManager.Common.Communication.Channel;
using Rendalin.AttendanceManager.Device;
using Rendalin.AttendanceManager.Device.Transport;
using Rendalin.AttendanceManager.Device.Xml;
using Xunit;

namespace Rendalin.AttendanceManager.Tests
{
    public class SessionTests
    {
        /// <summary>
        /// Declares KeepAlive.Response as its reply type but asks for GetDeviceDetails and parses
        /// the reply with that request's parser. Execute therefore receives a response of the wrong
        /// type.
        /// </summary>
        private class MislabeledRequest : XmlRequest<KeepAlive.Response>
        {
            public override string Subject { get { return "GetDeviceDetails"; } }

            internal override XmlResponse SendRequest(ClassicTransceiver transceiver)
            {
                return new GetDeviceDetails.Request().ParseResponse(Encoding.UTF8.GetString(transceiver.Receive()));
            }
        }

        [Fact]
        public void SessionHoldsTheRightUntilEnd()
        {
            using (var standIn = new StandIn())
            {
                // The StandIn constructor has already begun this session, so the device has an
                // owner.
                Assert.True(standIn.Session.isAlive);
                Assert.NotNull(standIn.Device.Owner);

                var other = standIn.NewSession();
                // A second session cannot begin while the right is held, and the refusal leaves it
                // not alive.
                var refused = Assert.Throws<DeviceException>(() => other.Begin(null));
                Assert.Equal(DeviceException.Reason.DeviceRequestInvalid, refused.reason);
                Assert.False(other.isAlive);

                var begun = DateTime.Now;
                // Polls for the session's HoldRight renewal. It must arrive no sooner than 1.5
                // seconds and within ten, so it is sent on a timer, not at once.
                while (!standIn.Device.Received.Contains("HoldRight") && DateTime.Now - begun < TimeSpan.FromSeconds(10))
                    Thread.Sleep(100);
                Assert.InRange((DateTime.Now - begun).TotalSeconds, 1.5, 10);

                // End sends ReleaseRight and clears the owner. After that, the refused session can
                // begin and end.
                standIn.Session.End();
                Assert.False(standIn.Session.isAlive);
                Assert.Contains("ReleaseRight", standIn.Device.Received);
                Assert.Null(standIn.Device.Owner);
                other.Begin(null);
                other.End();
            }
        }

        [Fact]
        public void ExecuteGivesTypedResponsesAndRefusesOthers()
        {
            using (var standIn = new StandIn())
            {
                // 0x01F412 carries version 500, which Execute copies onto the request.
                standIn.Device.InternalVersion = 0x01F412;
                var request = new KeepAlive.Request();
                KeepAlive.Response response = standIn.Session.Execute(request);
                Assert.NotNull(response);
                Assert.Equal(500, request.internalVersion);

                // A null request is refused as DeviceRequestInvalid.
                var nullRequest = Assert.Throws<DeviceException>(() => standIn.Session.Execute((XmlRequest)null));
                Assert.Equal(DeviceException.Reason.DeviceRequestInvalid, nullRequest.reason);
                // A reply of the wrong type maps to DeviceResponseInvalid, which has its own UI
                // text.
                var wrongType = Assert.Throws<DeviceException>(() => standIn.Session.Execute(new MislabeledRequest()));
                Assert.Equal(DeviceException.Reason.DeviceResponseInvalid, wrongType.reason);
                Assert.Equal("잘못된 결과입니다.", wrongType.UiMessage);
            }
        }

        [Fact]
        public void DeviceDetailsAsTheDeviceHoldsThem()
        {
            using (var standIn = new StandIn())
            {
                // A company name that mixes Korean and Latin text checks the string round trip.
                standIn.Device.CompanyName = "한빛 Works";
                standIn.Device.InternalVersion = 0x022609;
                var details = standIn.Session.Execute(new GetDeviceDetails.Request());

                Assert.Equal("Device stand-in", details.productName);
                Assert.Equal("한빛 Works", (string)details.companyName);
                // 0x022609 gives the S300_12 main model at version 550. Capacity, counts and
                // network values are the StandIn device's own.
                Assert.Equal(InternalModel.S300_12_Main_ND_3INCH, details.internalVersion.Model);
                Assert.Equal(550, details.internalVersion.Version);
                Assert.Equal(3000, details.userCapacity);
                Assert.Equal(0, details.userCount);
                Assert.Equal(5, details.attendLogCount);
                Assert.Equal("192.168.0.20", details.ip);
                Assert.Equal("255.255.255.0", details.subnet);
                Assert.False(details.useDhcp);
            }
        }

        [Fact]
        public void PacketsAreFramedAndFailuresAreDeviceExceptions()
        {
            // Port 0 lets the system pick a free port, which is then read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var option = new ChannelOption { Host = "localhost", Port = ((IPEndPoint)listener.LocalEndpoint).Port };
            using (var transceiver = new ClassicTransceiver(1, option))
            {
                // Both packets are sent before the connection is accepted. The listener queues the
                // pending connection, so the sends still succeed.
                transceiver.SendData(new byte[] { 7, 8 });
                transceiver.SendCmd(XmlRequest.CMD_DEVICE_TIME_GET, 3, 6);
                using (var peer = listener.AcceptTcpClient())
                {
                    // Both packets must arrive back to back as exactly these 14 bytes.
                    var sent = new byte[14];
                    peer.GetStream().ReadExactly(sent, 0, sent.Length);
                    Assert.Equal(new byte[] { 2, 0, 0, 0, 7, 8, 6, 0, 0, 0, 0x0E + 0xB2, 0x01 + 0x07, 3, 0 }, sent);

                    // The reply is a result packet followed by a data packet. RecvResult reads the
                    // result code and the parameter, whose bytes 0x44 0x33 0x22 0x11 read
                    // little-endian as 0x11223344.
                    peer.GetStream().Write(new byte[] { 6, 0, 0, 0, 1, 0, 0x44, 0x33, 0x22, 0x11, 3, 0, 0, 0, 9, 8, 7 });
                    ushort result;
                    uint param;
                    transceiver.RecvResult(out result, out param);
                    Assert.Equal(ClassicTransceiver.CmdResultSuccess, result);
                    Assert.Equal(0x11223344u, param);
                    var data = new byte[4];
                    // RecvData fills three bytes starting at offset 1, leaving data[0] at zero.
                    transceiver.RecvData(data, 1, 3);
                    Assert.Equal(new byte[] { 0, 9, 8, 7 }, data);
                }
                // Once the peer is closed, Receive fails as a DeviceException with
                // PacketRecvFailed, not as a socket error.
                var closed = Assert.Throws<DeviceException>(() => transceiver.Receive());
                Assert.Equal(DeviceException.Reason.PacketRecvFailed, closed.reason);
            }
            listener.Stop();

            // With the listener stopped, nothing answers on that port, so Begin fails as
            // DeviceConnectFailed.
            var unreachable = new XmlSession { connectOption = option };
            var refused = Assert.Throws<DeviceException>(() => unreachable.Begin(null));
            Assert.Equal(DeviceException.Reason.DeviceConnectFailed, refused.reason);
        }
    }
}
