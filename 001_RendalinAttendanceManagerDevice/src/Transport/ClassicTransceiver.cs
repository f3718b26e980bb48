using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using Rendalin.AttendanceManager.Common;
using Rendalin.AttendanceManager.Common.Communication;
using Rendalin.AttendanceManager.Common.Communication.Channel;
using Rendalin.AttendanceManager.Common.Communication.Security;
using Rendalin.AttendanceManager.Device.Xml;

namespace Rendalin.AttendanceManager.Device.Transport
{
    public class ClassicTransceiver : AbstractTransceiver
    {
        /// <summary>
        /// 명령 성공
        /// </summary>
        public const int CmdResultSuccess = 1;

        /// <summary>
        /// 명령 실패
        /// </summary>
        public const int CmdResultFailure = 0;

        private UInt32 deviceVersion;

        public ClassicTransceiver(ulong station_no, ChannelOption channel_option)
            : base(station_no, channel_option)
        {
        }

        public ISecurityProvider SecurityProvider { get; set; }

        /// <summary>
        /// Whether the device keeps the connection open between requests.
        /// </summary>
        public bool KeepConnected { get; set; }

        /// <summary>
        /// The request being answered; the classic data requests answer with its response type.
        /// </summary>
        internal XmlRequest CurrentRequest { get; set; }

        /// <summary>
        /// Receives one packet: a UInt32 length, then that many bytes.
        /// </summary>
        public Byte[] Receive()
        {
            var size = BitConverter.ToUInt32(Recv(sizeof(UInt32)), 0);
            return Recv((int)size);
        }

        /// <summary>
        /// Carries the device's version onto a response that came without one (a binary response).
        /// </summary>
        internal XmlResponse StampVersion(XmlResponse response)
        {
            if (response != null && response.intVer != 0)
                deviceVersion = response.intVer;
            else if (response != null)
                response.intVer = deviceVersion;
            return response;
        }

        /// <summary>
        /// Sends a classic command with its data and receives its result; returns the result's param.
        /// </summary>
        internal UInt32 ExecuteCmd(UInt16 cmd, Byte[] data)
        {
            SendCmd(cmd, 0, (UInt32)data.Length);
            if (data.Length > 0)
                SendData(data);
            UInt16 result;
            UInt32 param;
            RecvResult(out result, out param);
            if (result != CmdResultSuccess)
                throw new DeviceException(DeviceException.Reason.DeviceRequestFailed);
            return param;
        }

        /// <summary>
        /// Exchanges an xml transaction as a classic general operation command.
        /// </summary>
        public XmlTransaction PerformPacketExchange(XmlTransaction transaction)
        {
            ExecuteCmd(XmlRequest.CMD_GENERAL_OPERATION_XML, transaction.RawTransactData);
            var reply = new XmlTransaction();
            reply.RawTransactData = Receive();
            return reply;
        }

        /// <summary>
        /// Sends a data request as a classic general operation command and receives the data the device uploads,
        /// whose size data_size computes from the result's param.
        /// </summary>
        public XmlResponse UploadDataRequest(Byte[] request_bytes, Func<int, int> data_size)
        {
            var param = ExecuteCmd(XmlRequest.CMD_GENERAL_OPERATION_XML, request_bytes);
            var data = new Byte[data_size((int)param)];
            RecvData(data);
            dynamic response = Activator.CreateInstance(CurrentRequest.ResponseType);
            response.startPos = BitConverter.ToInt32(data, 0);
            response.count = BitConverter.ToInt32(data, 4);
            response.recordSize = BitConverter.ToInt32(data, 8);
            response.headerSize = PacketLayout.M60ExcelHeaderSize;
            response.recordData = data;
            return response;
        }

        /// <summary>
        /// Receives a binary attendance log (the M60Network form) as a TResp.
        /// </summary>
        internal TResp execute<TResp>()
            where TResp : XmlResponse, new()
        {
            var data = Receive();
            dynamic response = new TResp();
            response.count = BitConverter.ToInt32(data, 0);
            response.RecordSize = BitConverter.ToInt32(data, 4);
            response.Result = data.Skip(PacketLayout.M60NetworkHeaderSize).ToArray();
            return response;
        }

        public void SendData(Byte[] data)
        {
            SendData(data, 0, data.Length);
        }

        public void SendData(Byte[] data, Int32 index, Int32 count)
        {
            var packet = new Byte[count + sizeof(System.UInt32)];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)count), 0, packet, 0, sizeof(UInt32));
            Buffer.BlockCopy(data, index, packet, sizeof(System.UInt32), count);
            Send(packet);
        }

        public void RecvData(Byte[] buffer, Boolean big_data = true)
        {
            RecvData(buffer, 0, buffer.Length, big_data);
        }

        public void RecvData(Byte[] buffer, Int32 index, Int32 size, Boolean big_data = true)
        {
            Byte[] array = Receive();
            Buffer.BlockCopy(array, 0, buffer, index, Math.Min(array.Length, size));
        }

        public void SendCmd(UInt16 cmd, UInt16 param, UInt32 trans_size)
        {
            var outputPacket = new MemoryStream();
            outputPacket.WriteNext(BitConverter.GetBytes(trans_size));
            outputPacket.WriteNext(BitConverter.GetBytes((UInt16)(cmd + 1970)));
            outputPacket.WriteNext(BitConverter.GetBytes(param));
            Send(outputPacket.ToArray());
        }

        public void RecvResult(out UInt16 result, out UInt32 param)
        {
            var inputPacket = new MemoryStream(Receive());
            result = BitConverter.ToUInt16(inputPacket.ReadNext(sizeof(UInt16)), 0);
            param = BitConverter.ToUInt32(inputPacket.ReadNext(sizeof(UInt32)), 0);
        }

        private static UInt16 CalcChecksum(Byte[] data, Int32 offset = 0, Int32 length = -1)
        {
            Contract.Requires(data != null, "argument must be non-null.");
            Contract.Requires(0 <= offset && offset < data.Length, "argument must be in array's range.");
            Contract.Requires(length == -1 || 0 <= offset + length && offset + length <= data.Length, "argument must be in array's range.");

            return 0;
        }
    }
}
