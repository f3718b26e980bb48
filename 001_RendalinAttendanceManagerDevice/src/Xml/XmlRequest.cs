using System;

using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml
{
    public abstract class XmlRequest
    {
        #region Constants

        public const ushort CMD_INTERNAL_CHECK_LIVE = 0x0051;
        public const ushort CMD_INTERNAL_CHECK_PWD = 0x0052;
        public const ushort CMD_DEVICE_AUTHENTICATION = 0x0053;
        public const ushort CMD_DEVICE_AUTHENTICATION2 = 0x00A0;
        public const ushort CMD_GET_ENROLL_DATA = 0x0101;
        public const ushort CMD_SET_ENROLL_DATA = 0x0102;
        public const ushort CMD_DELETE_ENROLL_DATA = 0x0103;
        public const ushort CMD_SLOG_GET_COUNT = 0x0104;
        public const ushort CMD_SLOG_GET = 0x0105;
        public const ushort CMD_GLOG_GET_COUNT = 0x0106;
        public const ushort CMD_GLOG_GET = 0x0107;
        public const ushort CMD_DEVICE_STATUS_GET = 0x0108;
        public const ushort CMD_DEVICE_INFO_GET = 0x0109;
        public const ushort CMD_DEVICE_INFO_SET = 0x010A;
        public const ushort CMD_DISABLE_DEVICE = 0x010B;
        public const ushort CMD_ENABLE_DEVICE = 0x010C;
        public const ushort CMD_ENABLE_USER = 0x010D;
        public const ushort CMD_DEVICE_TIME_GET = 0x010E;
        public const ushort CMD_DEVICE_TIME_SET = 0x010F;
        public const ushort CMD_POWER_OFF = 0x0110;
        public const ushort CMD_MODIFY_PRIVILIGE = 0x0111;
        public const ushort CMD_READ_ALL_USERID = 0x0112;
        public const ushort CMD_SERIAL_NUM_GET = 0x0113;
        public const ushort CMD_CLEAR_KEEPER_DATA = 0x0114;
        public const ushort CMD_BACKUP_NUM_GET = 0x0115;
        public const ushort CMD_PRODUCT_CODE_GET = 0x0116;
        public const ushort CMD_ENROLL_DATA_EMPTY = 0x0117;
        public const ushort CMD_GLOG_EMPTY = 0x0118;
        public const ushort CMD_SLOG_EMPTY = 0x0119;
        public const ushort CMD_USER_NAME_GET = 0x011A;
        public const ushort CMD_USER_NAME_SET = 0x011B;
        public const ushort CMD_COMPANY_NAME_GET = 0x011C;
        public const ushort CMD_COMPANY_NAME_SET = 0x011D;
        public const ushort CMD_DOOR_STATUS_GET = 0x011E;
        public const ushort CMD_DOOR_STATUS_SET = 0x011F;
        public const ushort CMD_BELLTIME_GET = 0x0120;
        public const ushort CMD_BELLTIME_SET = 0x0121;
        public const ushort CMD_DEVICE_LONG_INFO_GET = 0x0122;
        public const ushort CMD_DEVICE_LONG_INFO_SET = 0x0123;
        public const ushort CMD_MODIFY_DURESS = 0x0124;
        public const ushort CMD_DEPART_NAME_GET = 0x0125;
        public const ushort CMD_DEPART_NAME_SET = 0x0126;
        public const ushort CMD_USER_DEPART_GET = 0x0127;
        public const ushort CMD_USER_DEPART_SET = 0x0128;

        public const ushort CMD_GLOG_GET_WITH_POS = 0x01F0;
        public const ushort CMD_SLOG_GET_WITH_POS = 0x01F1;
        public const ushort CMD_CAPTURE_FINGER = 0x01F2;
        
        public const ushort CMD_GENERAL_OPERATION_XML = 0x200;
		
		public const ushort CMD_SB_GET_VER = 0x500;
        public const ushort CMD_SB_FIRMWARE_WRITE = 0x501;
        public const ushort CMD_SB_INIT_GET = 0x502;
        public const ushort CMD_SB_INIT_SET = 0x503;
        public const ushort CMD_SB_BIG_ENROLL = 0x504;
        public const ushort CMD_SB_BIG_SLOG = 0x505;
        public const ushort CMD_SB_BIG_GLOG = 0x506;
        public const ushort CMD_SB_ENROLL_RESTORE = 0x507;
        public const ushort CMD_SB_GET_IMAGE_TRIGGER = 0x508;
        public const ushort CMD_SB_GET_IMAGE_ORG = 0x509;
        public const ushort CMD_SB_GET_IMAGE = 0x50a;
        public const ushort CMD_SB_SET_IMAGE = 0x50b;
        public const ushort CMD_SB_ENROLL_ONE_IMAGE = 0x50c;
        public const ushort CMD_SB_IDENTIFY_ONE_IMAGE = 0x50d;
        public const ushort CMD_SB_ALL_READ = 0x050e;
        public const ushort CMD_SB_ALL_WRITE = 0x050f;
        public const ushort CMD_SB_RESTART = 0x510;
        public const ushort CMD_SB_RES_WRITE = 0x511;
        public const ushort CMD_SB_SPLASH_WRITE = 0x512;
        public const ushort CMD_SB_MAC_WRITE = 0x513;
        public const ushort CMD_SB_ADJUST_SENSOR = 0x514;
        public const ushort CMD_SB_ENROLL_BACKUP = 0x515;

        #endregion

        #region Variables

        private int bufferSize;

        #endregion

        #region Properties

        public abstract string Subject { get; }

        public abstract System.Type ResponseType { get; }
        internal abstract XmlResponse ParseResponse(string contents);

        public string REQUEST
        {
            get;
            set;
        }

        public string MSGTYPE
        {
            get;
            set;
        }

        #endregion

        #region Methods

        internal virtual void PrepareRequest()
        {
        }

        public virtual byte[] BuildPacket()
        {
            return null;
        }

        internal virtual bool BuildPayload()
        {
            return true;
        }

        internal virtual XmlResponse SendRequest(ClassicTransceiver transceiver)
        {
            return null;
        }

        public void SetBufferSize(int nSize)
        {
        }

        public int GetBufferSize()
        {
            return 0;
        }

        #endregion
    }

    public abstract class XmlRequest<TResp> : XmlRequest
        where TResp : XmlResponse
    {
        #region Properties

        public override Type ResponseType
        {
            get { return null; }
        }

        #endregion

        #region Methods

        internal override XmlResponse ParseResponse(string contents)
        {
            return null;
        }

        #endregion
    }
}
