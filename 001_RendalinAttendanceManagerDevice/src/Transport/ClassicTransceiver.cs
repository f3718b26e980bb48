using System;
using System.Diagnostics.Contracts;
using System.IO;
using Rendalin.AttendanceManager.Common.Communication;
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
