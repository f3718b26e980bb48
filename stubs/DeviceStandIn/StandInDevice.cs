// A stand-in for an attendance device, which these machines lack. It is not a rebuilt device: it keeps in memory
// what it is sent (users and their records, departments, shifts, user shifts, bell times, communication
// parameters, time, lock state, time zones) and answers the library's requests from that. Its attendance log
// comes from a text file (lines "userID,yyyy-MM-dd HH:mm:ss[,attendMode,verifyMode,antipass]"); its management
// log records what it was asked to change.
//
// The protocol both sides follow (TCP; numbers little-endian):
// - A packet is a UInt32 length, then that many bytes.
// - The library sends an XML request as one packet: a document whose root names the request, in UTF-8 (UTF-16
//   when the request is wide). The device answers with one packet holding <{Request}Response IntVer="...">, its
//   REQUEST and MSGTYPE elements, then the response's elements; a Sequence root holds several requests and is
//   answered by a SequenceResponse holding one response each.
// - An empty packet announces one classic command: UInt32 trans_size, UInt16 cmd + 1970, UInt16 param, then, when
//   trans_size > 0, a packet of trans_size data bytes. The device answers with a result packet (UInt16 result,
//   1 = success, UInt32 param), then a packet of the data the command returns, if any. CMD_GENERAL_OPERATION_XML
//   carries an XML request as its data (zero-ended): DeviceAuthentication is answered with the response's XML
//   (zero-ended, param = its length); ReadAttendLog and ReadManageLog with an upload of param >> 3 bytes
//   (param & 7 == 4), padded to a multiple of 64.
// - The binary answers (device times, finger images, logs) are laid out as PacketLayout in the library says.
//   CaptureFinger is answered with a result whose param is the image's width | height << 16, then the image.
// - DeviceAuthentication's EncryptedResponse is the Challenge (UTF-8, zero-padded) encrypted as ChallengeCipher
//   in the library says, under the device's key tables (AuthKey, AuthIV), in base64.
// - Names and departments are UTF-16 hex in the Excel forms; the Network forms (NetworkForms) use UTF-8 hex and
//   department numbers, and send the M60Network attendance log instead of the S300Excel pages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Rendalin.AttendanceManager.Device.Xml;

namespace DeviceStandIn
{
    public class StandInDevice : IDisposable
    {
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private static readonly string[] ManageActions = { "SetUserInfoAll", "SetUserPrivilege", "DeleteAllUsers",
            "SetDeviceTime", "SetCommParam", "ResetAccTZTable", "SetDepartTable", "SetShiftTable", "SetUserShift",
            "SetBellTimeTable", "DeviceLock", "DeviceFree" };

        private readonly object gate = new object();
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly Dictionary<long, User> users = new Dictionary<long, User>();
        private readonly Dictionary<long, List<XElement>> userShifts = new Dictionary<long, List<XElement>>();
        private readonly List<LogRecord> attendLog = new List<LogRecord>();
        private readonly List<string> received = new List<string>();
        private readonly List<LogRecord> manageLog = new List<LogRecord>();
        private List<string> departments = new List<string>();
        private List<XElement> shifts = new List<XElement>();
        private List<XElement> bellTimes = new List<XElement>();
        private TimeSpan clockOffset;
        private int? owner;
        private DateTime ownerSeen;
        private int nextOwner = 1;

        public StandInDevice(int port, string attendLogFile)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            if (attendLogFile != null)
            {
                foreach (var line in File.ReadAllLines(attendLogFile).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
                {
                    var fields = line.Split(',');
                    var record = new LogRecord { UserID = Int64.Parse(fields[0]), Time = DateTime.Parse(fields[1], CultureInfo.InvariantCulture) };
                    record.Modes = fields.Skip(2).Select(Int32.Parse).ToArray();
                    attendLog.Add(record);
                }
            }
        }

        // Settings of the device.
        public uint Password { get; set; }
        public bool NetworkForms { get; set; }
        public uint InternalVersion { get; set; } = 0x022607;
        public string CompanyName { get; set; } = "Stand-in Works";
        public uint[] AuthKey { get; set; } = new uint[8];
        public uint[] AuthIV { get; set; } = new uint[8];
        public int PagingUnitCount { get; set; } = 4;
        public int FingerImageWidth { get; set; } = 64;
        public int FingerImageHeight { get; set; } = 80;
        public TimeSpan RightLease { get; set; } = TimeSpan.FromSeconds(10);

        // What the device holds, as a user of it could read it on its screen.
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
        public List<string> Received { get { lock (gate) return received.ToList(); } }
        public List<string> TimeZones { get; set; } = new List<string>();
        public bool Locked { get; private set; }
        public bool KeytoneOnly { get; private set; }
        public DateTime Now { get { return DateTime.Now + clockOffset; } }
        public int? Owner { get { lock (gate) return owner; } }
        public IList<long> UserIDs { get { lock (gate) return users.Keys.ToList(); } }
        public string UserPrivilege(long userID) { lock (gate) return users[userID].Privilege; }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
                clients.ForEach(c => c.Dispose());
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    lock (clients)
                        clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                var stream = client.GetStream();
                while (true)
                {
                    var packet = ReadPacket(stream);
                    if (packet.Length == 0)
                    {
                        ServeClassic(stream);
                        continue;
                    }
                    var encoding = packet.Length > 1 && packet[1] == 0 ? Encoding.Unicode : Encoding.UTF8;
                    var request = XElement.Parse(encoding.GetString(packet));
                    lock (gate)
                    {
                        var answer = Answer(request, stream);
                        if (answer != null)
                            WritePacket(stream, Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting)));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Dispose();
            }
        }

        private void ServeClassic(Stream stream)
        {
            var head = ReadExactly(stream, 8);
            var size = BitConverter.ToUInt32(head, 0);
            var cmd = (ushort)(BitConverter.ToUInt16(head, 4) - 1970);
            var data = size > 0 ? ReadPacket(stream) : new byte[0];
            lock (gate)
            {
                received.Add("cmd:" + cmd);
                if (cmd == XmlRequest.CMD_DEVICE_TIME_GET)
                {
                    var now = Now;
                    WriteResult(stream, 1, PacketLayout.M60TimeSize);
                    WritePacket(stream, new[] { (byte)(now.Year - 2000), (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second });
                }
                else if (cmd == XmlRequest.CMD_DEVICE_TIME_SET)
                {
                    SetClock(new DateTime(2000 + data[0], data[1], data[2], data[3], data[4], data[5]), 0);
                    WriteResult(stream, 1, 0);
                }
                else if (cmd == XmlRequest.CMD_GENERAL_OPERATION_XML)
                {
                    var request = XElement.Parse(Encoding.UTF8.GetString(data).TrimEnd('\0'));
                    received.Add(request.Name.LocalName);
                    if (request.Name == "DeviceAuthentication")
                    {
                        var reply = Encoding.UTF8.GetBytes(Authenticate(request).ToString(SaveOptions.DisableFormatting) + "\0");
                        WriteResult(stream, 1, (uint)reply.Length);
                        WritePacket(stream, reply);
                    }
                    else
                    {
                        var upload = M60ExcelLog(request);
                        WriteResult(stream, 1, (uint)(upload.Length << 3 | 4));
                        WritePacket(stream, upload);
                    }
                }
                else
                {
                    WriteResult(stream, 0, 0);
                }
            }
        }

        /// <summary>
        /// The XML answer to a request; null when the answer was written as binary packets.
        /// </summary>
        private XElement Answer(XElement request, Stream stream)
        {
            var name = request.Name.LocalName;
            received.Add(name);
            switch (name)
            {
                case "Sequence":
                    return new XElement("SequenceResponse", request.Elements().Select(r => Answer(r, stream)));
                case "AccessRight":
                    if (owner.HasValue && DateTime.Now - ownerSeen < RightLease)
                        return Response(name, Result("Busy"));
                    owner = nextOwner++;
                    ownerSeen = DateTime.Now;
                    return Response(name, Result("OK"), new XElement("OwnerID", owner), new XElement("KeepConnection", "true"));
                case "HoldRight":
                case "ReleaseRight":
                    if (Int32.Parse(Text(request, "OwnerID")) != owner)
                        return Response(name, Result("NotOwner"));
                    ownerSeen = DateTime.Now;
                    if (name == "ReleaseRight")
                        owner = null;
                    return Response(name, Result("OK"));
                case "KeepAlive":
                    return Response(name);
                case "GetDeviceDetails":
                    return DeviceDetails();
                case "GetCommParam":
                    return Response(name, comm.Select(p => new XElement(p.Key, p.Value)));
                case "SetCommParam":
                    foreach (var element in request.Elements())
                        comm[element.Name.LocalName == "MachineID_New" ? "MachineID" : element.Name.LocalName] = element.Value;
                    Manage(name, 0, 0);
                    return Response(name, Result("OK"));
                case "DeviceLock":
                case "DeviceFree":
                    Locked = name == "DeviceLock";
                    KeytoneOnly = Locked && Text(request, "disableKeytoneOnly") == "true";
                    Manage(name, 0, 0);
                    return Response(name);
                case "CheckPassword":
                    return Response(name, new XElement("succeeded", UInt32.Parse(Text(request, "Password")) == Password ? "true" : "false"));
                case "CaptureFinger":
                    var capture = Text(request, "Action").StartsWith("Capture");
                    WriteResult(stream, 1, capture ? (uint)(FingerImageWidth | FingerImageHeight << 16) : 0);
                    if (capture)
                        WritePacket(stream, Enumerable.Repeat((byte)0xFF, FingerImageWidth * FingerImageHeight).ToArray());
                    return null;
                case "GetEnrolledUsers":
                    return Response(name, users.Keys.Select(id => new XElement("ID", id)));
                case "DeleteAllUsers":
                    users.Clear();
                    Manage(name, 0, 0);
                    return Response(name);
                case "ResetAccTZTable":
                    TimeZones.Clear();
                    foreach (var held in users.Values)
                        held.Timezones = new int[5];
                    Manage(name, 0, 0);
                    return Response(name);
                case "GetDeviceTime":
                    var now = Now;
                    WritePacket(stream, new[] { now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second }.SelectMany(v => BitConverter.GetBytes((ushort)v)).ToArray());
                    return null;
                case "SetDeviceTime":
                    SetClock(request.Element("Time") == null ? DateTime.Now : DateTime.Parse(Text(request, "Time"), CultureInfo.InvariantCulture), 0);
                    return Response(name);
                case "DeviceAuthentication":
                    return Authenticate(request);
                case "SetUserPrivilege":
                    User target;
                    if (!users.TryGetValue(Int64.Parse(Text(request, "UserID")), out target))
                        return Response(name, Result("NotFound"));
                    target.Privilege = Text(request, "Privilege");
                    Manage(name, target.ID, Int32.Parse(target.Privilege));
                    return Response(name, Result("OK"));
                case "GetUserInfoHash":
                    return Response(name, request.Elements("UserID").Select(e => new XElement("Hash", users.ContainsKey(Int64.Parse(e.Value)) ? users[Int64.Parse(e.Value)].Hash() : "")));
                case "GetUserInfoAll":
                    return UserInfo(request);
                case "SetUserInfoAll":
                    var user = SetUser(request);
                    Manage(name, user.ID, Int32.Parse(user.Privilege));
                    return Response(name, Result("OK"), new XElement("Hash", user.Hash()));
                case "ReadAttendLog":
                case "ReadManageLog":
                    SendLog(request, stream);
                    return null;
                case "GetDepartTable":
                    return Response(name, new XElement("Count", departments.Count), departments.Select(d => new XElement("Depart", Hex(d))));
                case "SetDepartTable":
                    departments = request.Elements("Depart").Select(d => Encoding.Unicode.GetString(Convert.FromHexString(d.Value))).ToList();
                    Manage(name, 0, 0);
                    return Response(name, Result("OK"));
                case "SetShiftTable":
                    shifts = request.Elements("ShiftdataItem").Select(i => new XElement("ShiftdataItem", i.Descendants().Where(e => !e.HasElements))).ToList();
                    Manage(name, 0, 0);
                    return Response(name, Result("OK"));
                case "GetShiftTable":
                    return Response(name, shifts);
                case "SetUserShift":
                    userShifts[Int64.Parse(Text(request, "UserID"))] = request.Elements("YearShift").ToList();
                    Manage(name, Int64.Parse(Text(request, "UserID")), 0);
                    return Response(name, Result("OK"));
                case "BatchSetUserShift":
                    foreach (var item in request.Elements("SetUserShift"))
                        Answer(item, stream);
                    return Response(name, Result("OK"));
                case "GetUserShift":
                    var items = request.Elements("GetUserShiftItem").ToList();
                    if (items.Count > 0)
                        return Response(name, items.Select(i => UserShift(Int64.Parse(Text(i, "UserID"))) ?? new XElement("GetUserShiftResponse")));
                    var shift = UserShift(Int64.Parse(Text(request, "UserID")));
                    if (shift == null)
                        WritePacket(stream, new byte[0]);
                    return shift;
                case "SetBellTimeTable":
                    bellTimes = request.Elements("BellTime").ToList();
                    Manage(name, 0, 0);
                    return Response(name, Result("OK"));
                case "GetBellTimeTable":
                    return Response(name, bellTimes);
            }
            return Response(name, Result("Unsupported"));
        }

        private XElement Response(string name, params object[] content)
        {
            return new XElement(name + "Response", new XAttribute("IntVer", InternalVersion),
                new XElement("REQUEST", name), new XElement("MSGTYPE", "Response"), content);
        }

        private static XElement Result(string result)
        {
            return new XElement("Result", result);
        }

        private static string Text(XElement element, string name)
        {
            var child = element.Element(name);
            return child == null ? null : child.Value;
        }

        private string Hex(string text)
        {
            return Convert.ToHexString((NetworkForms ? Encoding.UTF8 : Encoding.Unicode).GetBytes(text ?? ""));
        }

        private string Unhex(string hex)
        {
            return (NetworkForms ? Encoding.UTF8 : Encoding.Unicode).GetString(Convert.FromHexString(hex));
        }

        private void SetClock(DateTime time, long userID)
        {
            clockOffset = time - DateTime.Now;
            Manage("SetDeviceTime", userID, 0);
        }

        private void Manage(string action, long userID, int backup)
        {
            manageLog.Add(new LogRecord { ManagerID = owner ?? 0, UserID = userID, Time = Now, Action = Array.IndexOf(ManageActions, action) + 1, Backup = backup });
        }

        private XElement Authenticate(XElement request)
        {
            var challenge = Encoding.UTF8.GetBytes(Text(request, "Challenge"));
            Array.Resize(ref challenge, (challenge.Length + 31) / 32 * 32);
            var answer = ChallengeCipher.Apply(true, AuthKey, AuthIV, challenge);
            return Response("DeviceAuthentication", new XElement("EncryptedResponse", Convert.ToBase64String(answer)));
        }

        private readonly Dictionary<string, string> comm = new Dictionary<string, string>
        {
            { "MachineID", "1" }, { "UseDHCP", "0" }, { "IP", Number("192.168.0.20") }, { "Port", "5005" },
            { "SubnetMask", Number("255.255.255.0") }, { "Gateway", Number("192.168.0.1") }, { "EventOutType", "0" },
            { "ServerIP", Number("0.0.0.0") }, { "ServerPort", "0" }
        };

        private static string Number(string ip)
        {
            return BitConverter.ToUInt32(IPAddress.Parse(ip).GetAddressBytes(), 0).ToString();
        }

        private static string Dotted(string number)
        {
            return new IPAddress(BitConverter.GetBytes(UInt32.Parse(number))).ToString();
        }

        private XElement DeviceDetails()
        {
            var all = users.Values;
            return Response("GetDeviceDetails",
                new XElement("DUID", "STANDIN-0001"), new XElement("PdSN", "SI0001"), new XElement("PdCode", "SI"),
                new XElement("PdType", NetworkForms ? "Network" : "Excel"), new XElement("PdName", "Device stand-in"),
                new XElement("SN", "0001"), new XElement("Manuf", "Stand-in"), new XElement("FpNgn", "none"),
                new XElement("FW", (InternalVersion >> 8).ToString()), new XElement("Build", "1"),
                new XElement("FwInt", InternalVersion >> 8), new XElement("IntVer", InternalVersion),
                new XElement("DeptCnt", departments.Count), new XElement("UserCap", 3000), new XElement("UserCnt", all.Count),
                new XElement("MinID", 1), new XElement("MaxID", 99999999), new XElement("MgrCap", 10),
                new XElement("MgrCnt", all.Count(u => u.Privilege != "0")), new XElement("SMgrCap", 1), new XElement("SMgrCnt", 0),
                new XElement("FpCap", 9000), new XElement("FpCnt", all.Sum(u => u.Fingers.Count(f => f.Length > 0))),
                new XElement("FaceCap", 0), new XElement("FaceCnt", 0), new XElement("CardCap", 3000),
                new XElement("CardCnt", all.Count(u => u.Card != 0)), new XElement("PwdCap", 3000),
                new XElement("PwdCnt", all.Count(u => u.Password != 0)), new XElement("AlogCap", 100000),
                new XElement("AlogCnt", attendLog.Count), new XElement("MlogCap", 10000), new XElement("MlogCnt", manageLog.Count),
                new XElement("STN", comm["MachineID"]), new XElement("DHCP", comm["UseDHCP"] == "1" ? "true" : "false"),
                new XElement("IP", Dotted(comm["IP"])), new XElement("Port", comm["Port"]),
                new XElement("Subnet", Dotted(comm["SubnetMask"])), new XElement("Gateway", Dotted(comm["Gateway"])),
                new XElement("MAC", "00:00:00:00:00:01"), new XElement("Server", Dotted(comm["ServerIP"])),
                new XElement("SvrPort", comm["ServerPort"]), new XElement("P2PSvr", ""), new XElement("P2PPort", 0),
                new XElement("RS485", "false"), new XElement("Baud", 9600), new XElement("Lang", "en"),
                new XElement("Comp", Convert.ToHexString(Encoding.Unicode.GetBytes(CompanyName))));
        }

        private XElement UserInfo(XElement request)
        {
            User user;
            if (!users.TryGetValue(Int64.Parse(Text(request, "UserID")), out user))
                return Response("GetUserInfoAll", Result("NotFound"));
            var fields = new List<object> { new XElement("Enabled", user.Enabled ? "true" : "false"), new XElement("ID", user.ID),
                new XElement("Name", Hex(user.Name)), new XElement("Privilege", user.Privilege) };
            if (NetworkForms)
                fields.AddRange(new object[] { new XElement("Depart", user.DeptNo), new XElement("UsePeriod", user.UsePeriod ? "true" : "false"),
                    new XElement("ValidFrom", user.ValidFrom), new XElement("ValidTo", user.ValidTo) });
            else
                fields.AddRange(new object[] { new XElement("Depart", Hex(user.DeptName)), new XElement("Face", user.Face) });
            fields.AddRange(user.Timezones.Select((tz, i) => new XElement("Timezone" + (i + 1), tz)));
            fields.AddRange(user.Fingers.Select((f, i) => new XElement("Finger" + (i + 1), f)));
            fields.AddRange(new object[] { new XElement("Card", user.Card), new XElement("Password", user.Password), Result("OK") });
            return Response("GetUserInfoAll", fields.ToArray());
        }

        private User SetUser(XElement request)
        {
            var user = new User { ID = Int64.Parse(Text(request, "userID")) };
            user.Name = Text(request, "name") ?? "";
            if (NetworkForms)
                user.Name = Unhex(user.Name);
            user.DeptName = Text(request, "dept") ?? "";
            user.DeptNo = Int32.Parse(Text(request, "deptNo") ?? "0");
            user.Privilege = Text(request, "privilege") ?? "0";
            user.UsePeriod = Text(request, "usePeriod") == "true";
            user.ValidFrom = Text(request, "validFrom") ?? user.ValidFrom;
            user.ValidTo = Text(request, "validTo") ?? user.ValidTo;
            for (int i = 0; i < 5; i++)
                user.Timezones[i] = Int32.Parse(Text(request, "timezone" + (i + 1)) ?? "0");
            for (int i = 0; i < 3; i++)
                user.Fingers[i] = Text(request, "vfinger" + (i + 1)) ?? "";
            user.Card = UInt32.Parse(Text(request, "vcard") ?? "0");
            user.Password = Int32.Parse(Text(request, "vpassword") ?? "0");
            users[user.ID] = user;
            return user;
        }

        private XElement UserShift(long userID)
        {
            List<XElement> months;
            if (!userShifts.TryGetValue(userID, out months))
                return null;
            return Response("GetUserShift", new XElement("ID", userID), months.Select(m => new XElement("YearShift",
                m.Element("YearMonth"), new XElement("Dates", new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                    m.Element("Dates").Elements("value").Select(v => v.Value.Length > 0 ? new XElement(v) : new XElement("value", new XAttribute(Xsi + "nil", "true")))))));
        }

        private List<LogRecord> Range(XElement request, List<LogRecord> log)
        {
            int start = Int32.Parse(Text(request, "startPos") ?? "0"), count = Int32.Parse(Text(request, "readCount") ?? "0");
            return log.Skip(start).Take(count).Select((r, i) => { r.Pos = start + i; return r; }).ToList();
        }

        private byte[] M60ExcelLog(XElement request)
        {
            var manage = request.Name == "ReadManageLog";
            var records = Range(request, manage ? manageLog : attendLog);
            var size = manage ? PacketLayout.M60ExcelManageRecordSize : PacketLayout.M60ExcelAttendRecordSize;
            var data = new MemoryStream();
            Write(data, Int32.Parse(Text(request, "startPos") ?? "0"), records.Count, size);
            foreach (var r in records)
            {
                if (manage)
                    Write(data, (int)r.ManagerID, (int)r.UserID, (int)Packed(r.Time), r.Action, r.Backup);
                else
                    Write(data, (int)r.UserID, (int)Packed(r.Time));
            }
            var upload = data.ToArray();
            Array.Resize(ref upload, (upload.Length + 63) / 64 * 64);
            return upload;
        }

        private static uint Packed(DateTime t)
        {
            return (uint)((((((t.Year - 2000) * 12 + t.Month - 1) * 31 + t.Day - 1) * 24 + t.Hour) * 60 + t.Minute) * 60 + t.Second);
        }

        private void SendLog(XElement request, Stream stream)
        {
            var manage = request.Name == "ReadManageLog";
            var total = manage ? manageLog : attendLog;
            var records = Range(request, total);
            if (NetworkForms && !manage)
            {
                var data = new MemoryStream();
                Write(data, records.Count, PacketLayout.M60NetworkRecordSize);
                foreach (var r in records)
                {
                    Write(data, (int)r.UserID);
                    data.Write(new[] { (byte)(r.Time.Year - 2000), (byte)r.Time.Month, (byte)r.Time.Day, (byte)r.Time.Hour, (byte)r.Time.Minute, (byte)r.Time.Second });
                    data.Write(Enumerable.Range(0, 3).Select(i => (byte)(i < r.Modes.Length ? r.Modes[i] : 0)).ToArray());
                }
                WritePacket(stream, data.ToArray());
                return;
            }
            for (int page = 0; ; page++)
            {
                var inPage = records.Skip(page * PagingUnitCount).Take(PagingUnitCount).ToList();
                var data = new MemoryStream();
                Write(data, total.Count, PagingUnitCount, page);
                foreach (var r in inPage)
                {
                    var seconds = (int)(r.Time - PacketLayout.S300Epoch).TotalSeconds;
                    if (manage)
                        Write(data, r.Pos, (int)r.ManagerID, (int)r.UserID, seconds, r.Action, r.Backup);
                    else
                        Write(data, r.Pos, (int)r.UserID, seconds);
                }
                WritePacket(stream, data.ToArray());
                if (inPage.Count < PagingUnitCount)
                    return;
            }
        }

        private static void Write(Stream stream, params int[] values)
        {
            foreach (var value in values)
                stream.Write(BitConverter.GetBytes(value));
        }

        private static void WriteResult(Stream stream, ushort result, uint param)
        {
            WritePacket(stream, BitConverter.GetBytes(result).Concat(BitConverter.GetBytes(param)).ToArray());
        }

        private static void WritePacket(Stream stream, byte[] data)
        {
            stream.Write(BitConverter.GetBytes((uint)data.Length));
            stream.Write(data);
        }

        private static byte[] ReadPacket(Stream stream)
        {
            return ReadExactly(stream, (int)BitConverter.ToUInt32(ReadExactly(stream, 4), 0));
        }

        private static byte[] ReadExactly(Stream stream, int size)
        {
            var data = new byte[size];
            stream.ReadExactly(data, 0, size);
            return data;
        }

        private class LogRecord
        {
            public int Pos;
            public DateTime Time;
            public long ManagerID;
            public long UserID;
            public int Action;
            public int Backup;
            public int[] Modes = new int[0];
        }

        private class User
        {
            public long ID;
            public bool Enabled = true;
            public string Name = "";
            public string DeptName = "";
            public int DeptNo;
            public string Privilege = "0";
            public bool UsePeriod;
            public string ValidFrom = "2000-01-01T00:00:00";
            public string ValidTo = "2099-12-31T00:00:00";
            public int[] Timezones = new int[5];
            public string[] Fingers = { "", "", "" };
            public string Face = "";
            public uint Card;
            public int Password;

            public string Hash()
            {
                var record = String.Join("|", ID, Enabled, Name, DeptName, DeptNo, Privilege, UsePeriod, ValidFrom, ValidTo,
                    String.Join(",", Timezones), String.Join(",", Fingers), Face, Card, Password);
                return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(record)));
            }
        }
    }
}
