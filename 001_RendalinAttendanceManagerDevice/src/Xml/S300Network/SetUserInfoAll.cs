/*
 * Describes the SetUserInfoAll exchange, whose request carries a user's full record: name,
 * department, privilege, validity period, five timezones, three vein templates, card and password.
 * The request keeps these values as properties and builds its packet through the base class. The
 * response carries a result string and a hash.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using Rendalin.AttendanceManager.Device.Transport;
using Rendalin.AttendanceManager.Device.Xml.S300;

namespace Rendalin.AttendanceManager.Device.Xml.S300Network
{
    public class SetUserInfoAll
    {
        public class Request : XmlRequest<Response>
        {
            private readonly Int32 timeoutSeconds;

            public override String Subject { get { return "SetUserInfoAll"; } }

            public Int64 userID { get; set; }

            public Boolean skipManagerLimitCheck { get; set; }

            public Utf8String name { get; set; }

            public Int32? deptNo { get; set; }

            public String privilege { get; set; }

            public Boolean usePeriod { get; set; }

            public DateTime? validFrom { get; set; }

            public DateTime? validTo { get; set; }

            public Int32 timezone1 { get; set; }

            public Int32 timezone2 { get; set; }

            public Int32 timezone3 { get; set; }

            public Int32 timezone4 { get; set; }

            public Int32 timezone5 { get; set; }

            public BinaryData vfinger1 { get; set; }

            public BinaryData vfinger2 { get; set; }

            public BinaryData vfinger3 { get; set; }

            public UInt32? vcard { get; set; }

            public IntPassword vpassword { get; set; }

            public Request(int? internalVersion)
            {
                // Contract.Requires states the precondition; a null version compared with 550 is
                // false under lifted comparison, so the next line does not throw for it.
                Contract.Requires(internalVersion.HasValue, "argument must be non-null");

                // Versions below 550 are refused, for example 549; 550 and above are accepted.
                if (internalVersion < 550)
                    throw new NotSupportedException("setting v-password is bad when under 5.5");
            }

            public override Byte[] BuildPacket()
            {
                return base.BuildPacket();
            }
        }

        public class Response : XmlResponse
        {
            [XmlElement(ElementName = "Result")]
            public String result { get; set; }

            [XmlElement(ElementName = "Hash")]
            public DataHash hash { get; set; }

            /// <summary>
            /// Nothing is post-processed here; the result and hash keep the values read from the
            /// Result and Hash elements.
            /// </summary>
            internal override void OnDeserialized()
            {
                
            }
        }
    }
}
