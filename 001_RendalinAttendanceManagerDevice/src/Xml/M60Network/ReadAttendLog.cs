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


            internal override XmlResponse Execute(ClassicTransceiver transceiver)
            {
               RefTools.SuperCallMethod(Util.GetTransceiverType(), transceiver, "execute",
                    new Type[] { typeof(ReadAttendLog.Response) });
                return RefTools.callReturnVal as ReadAttendLog.Response;
            }
        }

        public class Response : XmlResponse
        {
            private static readonly int[] valueTable = new int[] { 23, 1, 2, 3, 10, 11, 12, 13, 14, 20, 21, 4, 5, 6, 7, 22, 24, 25, 0 };

            public int count { get; set; }

            private byte[] result;
            private int COUNT;
            private int _VI;

            private int flag;
            private int _OP;
            private int _PIN;
            private int _CTN;
            private int attstate;
            private int _TIME;
            private bool hexFlag;
            private int hexLog;

            public Response()
            {
                _PIN = PacketLayout.M60NetworkUserID;
                _TIME = PacketLayout.M60NetworkTime;
                _VI = PacketLayout.M60NetworkAttendMode;
                _OP = PacketLayout.M60NetworkVerifyMode;
                _CTN = PacketLayout.M60NetworkAntipass;
            }

            internal byte[] Result
            {
                set { this.result = value; }
            }

            internal int RecordSize
            {
                private get { return this.COUNT; }
                set { this.COUNT = value; }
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

            public int pos(int index)
            {
                return offset(index * this.COUNT);
            }

            public DateTime time(int index)
            {
                DateTime dt = new DateTime(2000 + (this.result[this._TIME + this.pos(index)] & 0xFF), this.result[(this._TIME + 1) + this.pos(index)] & 0xFF, this.result[(this._TIME + 2) + this.pos(index)] & 0xFF, this.result[(this._TIME + 3) + this.pos(index)] & 0xFF, this.result[(this._TIME + 4) + this.pos(index)] & 0xFF, this.result[(this._TIME + 5) + this.pos(index)] & 0xFF);
                return dt;
            }

            public long userID(int index)
            {
                long userID = (long)(result[_PIN + 3 + pos(index)] & 0xFF) << 24;
                userID += (result[_PIN + 2 + pos(index)] & 0xFF) << 16;
                userID += (result[_PIN + 1 + pos(index)] & 0xFF) << 8;
                userID += (result[_PIN + pos(index)] & 0xFF) << 0;
                return userID;
            }

            public int attendMode(int index)
            {
                return this.result[this._VI + this.pos(index)] & 0xFF;
            }

            public int verifyMode(int index)
            {
                return this.result[this._OP + this.pos(index)] & 0xFF;
            }

            public int antipass(int index)
            {
                return this.result[this._CTN + this.pos(index)] & 0xFF;
            }

            private int offset(int a)
            {
                return a;
            }

        } // end of class Response
    }



}
