using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device.Xml
{
    /// <summary>
    /// Sends several requests in one packet, under a Sequence element, and reads the responses the device
    /// answers under its SequenceResponse element, one for each request.
    /// </summary>
    public class XmlRequestSequence<TResp>
        where TResp : XmlResponse
    {
        private readonly IEnumerable<XmlRequest<TResp>> requests;

        public XmlRequestSequence(IEnumerable<XmlRequest<TResp>> requests)
        {
            this.requests = requests;
        }

        public byte[] BuildPacket()
        {
            var builder = new StringBuilder("<Sequence>");
            foreach (var request in requests)
                builder.Append(Encoding.UTF8.GetString(request.BuildPacket()));
            builder.Append("</Sequence>");
            return Serializer.EncodeString(builder.ToString());
        }

        public IList<TResp> ParseResponse(string contents)
        {
            return XElement.Parse(contents).Elements().Select(e => XmlRequest<TResp>.TryParseResponse(e.ToString())).ToList();
        }
    }
}
