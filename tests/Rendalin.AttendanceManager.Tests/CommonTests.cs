/*
 * Exercises the shared XML value wrappers, the BinXml writer and finder, XmlTransaction's zero
 * terminator, InternalVersion decoding and DeviceException messages. Most checks are round trips:
 * a value is written as XML, its text form is asserted, and the text is then read back and
 * compared with the input. The tests share no state. XmlValues is the carrier type for the wrapper
 * round trips.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using Rendalin.AttendanceManager.Device;
using Xunit;

namespace Rendalin.AttendanceManager.Tests
{
    /// <summary>
    /// One property per wrapper type, each under a one-letter element name so the asserted XML
    /// stays short. The initializer below assigns plain bool, IPAddress, string, byte[] and int
    /// values, which compiles only because each wrapper converts implicitly from them. Explicit
    /// casts turn them back.
    /// </summary>
    public class XmlValues
    {
        [XmlElement("A")] public IntBool intBool { get; set; }
        [XmlElement("B")] public StrBool strBool { get; set; }
        [XmlElement("C")] public IPLong ip { get; set; }
        [XmlElement("D")] public Utf16String utf16 { get; set; }
        [XmlElement("E")] public Utf8String utf8 { get; set; }
        [XmlElement("F")] public BinaryData data { get; set; }
        [XmlElement("G")] public IntPassword password { get; set; }
    }

    public class CommonTests
    {
        [Fact]
        public void ValueTypesWriteAndReadTheirXmlForms()
        {
            var values = new XmlValues
            {
                intBool = true, strBool = true, ip = IPAddress.Parse("10.0.0.7"), utf16 = "김", utf8 = "李",
                data = new byte[] { 1, 2, 255 }, password = 1234
            };
            var text = new StringWriter();
            new XmlSerializer(typeof(XmlValues)).Serialize(text, values);
            var xml = text.ToString();

            // Each wrapper has its own text form: IntBool writes 1, StrBool writes true, and the
            // password writes plain digits.
            Assert.Contains("<A>1</A>", xml);
            Assert.Contains("<B>true</B>", xml);
            // IPLong stores the four address bytes read as a machine-order uint. On a
            // little-endian host, the bytes 10, 0, 0, 7 give 10 + 7 × 16777216 = 117440522.
            Assert.Contains("<C>" + BitConverter.ToUInt32(new byte[] { 10, 0, 0, 7 }, 0) + "</C>", xml);
            // Each string wrapper writes its encoded bytes as uppercase hex, one as UTF-16 and the
            // other as UTF-8.
            Assert.Contains("<D>40AE</D>", xml);
            Assert.Contains("<E>E69D8E</E>", xml);
            // BinaryData writes base64, so the bytes 1, 2, 255 become AQL/.
            Assert.Contains("<F>AQL/</F>", xml);
            Assert.Contains("<G>1234</G>", xml);

            // Reads the serialized text back into a new XmlValues. The casts below convert each
            // wrapper back to its plain value for comparison.
            var read = (XmlValues)new BinXmlDecompiler().Decompile(typeof(XmlValues), xml);
            Assert.True(read.intBool);
            Assert.True(read.strBool);
            Assert.Equal(IPAddress.Parse("10.0.0.7"), (IPAddress)read.ip);
            Assert.Equal("김", (string)read.utf16);
            Assert.Equal("李", (string)read.utf8);
            Assert.Equal(new byte[] { 1, 2, 255 }, (byte[])read.data);
            Assert.Equal(1234, (int)read.password);

            // The root here is named X, not XmlValues, and the empty G element reads back as
            // password 0.
            var falses = (XmlValues)new BinXmlDecompiler().Decompile(typeof(XmlValues), "<X><A>0</A><B>false</B><G /></X>");
            Assert.False(falses.intBool);
            Assert.False(falses.strBool);
            Assert.Equal(0, (int)falses.password);
        }

        [Fact]
        public void BinXmlWritesAndFindsElements()
        {
            // Called with no argument, Create gives a writer. ToString yields only the elements,
            // with no declaration, even after WriteStartDocument.
            var writer = BinXml.Create();
            writer.WriteStartDocument();
            // WriteStartElement returns the writer, so the Name child chains off it. The & in its
            // value is escaped to &amp;.
            writer.WriteStartElement("Table").WriteElementString("Name", "a&b");
            for (int i = 0; i < 3; i++)
            {
                writer.WriteStartElement("Item");
                // A null value produces the self-closing <Item /> for i == 1.
                writer.WriteValue(i == 1 ? (int?)null : i);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            Assert.Equal("<Table><Name>a&amp;b</Name><Item>0</Item><Item /><Item>2</Item></Table>", writer.ToString());

            // Called with text, Create gives a reader. Find returns the first nested Item holding
            // 0, not the root of the same name. FindSiblingElement then skips Other to reach the
            // next Item, and returns null once no sibling is left.
            var reader = BinXml.Create("<Item><Item>0</Item><Other /><Item>1</Item></Item>");
            Assert.Equal("<Item>0</Item>", reader.Find("Item").ToString());
            Assert.Equal("<Item>1</Item>", reader.FindSiblingElement("Item").ToString());
            Assert.Null(reader.FindSiblingElement("Item"));
            Assert.Null(reader.Find("Missing"));
        }

        [Fact]
        public void DecompilerReadsAnyRootAndZeroEndedData()
        {
            // The root element name is not checked, so Anything still fills XmlValues.
            var fromText = (XmlValues)new BinXmlDecompiler().Decompile(typeof(XmlValues), "<Anything><G>7</G></Anything>");
            Assert.Equal(7, (int)fromText.password);

            var transaction = new XmlTransaction { RawTransactData = Encoding.UTF8.GetBytes("<Other><G>8</G></Other>") };
            // TrDataEnds runs twice, yet exactly one zero byte is left at the end.
            transaction.TrDataEnds();
            transaction.TrDataEnds();
            Assert.Single(Array.FindAll(transaction.RawTransactData, b => b == 0));
            // The byte overload accepts the zero-terminated data and reads the same fields as the
            // text overload.
            var fromBytes = (XmlValues)new BinXmlDecompiler().Decompile(typeof(XmlValues), transaction.RawTransactData);
            Assert.Equal(8, (int)fromBytes.password);
        }

        [Fact]
        public void InternalVersionFromDeviceValue()
        {
            // The asserted versions match the bits above the low byte: 0x022607 gives 0x0226 =
            // 550, and 0x01F412 gives 0x01F4 = 500.
            var version = (InternalVersion)0x022607u;
            Assert.Equal(InternalModel.S300C_ND_3INCH, version.Model);
            Assert.Equal(550, version.Version);
            Assert.True(version.IsS300C);
            Assert.False(version.IsS300C_12);

            // SetValue overwrites this same instance, so the model, the version and the flags all
            // change.
            version.SetValue(0x01F412u);
            Assert.Equal(InternalModel.A50_ND, version.Model);
            Assert.Equal(500, version.Version);
            Assert.True(version.IsA50);

            // Each InternalModel value, used as an InternalVersion, must make exactly one of the
            // 18 Is properties true. A new model or flag therefore needs both sides kept in step.
            var flags = typeof(InternalVersion).GetProperties().Where(p => p.Name.StartsWith("Is")).ToList();
            Assert.Equal(18, flags.Count);
            foreach (InternalModel model in Enum.GetValues(typeof(InternalModel)))
                Assert.Single(flags, p => (bool)p.GetValue((InternalVersion)(uint)model));
        }

        [Fact]
        public void DeviceExceptionMessageFollowsReasonAndParameter()
        {
            // With no parameter, the message comes from the reason alone. UiMessage through
            // IUiError gives the same text.
            var plain = new DeviceException(DeviceException.Reason.DeviceRequestInvalidParam);
            Assert.Equal(DeviceException.Reason.DeviceRequestInvalidParam, plain.reason);
            Assert.Equal("이미 등록된 이용자번호입니다.", plain.Message);
            Assert.Equal(plain.Message, ((IUiError)plain).UiMessage);

            // The InvalidParam narrows the text to the card. The same parameter under
            // DeviceRequestFailed gives another text, so the message depends on both values.
            var withParam = new DeviceException(DeviceException.Reason.DeviceRequestInvalidParam, DeviceException.InvalidParam.VCard);
            Assert.Equal("이미 등록된 카드입니다.", withParam.UiMessage);
            Assert.Equal("지정된 카드번호가 올바르지 않습니다.",
                new DeviceException(DeviceException.Reason.DeviceRequestFailed, DeviceException.InvalidParam.VCard).UiMessage);
            // A reason with no defined text, 99 here, gets a fallback message rather than an
            // exception.
            Assert.Equal("[알수 없는 실패]", new DeviceException((DeviceException.Reason)99).UiMessage);
        }
    }
}
