/*
 * Base types for device requests and for reading their responses. BuildPacket runs PrepareRequest
 * and BuildPayload. It then either returns an empty packet, for requests that exchange their own
 * packets, or writes each set, writable, non-ignored public property as an xml element.
 * DeserializeResponse prepares the transceiver and picks one exchange method from a fixed ladder
 * of virtual flags. Each of those methods defaults to SendRequest, which decodes the reply as
 * UTF-8 for ParseResponse. XmlRequest<TResp> reads that text into a TResp and runs its post-read
 * hooks, returning null on empty or unreadable input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Rendalin.AttendanceManager.Common;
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

        /// <summary>
        /// Only SetBufferSize and GetBufferSize touch this; it stays 0 until set and accepts any
        /// value, negative included.
        /// </summary>
        private int bufferSize;

        /// <summary>
        /// Milliseconds; DeserializeResponse copies this to the transport channel's Timeout before
        /// each exchange, so a change takes effect on the next call.
        /// </summary>
        private int timeout = 5000;

        #endregion

        /// <summary>
        /// The subject of the GetUserInfoAll requests.
        /// </summary>
        protected const string SubjectUserInfoAll = "GetUserInfoAll";

        #region Properties

        /// <summary>
        /// Names the root element of BuildPacket's xml; because it is read-only, it is never
        /// written as a child element.
        /// </summary>
        public abstract string Subject { get; }

        public abstract System.Type ResponseType { get; }
        /// <summary>
        /// Turns reply text into a response; XmlRequest&lt;TResp&gt; implements it.
        /// </summary>
        internal abstract XmlResponse ParseResponse(string contents);

        public string REQUEST
        {
            // REQUEST and MSGTYPE are public and writable, so WriteXml adds them as elements
            // whenever they are not null.
            get;
            set;
        }

        public string MSGTYPE
        {
            get;
            set;
        }

        /// <summary>
        /// The device's version (XmlSession sets it from the response).
        /// </summary>
        [XmlIgnore]
        public int? internalVersion
        {
            // XmlIgnore keeps this property and requestTimeout out of the request xml even when
            // they are set.
            get;
            set;
        }

        /// <summary>
        /// Milliseconds to wait for the response.
        /// </summary>
        [XmlIgnore]
        public int requestTimeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// First step of BuildPacket, ahead of BuildPayload, so an override can fill in properties
        /// that the xml then carries.
        /// </summary>
        internal virtual void PrepareRequest()
        {
        }

        /// <summary>
        /// The request's xml document, whose root names the request; it holds an element for each public
        /// property that has a value. Requests that exchange their own packets send an empty packet here.
        /// </summary>
        public virtual byte[] BuildPacket()
        {
            PrepareRequest();
            // A false result stops the build with DeviceRequestInvalid, and no packet is produced.
            if (!BuildPayload())
                throw new DeviceException(DeviceException.Reason.DeviceRequestInvalid);
            // The same flags that send DeserializeResponse away from the xml path yield an empty
            // packet here; PrepareRequest and BuildPayload have still run.
            if (UsesCustomExchange() || UsesClassicTransport || AllowDwordAlignment)
                return new byte[0];
            var xml = WriteXml(Subject);
            // Encoding.Unicode is little-endian UTF-16, and GetBytes adds no byte-order mark.
            return isWide ? Encoding.Unicode.GetBytes(xml) : Serializer.EncodeString(xml);
        }

        /// <summary>
        /// The request's xml document, its root named after the request's class, for the classic data requests.
        /// </summary>
        internal byte[] BuildRequestBytes()
        {
            // The root is the enclosing class's name, for example CaptureFinger for
            // CaptureFinger.Request. A request class that is not nested in another has a null
            // DeclaringType, so this needs a nested class.
            return Serializer.EncodeString(WriteXml(GetType().DeclaringType.Name));
        }

        private string WriteXml(string root)
        {
            var writer = BinXml.Create().WriteStartElement(root);
            // GetProperties returns all public properties, inherited ones included, and .NET does
            // not guarantee their order.
            foreach (var property in GetType().GetProperties())
            {
                // Read-only properties such as Subject and ResponseType are skipped, as are
                // properties marked XmlIgnore.
                if (!property.CanWrite || property.IsDefined(typeof(XmlIgnoreAttribute), true))
                    continue;
                var value = property.GetValue(this, null);
                // Null values are left out, so an unset string or nullable is absent, while a
                // value type's default such as 0 or false is still written.
                if (value == null)
                    continue;
                var element = (XmlElementAttribute)Attribute.GetCustomAttribute(property, typeof(XmlElementAttribute));
                // A non-empty XmlElement name wins; otherwise the property name becomes the
                // element name.
                var name = element != null && !String.IsNullOrEmpty(element.ElementName) ? element.ElementName : property.Name;
                // For example, Action = Capture1st on CaptureFinger.Request becomes an element
                // named Action with the text Capture1st.
                writer.WriteElementString(name, XmlText(value));
            }
            writer.WriteEndElement();
            return writer.ToString();
        }

        /// <summary>
        /// Reads each element of that name in a response as a T.
        /// </summary>
        internal static List<T> ParseElements<T>(string xml, string name)
        {
            var reader = BinXml.Create(xml);
            var list = new List<T>();
            // Starts at the first element with that name, then steps through its siblings with the
            // same name; no match gives an empty list.
            for (var element = reader.Find(name); element != null; element = reader.FindSiblingElement(name))
                list.Add((T)new BinXmlDecompiler().Decompile(typeof(T), element.ToString()));
            return list;
        }

        private static string XmlText(object value)
        {
            // Bools become lower-case true or false, not .NET's True and False.
            if (value is bool)
                return XmlConvert.ToString((bool)value);
            // Unspecified mode writes the date and time with no time-zone offset.
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Unspecified);
            var formattable = value as IFormattable;
            // Numbers and enums use the invariant culture, so 1.5 is written as 1.5 under any
            // locale; other types, strings included, use ToString.
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        internal virtual bool BuildPayload()
        {
            // The default payload step does nothing and lets the build go on.
            return true;
        }

        /// <summary>
        /// Receives the device's xml response and reads it.
        /// </summary>
        internal virtual XmlResponse SendRequest(ClassicTransceiver transceiver)
        {
            // The whole reply is decoded as UTF-8; an empty reply makes ParseResponse return null.
            return ParseResponse(Encoding.UTF8.GetString(transceiver.Receive()));
        }

        /// <summary>
        /// Receives the response to the packet that BuildPacket built. A request that runs its own exchange says so
        /// with a flag and does it in the method beside it; these pairs are one hook under the names the requests use.
        /// </summary>
        internal virtual XmlResponse DeserializeResponse(ClassicTransceiver transceiver)
        {
            // This is set before the support check, so the transceiver holds this request even
            // when it is then rejected.
            transceiver.CurrentRequest = this;
            transceiver.TransportChannel.Timeout = requestTimeout;
            // Unsupported requests stop with DeviceRequestUnsupported before any exchange.
            if (!IsSupported())
                throw new DeviceException(DeviceException.Reason.DeviceRequestUnsupported);
            // Only the first matching branch runs, in this order: custom exchange, classic or
            // dword-aligned, binary response, readRange, then ReplyExpected. A request that sets
            // both HasBinaryResponse and ReplyExpected therefore goes to Execute.
            if (UsesCustomExchange())
                return PerformExchange(transceiver);
            if (UsesClassicTransport || AllowDwordAlignment)
                return ExecuteClassic(transceiver);
            if (HasBinaryResponse)
                return Execute(transceiver);
            if (readRange)
                return BroadcastRecv(transceiver);
            if (ReplyExpected)
                return GetResponse(transceiver);
            // With no flag set, Execute runs, and by default that is SendRequest.
            return Execute(transceiver);
        }

        internal virtual bool IsSupported()
        {
            return true;
        }

        /// <summary>
        /// Each flag below is checked in DeserializeResponse and pairs with the method after it.
        /// Every flag defaults to false and every method to SendRequest, so overriding a method
        /// takes effect only if its flag is overridden too.
        /// </summary>
        internal virtual bool UsesCustomExchange()
        {
            return false;
        }

        internal virtual XmlResponse PerformExchange(ClassicTransceiver transceiver)
        {
            return SendRequest(transceiver);
        }

        internal virtual bool UsesClassicTransport
        {
            get { return false; }
        }

        /// <summary>
        /// Either this flag or UsesClassicTransport routes the request to ExecuteClassic and makes
        /// BuildPacket return an empty packet.
        /// </summary>
        internal virtual bool AllowDwordAlignment
        {
            get { return false; }
        }

        internal virtual XmlResponse ExecuteClassic(ClassicTransceiver transceiver)
        {
            return SendRequest(transceiver);
        }

        /// <summary>
        /// Leads to the same Execute as the no-flag case, but is checked ahead of readRange and
        /// ReplyExpected.
        /// </summary>
        internal virtual bool HasBinaryResponse
        {
            get { return false; }
        }

        internal virtual XmlResponse Execute(ClassicTransceiver transceiver)
        {
            return SendRequest(transceiver);
        }

        internal virtual bool readRange
        {
            get { return false; }
        }

        internal virtual XmlResponse BroadcastRecv(ClassicTransceiver transceiver)
        {
            return SendRequest(transceiver);
        }

        internal virtual bool ReplyExpected
        {
            get { return false; }
        }

        internal virtual XmlResponse GetResponse(ClassicTransceiver transceiver)
        {
            return SendRequest(transceiver);
        }

        /// <summary>
        /// Whether the request's xml is sent as UTF-16 instead of UTF-8.
        /// </summary>
        internal virtual bool isWide
        {
            get { return false; }
        }

        public void SetBufferSize(int nSize)
        {
            // Stored as given, with no range check.
            bufferSize = nSize;
        }

        public int GetBufferSize()
        {
            return bufferSize;
        }

        #endregion
    }

    public abstract class XmlRequest<TResp> : XmlRequest
        where TResp : XmlResponse
    {
        #region Properties

        /// <summary>
        /// Reports TResp, the type that ParseResponse reads into.
        /// </summary>
        public override Type ResponseType
        {
            get { return typeof(TResp); }
        }

        #endregion

        #region Methods

        internal override XmlResponse ParseResponse(string contents)
        {
            return TryParseResponse(contents);
        }

        /// <summary>
        /// Reads a response; null when the contents are empty or not a response.
        /// </summary>
        public static TResp TryParseResponse(string contents)
        {
            if (String.IsNullOrEmpty(contents))
                return null;
            TResp response;
            try
            {
                response = (TResp)new BinXmlDecompiler().Decompile(typeof(TResp), contents);
            }
            catch (Exception e) when (e is InvalidOperationException || e is XmlException)
            {
                return null;
            }
            // The post-read hooks run only after a successful read; an exception from them
            // propagates instead of yielding null.
            response.ProcessContents();
            return response;
        }

        #endregion
    }
}
