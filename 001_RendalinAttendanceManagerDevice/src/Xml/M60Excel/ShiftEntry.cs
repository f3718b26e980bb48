/*
 * One shift's data in the M60Excel namespace, held as a property bag with no behaviour. It holds
 * six optional times, a shift number and a long run of counters and names. The xml element names
 * come from the property names or from XmlElement attributes. Several properties are renamed by
 * those attributes, so renaming a property changes the xml only where no attribute is present.
 */
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel
{
    public class ShiftEntry
    {
        #region Variables

        private int no;
        private double? morningIn;
        private double? morningOut;
        private double? afternoonIn;
        private double? afternoonOut;
        private double? overtimeIn;
        private double? overtimeOut;

        #endregion

        #region Properties

        public int No
        {
            get;
            set;
        }

        /// <summary>
        /// The six times are nullable doubles, so null marks a time that is not set, which is
        /// distinct from 0.
        /// </summary>
        public double? MorningIn
        {
            get;
            set;
        }

        public double? MorningOut
        {
            get;
            set;
        }

        public double? AfternoonIn
        {
            get;
            set;
        }

        public double? AfternoonOut
        {
            get;
            set;
        }

        public double? OvertimeIn
        {
            get;
            set;
        }

        public double? OvertimeOut
        {
            get;
            set;
        }

        // The shift's fields as SetShiftTable writes them, each under its element's name.

        public int ShiftID { get; set; }
        /// <summary>
        /// ShiftID through Spare are plain ints written under their property names.
        /// </summary>
        public int SHIFF_IN { get; set; }
        public int BGTIME { get; set; }
        public int LTIME { get; set; }
        public int EOTIME { get; set; }
        public int OTIME { get; set; }
        public int EDTIME { get; set; }
        public int EINTIME { get; set; }
        public int Shift_len { get; set; }
        public int Spare { get; set; }
        /// <summary>
        /// This is the only nullable counter: it defaults to null, while the other counters default
        /// to 0.
        /// </summary>
        public int? AP_EXC_CNT { get; set; }
        /// <summary>
        /// The string fields start as empty strings, so they are never null unless a caller sets
        /// null.
        /// </summary>
        [XmlElement("AP_FULL_NM")] public string AP_Full_NM { get; set; } = "";
        [XmlElement("AP_SHORT_NM")] public string AP_Short_NM { get; set; } = "";
        [XmlElement("AP_STR_TIME")] public int AP_Str_TIME { get; set; }
        [XmlElement("AB_EXC_CNT")] public int AB_Exc_CNT { get; set; }
        /// <summary>
        /// The property name ends in NMT, but the element stays AB_FULL_NM; the same holds for
        /// AB_Short_NMT.
        /// </summary>
        [XmlElement("AB_FULL_NM")] public string AB_Full_NMT { get; set; } = "";
        [XmlElement("AB_SHORT_NM")] public string AB_Short_NMT { get; set; } = "";
        [XmlElement("AB_STR_TIME")] public int AB_Str_TIME { get; set; }
        /// <summary>
        /// RO_Exc_Cnt maps to RO_EXC_CNT; the attributes fix the case so the xml names stay
        /// upper-case.
        /// </summary>
        [XmlElement("RO_EXC_CNT")] public int RO_Exc_Cnt { get; set; }
        [XmlElement("RO_FULL_NM")] public string RO_Full_NM { get; set; } = "";
        [XmlElement("RO_SHORT_NM")] public string RO_Short_NM { get; set; } = "";
        [XmlElement("RO_STR_TIME")] public int RO_Str_TIME { get; set; }
        /// <summary>
        /// RL_NAME stands alone, while each of the other name groups has an EXC_CNT, FULL_NM,
        /// SHORT_NM and STR_TIME member.
        /// </summary>
        [XmlElement("RL_NAME")] public string RL_Name { get; set; } = "";
        /// <summary>
        /// The unprefixed group uses mixed-case properties mapped to the bare names EXC_CNT,
        /// FULL_NM, SHORT_NM and STR_TIME.
        /// </summary>
        [XmlElement("EXC_CNT")] public int Exc_Cnt { get; set; }
        [XmlElement("FULL_NM")] public string Full_NM { get; set; } = "";
        [XmlElement("SHORT_NM")] public string Short_NM { get; set; } = "";
        [XmlElement("STR_TIME")] public int Str_Time { get; set; }
        /// <summary>
        /// The WK_AB properties drop the underscore (WKAB_), but their elements keep it.
        /// </summary>
        [XmlElement("WK_AB_EXC_CNT")] public int WKAB_Exc_Cnt { get; set; }
        [XmlElement("WK_AB_FULL_NM")] public string WKAB_Full_NM { get; set; } = "";
        [XmlElement("WK_AB_SHORT_NM")] public string WKAB_Short_NM { get; set; } = "";
        [XmlElement("WK_AB_STR_TIME")] public int WKAB_Str_Time { get; set; }
        /// <summary>
        /// Fifteen SH_*_CNT counters follow, in the same order as the fifteen triplets after them.
        /// </summary>
        public int SH_EXR_CNT { get; set; }
        public int SH_HE1_CNT { get; set; }
        public int SH_HE2_CNT { get; set; }
        public int SH_OT_CNT { get; set; }
        public int SH_ND1_CNT { get; set; }
        public int SH_ND2_CNT { get; set; }
        public int SH_ND3_CNT { get; set; }
        public int SH_ND4_CNT { get; set; }
        public int SH_HO1_CNT { get; set; }
        public int SH_HO2_CNT { get; set; }
        public int SH_ABS_CNT { get; set; }
        public int SH_LAW_CNT { get; set; }
        public int SH_IN_CNT { get; set; }
        public int SH_POS_CNT { get; set; }
        public int SH_NIG_CNT { get; set; }
        /// <summary>
        /// The element is SL_DAY_CNT rather than the property's SH_ prefix, and it has no matching
        /// triplet below.
        /// </summary>
        [XmlElement("SL_DAY_CNT")] public int SH_DAY_CNT { get; set; }
        /// <summary>
        /// SH_USE_PERC also has no matching triplet.
        /// </summary>
        public int SH_USE_PERC { get; set; }
        /// <summary>
        /// Each group has _TM, _AM and _MN members; the counters' HO1 and HO2 appear here as HOL1
        /// and HOL2.
        /// </summary>
        public int EXR_TM { get; set; }
        public int EXR_AM { get; set; }
        public int EXR_MN { get; set; }
        public int HE1_TM { get; set; }
        public int HE1_AM { get; set; }
        public int HE1_MN { get; set; }
        public int HE2_TM { get; set; }
        public int HE2_AM { get; set; }
        public int HE2_MN { get; set; }
        public int OT_TM { get; set; }
        public int OT_AM { get; set; }
        public int OT_MN { get; set; }
        public int ND1_TM { get; set; }
        public int ND1_AM { get; set; }
        public int ND1_MN { get; set; }
        public int ND2_TM { get; set; }
        public int ND2_AM { get; set; }
        public int ND2_MN { get; set; }
        public int ND3_TM { get; set; }
        public int ND3_AM { get; set; }
        public int ND3_MN { get; set; }
        public int ND4_TM { get; set; }
        public int ND4_AM { get; set; }
        public int ND4_MN { get; set; }
        public int HOL1_TM { get; set; }
        public int HOL1_AM { get; set; }
        public int HOL1_MN { get; set; }
        public int HOL2_TM { get; set; }
        public int HOL2_AM { get; set; }
        public int HOL2_MN { get; set; }
        public int ABS_TM { get; set; }
        public int ABS_AM { get; set; }
        public int ABS_MN { get; set; }
        public int LAW_TM { get; set; }
        public int LAW_AM { get; set; }
        public int LAW_MN { get; set; }
        public int IN_TM { get; set; }
        public int IN_AM { get; set; }
        public int IN_MN { get; set; }
        public int POS_TM { get; set; }
        public int POS_AM { get; set; }
        public int POS_MN { get; set; }
        public int NIG_TM { get; set; }
        public int NIG_AM { get; set; }
        public int NIG_MN { get; set; }

        #endregion
    }
}
