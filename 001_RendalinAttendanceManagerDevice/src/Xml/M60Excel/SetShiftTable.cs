/*
 * Writes the device's shift table in one request. Request.BuildPacket walks the Shifts list and
 * writes each ShiftEntry as a ShiftdataItem element, field by field with literal element names,
 * then encodes the whole document to bytes; Response reads the device's Result text. Shifts has a
 * private getter, so callers set it, only BuildPacket reads it, and it has to be set before the
 * packet is built. GetShiftTable reads the table back through the same ShiftdataItem element name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using System.Xml;
using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class SetShiftTable
    {
        /// <summary>
        /// Builds the whole table into a single packet; nothing here divides a long list across
        /// several packets, unlike BatchSetUserShift with its per-packet count.
        /// </summary>
        public class Request :
            XmlRequest<Response>
        {
            /// <overrides/>
            public override string Subject
            {
                get { return "SetShiftTable"; }
            }

            /// <summary>
            /// The list of Shift Entrties to be written to the device.
            /// </summary>
            [XmlIgnore()]
            public List<ShiftEntry> Shifts { private get; set; }

            /// <summary>
            /// Since there's a deep nested element in SfhitEntry.SHISFT
            /// the BinaryXmlWriter won't work with serializing
            /// </summary>
            /// <returns>The bytes that make up this SetShiftTable Xml request</returns>
            public override byte[] BuildPacket()
            {
                // Element names below are literal strings, independent of the ShiftEntry property
                // names (AP_Full_NM is sent as AP_FULL_NM, AB_Full_NMT as AB_FULL_NM), so renaming
                // a property leaves the sent XML unchanged while editing a string changes it.
                var writer = BinXml.Create();
                // Of the builders in these files only this one opens and closes a document around
                // its root; the matching WriteEndDocument follows the closing of the root.
                writer.WriteStartDocument();
                writer.WriteStartElement("SetShiftTable");
                // A null list throws as soon as foreach starts, and an empty list sends a
                // SetShiftTable element with no items.
                foreach (var srCr in this.Shifts) {
                    // Each ShiftEntry becomes one ShiftdataItem: the flat fields first, then the
                    // nested SHIFT block, all closed together at the end of the loop body.
                    writer.WriteStartElement("ShiftdataItem");
                    writer.WriteElementString("ShiftID", srCr.ShiftID.ToString());
                    writer.WriteElementString("SHIFF_IN", srCr.SHIFF_IN.ToString());
                    writer.WriteElementString("BGTIME", srCr.BGTIME.ToString());
                    writer.WriteElementString("LTIME", srCr.LTIME.ToString());
                    writer.WriteElementString("EOTIME", srCr.EOTIME.ToString());
                    writer.WriteElementString("OTIME", srCr.OTIME.ToString());
                    writer.WriteElementString("EDTIME", srCr.EDTIME.ToString());
                    writer.WriteElementString("EINTIME", srCr.EINTIME.ToString());
                    writer.WriteElementString("Shift_len", srCr.Shift_len.ToString());
                    writer.WriteElementString("Spare", srCr.Spare.ToString());
                    // AP_EXC_CNT is the one field tested for null here; when it is null the
                    // element is still written, carrying "0", so every item has an AP_EXC_CNT with
                    // a value.
                    if (srCr.AP_EXC_CNT != null) {
                        writer.WriteElementString("AP_EXC_CNT", srCr.AP_EXC_CNT.ToString());
                    }
                    else {
                        writer.WriteElementString("AP_EXC_CNT", "0");
                    }
                    // The AP, AB and RO groups each send EXC_CNT, FULL_NM, SHORT_NM and STR_TIME
                    // in that order, with the group prefix on the element name.
                    writer.WriteElementString("AP_FULL_NM", srCr.AP_Full_NM.ToString());
                    writer.WriteElementString("AP_SHORT_NM", srCr.AP_Short_NM.ToString());

                    writer.WriteElementString("AP_STR_TIME", srCr.AP_Str_TIME.ToString());
                    writer.WriteElementString("AB_EXC_CNT", srCr.AB_Exc_CNT.ToString());
                    writer.WriteElementString("AB_FULL_NM", srCr.AB_Full_NMT.ToString());
                    writer.WriteElementString("AB_SHORT_NM", srCr.AB_Short_NMT.ToString());
                    writer.WriteElementString("AB_STR_TIME", srCr.AB_Str_TIME.ToString());
                    writer.WriteElementString("RO_EXC_CNT", srCr.RO_Exc_Cnt.ToString());
                    writer.WriteElementString("RO_FULL_NM", srCr.RO_Full_NM.ToString());
                    writer.WriteElementString("RO_SHORT_NM", srCr.RO_Short_NM.ToString());
                    writer.WriteElementString("RO_STR_TIME", srCr.RO_Str_TIME.ToString());
                    // RL_NAME stands alone between the RO group and the unprefixed EXC_CNT,
                    // FULL_NM, SHORT_NM and STR_TIME group.
                    writer.WriteElementString("RL_NAME", srCr.RL_Name.ToString());
                    writer.WriteElementString("EXC_CNT", srCr.Exc_Cnt.ToString());
                    writer.WriteElementString("FULL_NM", srCr.Full_NM.ToString());
                    writer.WriteElementString("SHORT_NM", srCr.Short_NM.ToString());
                    writer.WriteElementString("STR_TIME", srCr.Str_Time.ToString());
                    // The WK_AB group repeats the same four-field pattern and ends the flat part
                    // of the item.
                    writer.WriteElementString("WK_AB_EXC_CNT", srCr.WKAB_Exc_Cnt.ToString());
                    writer.WriteElementString("WK_AB_FULL_NM", srCr.WKAB_Full_NM.ToString());
                    writer.WriteElementString("WK_AB_SHORT_NM", srCr.WKAB_Short_NM.ToString());
                    writer.WriteElementString("WK_AB_STR_TIME", srCr.WKAB_Str_Time.ToString());


                    // Two SHIFT elements are opened, one inside the other, so every field from
                    // here to the end of the item sits two levels below ShiftdataItem.
                    writer.WriteStartElement("SHIFT");
                    writer.WriteStartElement("SHIFT");

                    // Fifteen SH_ counts come first; the _TM, _AM and _MN triples further down
                    // take their prefixes in the same order.
                    writer.WriteElementString("SH_EXR_CNT", srCr.SH_EXR_CNT.ToString());
                    writer.WriteElementString("SH_HE1_CNT", srCr.SH_HE1_CNT.ToString());
                    writer.WriteElementString("SH_HE2_CNT", srCr.SH_HE2_CNT.ToString());
                    writer.WriteElementString("SH_OT_CNT", srCr.SH_OT_CNT.ToString());
                    writer.WriteElementString("SH_ND1_CNT", srCr.SH_ND1_CNT.ToString());
                    writer.WriteElementString("SH_ND2_CNT", srCr.SH_ND2_CNT.ToString());
                    writer.WriteElementString("SH_ND3_CNT", srCr.SH_ND3_CNT.ToString());
                    writer.WriteElementString("SH_ND4_CNT", srCr.SH_ND4_CNT.ToString());
                    writer.WriteElementString("SH_HO1_CNT", srCr.SH_HO1_CNT.ToString());
                    writer.WriteElementString("SH_HO2_CNT", srCr.SH_HO2_CNT.ToString());
                    writer.WriteElementString("SH_ABS_CNT", srCr.SH_ABS_CNT.ToString());
                    writer.WriteElementString("SH_LAW_CNT", srCr.SH_LAW_CNT.ToString());
                    writer.WriteElementString("SH_IN_CNT", srCr.SH_IN_CNT.ToString());
                    writer.WriteElementString("SH_POS_CNT", srCr.SH_POS_CNT.ToString());
                    writer.WriteElementString("SH_NIG_CNT", srCr.SH_NIG_CNT.ToString());

                    writer.WriteElementString("SL_DAY_CNT", srCr.SH_DAY_CNT.ToString());
                    writer.WriteElementString("SH_USE_PERC", srCr.SH_USE_PERC.ToString());

                    // Each of the fifteen groups below writes _TM, _AM and _MN for one prefix,
                    // always in that order.
                    writer.WriteElementString("EXR_TM", srCr.EXR_TM.ToString());
                    writer.WriteElementString("EXR_AM", srCr.EXR_AM.ToString());
                    writer.WriteElementString("EXR_MN", srCr.EXR_MN.ToString());

                    writer.WriteElementString("HE1_TM", srCr.HE1_TM.ToString());
                    writer.WriteElementString("HE1_AM", srCr.HE1_AM.ToString());
                    writer.WriteElementString("HE1_MN", srCr.HE1_MN.ToString());

                    writer.WriteElementString("HE2_TM", srCr.HE2_TM.ToString());
                    writer.WriteElementString("HE2_AM", srCr.HE2_AM.ToString());
                    writer.WriteElementString("HE2_MN", srCr.HE2_MN.ToString());

                    writer.WriteElementString("OT_TM", srCr.OT_TM.ToString());
                    writer.WriteElementString("OT_AM", srCr.OT_AM.ToString());
                    writer.WriteElementString("OT_MN", srCr.OT_MN.ToString());

                    writer.WriteElementString("ND1_TM", srCr.ND1_TM.ToString());
                    writer.WriteElementString("ND1_AM", srCr.ND1_AM.ToString());
                    writer.WriteElementString("ND1_MN", srCr.ND1_MN.ToString());

                    writer.WriteElementString("ND2_TM", srCr.ND2_TM.ToString());
                    writer.WriteElementString("ND2_AM", srCr.ND2_AM.ToString());
                    writer.WriteElementString("ND2_MN", srCr.ND2_MN.ToString());

                    writer.WriteElementString("ND3_TM", srCr.ND3_TM.ToString());
                    writer.WriteElementString("ND3_AM", srCr.ND3_AM.ToString());
                    writer.WriteElementString("ND3_MN", srCr.ND3_MN.ToString());

                    writer.WriteElementString("ND4_TM", srCr.ND4_TM.ToString());
                    writer.WriteElementString("ND4_AM", srCr.ND4_AM.ToString());
                    writer.WriteElementString("ND4_MN", srCr.ND4_MN.ToString());

                    writer.WriteElementString("HOL1_TM", srCr.HOL1_TM.ToString());
                    writer.WriteElementString("HOL1_AM", srCr.HOL1_AM.ToString());
                    writer.WriteElementString("HOL1_MN", srCr.HOL1_MN.ToString());

                    writer.WriteElementString("HOL2_TM", srCr.HOL2_TM.ToString());
                    writer.WriteElementString("HOL2_AM", srCr.HOL2_AM.ToString());
                    writer.WriteElementString("HOL2_MN", srCr.HOL2_MN.ToString());

                    writer.WriteElementString("ABS_TM", srCr.ABS_TM.ToString());
                    writer.WriteElementString("ABS_AM", srCr.ABS_AM.ToString());
                    writer.WriteElementString("ABS_MN", srCr.ABS_MN.ToString());

                    writer.WriteElementString("LAW_TM", srCr.LAW_TM.ToString());
                    writer.WriteElementString("LAW_AM", srCr.LAW_AM.ToString());
                    writer.WriteElementString("LAW_MN", srCr.LAW_MN.ToString());

                    writer.WriteElementString("IN_TM", srCr.IN_TM.ToString());
                    writer.WriteElementString("IN_AM", srCr.IN_AM.ToString());
                    writer.WriteElementString("IN_MN", srCr.IN_MN.ToString());

                    writer.WriteElementString("POS_TM", srCr.POS_TM.ToString());
                    writer.WriteElementString("POS_AM", srCr.POS_AM.ToString());
                    writer.WriteElementString("POS_MN", srCr.POS_MN.ToString());

                    writer.WriteElementString("NIG_TM", srCr.NIG_TM.ToString());
                    writer.WriteElementString("NIG_AM", srCr.NIG_AM.ToString());
                    writer.WriteElementString("NIG_MN", srCr.NIG_MN.ToString());

                    // Closes the inner SHIFT, then the outer SHIFT, then ShiftdataItem; one end
                    // call too few or too many would nest every following item in the wrong place.
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // Closes the SetShiftTable root opened before the loop.
                writer.WriteEndElement();
                writer.WriteEndDocument();
                // The finished XML text is turned into the packet bytes by
                // Serializer.EncodeString, as the other requests in these files do.
                return Serializer.EncodeString(writer.ToString());
            }
        }

        /// <summary>
        /// The device's reply to the write, carrying only its Result text.
        /// </summary>
        public class Response :
            XmlResponse
        {
            private string _result;
            /// <summary>
            /// Maps the reply's Result element onto result; the Validate override below adds no
            /// checks of its own.
            /// </summary>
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
