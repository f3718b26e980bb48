/*
 * Unpacks a 32-bit version word reported by the device into a model code and a version number, and
 * answers model checks. The low byte becomes the InternalModel and the next 16 bits become the
 * version; the top byte is discarded. Each Is property compares the stored model with exactly one
 * InternalModel member.
 */
using System;
using System.Diagnostics.Contracts;

namespace Rendalin.AttendanceManager.Device
{
    public struct InternalVersion
    {
        /// <summary>
        /// Set from bits 0–7 without a range check, so a byte with no matching enum member is kept
        /// as an unnamed value.
        /// </summary>
        private InternalModel m_model;

        private UInt16 m_version;

        /// <summary>
        /// Example: 0x00022605 gives model 5 and version 0x0226, that is 550; bits 24–31 play no
        /// part.
        /// </summary>
        public InternalVersion(UInt32 version_value)
        {
            m_model = (InternalModel)(version_value & 0XFF);
            m_version = (UInt16)((version_value >> 8) & 0XFFFF);
        }

        /// <summary>
        /// Explicit cast so a raw UInt32 from a reply can become a version with
        /// (InternalVersion)value.
        /// </summary>
        public static explicit operator InternalVersion(UInt32 version_value)
        {
            return new InternalVersion(version_value);
        }

        /// <summary>
        /// Repeats the constructor's unpacking to overwrite both fields; because this is a struct,
        /// calling it on a copy leaves the original unchanged.
        /// </summary>
        public void SetValue(UInt32 value)
        {
            m_model = (InternalModel)(value & 0XFF);
            m_version = (UInt16)((value >> 8) & 0XFFFF);
        }

        public InternalModel Model
        {
            get { return m_model; }
        }

        /// <summary>
        /// Widened to Int32 so callers compare against plain integers; the value is always between
        /// 0 and 65535.
        /// </summary>
        public Int32 Version
        {
            get { return m_version; }
        }

        public Boolean IsSB2900_ND
        {
            get { return m_model == InternalModel.SB2900_ND; }
        }

        public Boolean IsSB2900_ZD
        {
            get { return m_model == InternalModel.SB2900_ZD; }
        }

        public Boolean IsS100
        {
            get { return m_model == InternalModel.S100_Main_ND; }
        }

        public Boolean IsS100_12
        {
            get { return m_model == InternalModel.S100_12_Main_ND; }
        }

        public Boolean IsSB2960_ND
        {
            get { return m_model == InternalModel.SB2960_ND_NoWIFI; }
        }

        public Boolean IsSB2960_ZD
        {
            get { return m_model == InternalModel.SB2960_ZD_WIFI; }
        }

        public Boolean IsS300C
        {
            get { return m_model == InternalModel.S300C_ND_3INCH; }
        }

        public Boolean IsS300ZZ1
        {
            get { return m_model == InternalModel.S300_ZZ1; }
        }

        public Boolean IsS300C_12
        {
            get { return m_model == InternalModel.S300_12_Main_ND_3INCH; }
        }

        public Boolean IsSB2910_ZD
        {
            get { return m_model == InternalModel.SB2910_ZD; }
        }

        public Boolean IsSB2912_ZD
        {
            get { return m_model == InternalModel.SB2912_ZD; }
        }

        public Boolean IsEC500
        {
            get { return m_model == InternalModel.EC500_ND; }
        }

        public Boolean IsSB3600_ND
        {
            get { return m_model == InternalModel.SB3600_ND; }
        }

        public Boolean IsSB3600_ZF
        {
            get { return m_model == InternalModel.SB3600_ZF; }
        }

        public Boolean IsAR1005
        {
            get { return m_model == InternalModel.AR1005_3INCH_COLOR; }
        }

        public Boolean IsA30
        {
            get { return m_model == InternalModel.A30_ND; }
        }

        public Boolean IsA40
        {
            get { return m_model == InternalModel.A40_ND; }
        }

        public Boolean IsA50
        {
            get { return m_model == InternalModel.A50_ND; }
        }
    }
}
