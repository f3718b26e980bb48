/*
 * Runs one device session over a ClassicTransceiver. Begin connects and obtains an access right
 * whose owner ID is kept, a timer renews that right every two seconds, and End releases the right
 * and disposes the timer and transceiver. Every request passes through Transact under one lock, so
 * a send and its reply never interleave with a renewal or with End.
 */
using System;

using Rendalin.AttendanceManager.Common.Communication.Channel;
using Rendalin.AttendanceManager.Common.Communication.Security;
using Rendalin.AttendanceManager.Device.Transport;
using Rendalin.AttendanceManager.Device.Xml.S300;
using Rendalin.AttendanceManager.Device.Xml.S300Network;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// 장치와 Xml 세션을 기동하고 종료시킨다.
    /// </summary>
    /// <remarks>기동 시에 Xml 액세스 권한을 획득한다.</remarks>
    public class XmlSession
    {
        /// <summary>
        /// Monitor locks are reentrant, so End and the timer callback can call Execute while
        /// already holding this lock.
        /// </summary>
        private readonly Object syncObject = new Object();
        private Int32? ownerID;
        private System.Threading.Timer sessionTimer;

        public bool isAlive
        {
            get
            {
                return Transceiver != null;
            }
        }

        public ulong targetStation { get; set; }

        public ChannelOption connectOption { get; set; }

        protected ClassicTransceiver Transceiver;

        public void Begin(ISecurityProvider securityProvider)
        {
            // Tears down any earlier session first, releasing its right before a new connection
            // opens.
            End();
            try
            {
                Transceiver = new ClassicTransceiver(targetStation, connectOption);
                lock (syncObject)
                {
                    ownerID = null;
                    // The timer starts before the right is granted, but its callback does nothing
                    // until ownerID is set from the reply.
                    sessionTimer = new System.Threading.Timer(OnHoldRightTimer, null, 2000, 2000);
                }

                var resp = Execute(new AccessRight.Request { requestTimeout = 10000 });
                resp.CheckSuccess();
                ownerID = resp.ownerID;

                Transceiver.SecurityProvider = securityProvider;
                Transceiver.KeepConnected = resp.keepConnection;
            }
            catch
            {
                // Drops the half-opened connection, stops the timer through End and rethrows the
                // original exception.
                Transceiver.Dispose();
                Transceiver = null;
                End();
                throw;
            }
        }

        public void End()
        {
            lock (syncObject)
            {
                // Release failures are ignored so that the timer and transceiver are still
                // disposed.
                if (ownerID.HasValue)
                {
                    try
                    {
                        // 세션시작에 실패했거나 권한이 있는 상태에서만 권한 해제
                        Execute(new ReleaseRight.Request(ownerID.Value));
                    }
                    catch
                    {
                    }
                }
                if (sessionTimer != null)
                    sessionTimer.Dispose();
                if (Transceiver != null)
                    Transceiver.Dispose();
                Transceiver = null;
            }
        }

        private XmlResponse Transact(XmlRequest request)
        {
            if (request == null)
                throw new DeviceException(DeviceException.Reason.DeviceRequestInvalid);

            lock (syncObject)
            {
                Transceiver.SendData(request.BuildPacket());
                // The request reads its own reply; StampVersion records the device version from
                // it, or copies the last recorded version onto a reply that has none.
                return Transceiver.StampVersion(request.DeserializeResponse(Transceiver));
            }
        }

        public XmlResponse Execute(XmlRequest request)
        {
            return Transact(request);
        }

        public TResp Execute<TResp>(XmlRequest<TResp> request)
            where TResp : XmlResponse
        {
            var resp = this.Transact(request);
            if (resp == null)
                return null;
            var tResp = resp as TResp;
            // A reply of another type than the request declares becomes DeviceResponseInvalid; a
            // null reply is returned as null.
            if (tResp == null)
                throw new DeviceException(DeviceException.Reason.DeviceResponseInvalid);
            request.internalVersion = resp.internalVersion.Version;
            return tResp;
        }

        public void Dispose()
        {
            End();
        }

        private void OnHoldRightTimer(Object state)
        {
            lock (syncObject)
            {
                // Renewal errors are swallowed so that none escape onto the timer thread.
                if (ownerID.HasValue)
                {
                    try
                    {
                        Execute(new HoldRight.Request(ownerID.Value));
                    }
                    catch
                    { }
                }
            }
        }
    }
}
