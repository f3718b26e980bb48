/*
 * Describes a request that asks a device for a range of attendance log records, and a response
 * that decodes those records from a flat byte buffer. The request runs through a transceiver by
 * reflection, which yields a Response. Each response accessor takes a record index, turns it into
 * a byte position with pos, and reads one field at an offset that the constructor takes from
 * PacketLayout. Result and RecordSize must be set before any accessor is called.
 */
using Rendalin.AttendanceManager.Device.Transport;
using System;

namespace Rendalin.AttendanceManager.Device.Xml.M60Network
{
    public class ReadAttendLog
    {
        public class Request : XmlRequest<Response>
        {
            public override string Subject { get { return "ReadAttendLog"; } }

            internal override bool HasBinaryResponse { get { return true; } }

            public int startPos { get; set; }
            public int readCount { get; set; }


            /// <summary>
            /// Calls the transceiver type's execute method through RefTools with Response as the
            /// type argument, then reads the outcome from RefTools.callReturnVal, so these two
            /// RefTools steps must stay in this order.
            /// </summary>
            internal override XmlResponse Execute(ClassicTransceiver transceiver)
            {
               RefTools.SuperCallMethod(Util.GetTransceiverType(), transceiver, "execute",
                    new Type[] { typeof(ReadAttendLog.Response) });
                // The as cast yields null rather than throwing when the stored value is not a
                // Response.
                return RefTools.callReturnVal as ReadAttendLog.Response;
            }
        }

        public class Response : XmlResponse
        {
            private static readonly int[] valueTable = new int[] { 23, 1, 2, 3, 10, 11, 12, 13, 14, 20, 21, 4, 5, 6, 7, 22, 24, 25, 0 };

            public int count { get; set; }

            private byte[] result;
            /// <summary>
            /// Byte stride between records; if it is left at 0, every index reads the first record.
            /// </summary>
            private int recordSize;
            private int attendModeOffset;

            private int flag;
            private int verifyModeOffset;
            private int userIDOffset;
            private int antipassOffset;
            private int attstate;
            private int timeOffset;
            private bool hexFlag;
            private int hexLog;

            public Response()
            {
                userIDOffset = PacketLayout.M60NetworkUserID;
                timeOffset = PacketLayout.M60NetworkTime;
                attendModeOffset = PacketLayout.M60NetworkAttendMode;
                verifyModeOffset = PacketLayout.M60NetworkVerifyMode;
                antipassOffset = PacketLayout.M60NetworkAntipass;
            }

            internal byte[] Result
            {
                set { this.result = value; }
            }

            internal int RecordSize
            {
                private get { return this.recordSize; }
                set { this.recordSize = value; }
            }

            internal int Flag
            {
                private get { return this.flag; }
                set { this.flag = value; }
            }

            internal int AttState
            {
                private get { return this.attstate; }
                set { this.attstate = value; }
            }

            internal bool HexFlag
            {
                get { return this.hexFlag; }
                set { this.hexFlag = value; }
            }

            /// <summary>
            /// Start of record index in the buffer; with a record size of 40, index 2 starts at
            /// byte 80.
            /// </summary>
            public int pos(int index)
            {
                return offset(index * this.recordSize);
            }

            public DateTime time(int index)
            {
                // Six consecutive bytes give the year counted from 2000, then month, day, hour,
                // minute and second; out-of-range bytes make the DateTime constructor throw.
                return new DateTime(2000 + (this.result[this.timeOffset + this.pos(index)] & 0xFF), this.result[(this.timeOffset + 1) + this.pos(index)] & 0xFF, this.result[(this.timeOffset + 2) + this.pos(index)] & 0xFF, this.result[(this.timeOffset + 3) + this.pos(index)] & 0xFF, this.result[(this.timeOffset + 4) + this.pos(index)] & 0xFF, this.result[(this.timeOffset + 5) + this.pos(index)] & 0xFF);
            }

            public long userID(int index)
            {
                // Reads four bytes in little-endian order, so 0x01 0x02 0x00 0x00 gives 0x0201,
                // which is 513; the long cast keeps a high top byte from making the value
                // negative.
                long userID = (long)(result[userIDOffset + 3 + pos(index)] & 0xFF) << 24;
                userID += (result[userIDOffset + 2 + pos(index)] & 0xFF) << 16;
                userID += (result[userIDOffset + 1 + pos(index)] & 0xFF) << 8;
                userID += (result[userIDOffset + pos(index)] & 0xFF) << 0;
                return userID;
            }

            public int attendMode(int index)
            {
                return this.result[this.attendModeOffset + this.pos(index)] & 0xFF;
            }

            public int verifyMode(int index)
            {
                return this.result[this.verifyModeOffset + this.pos(index)] & 0xFF;
            }

            public int antipass(int index)
            {
                return this.result[this.antipassOffset + this.pos(index)] & 0xFF;
            }

            /// <summary>
            /// Returns its argument unchanged, so pos is a plain multiply.
            /// </summary>
            private int offset(int a)
            {
                return a;
            }

        } // end of class Response
    }



}
