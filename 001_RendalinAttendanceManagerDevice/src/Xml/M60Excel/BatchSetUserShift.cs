using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class BatchSetUserShift
    {
        public class Request : XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "BatchSetUserAccTZ"; }
            }

            int mCurCount = 0;

            int mMaxCount = Defaults.MaxRecordedCountPerPacket;

            List<SetUserShift.Request> mRequestList;

            public void SetRequestList(IList<SetUserShift.Request> requests)
            {
                this.mRequestList = new List<SetUserShift.Request>(requests);
            }

            public int RequestCount
            {
                get { return mRequestList.Count; }
            }

            public void PrepareNext()
            {
                mMaxCount = mCurCount + Defaults.MaxRecordedCountPerPacket;
            }

            /// <summary>
            /// Writes the contents of this BatchSetUserShift object so it can be
            /// sent to the device
            /// 
            /// Writes a sequence of SetUserShift requests to the device
            /// It'll keep writing until the number of requests is at most
            /// the specified limit for this device configuration
            /// </summary>
            /// <returns>Array of bytes that make up this BatchSetUserShift object</returns>
            public override byte[] BuildPacket()
            {
                // Keep writing until done
                int count = mCurCount;

                var builder = new StringBuilder();
                builder.Append("<BatchSetUserShift>");

                for (; count < this.mRequestList.Count && count < mMaxCount; count++) {
                    var request = this.mRequestList[count];
                    builder.Append(request.GetRequestString());
                }

                builder.Append("</BatchSetUserShift>");

                mCurCount = count;

                return Serializer.EncodeString(builder.ToString());
            }
        }

        public class Response :
            XmlResponse
        {
            private string _result;
            [XmlElement(ElementName="Result")]
            public string result 
            {
              get { return _result; }
              set { _result = value; }
            }

            /// <overrides/>
            internal override void Validate()
            {
                
            }
        }
    }
}
