namespace Rendalin.AttendanceManager.Device
{
    /// <summary>
    /// The device model, the low byte of an internal version value.
    /// </summary>
    public enum InternalModel : byte
    {
        SB2900_ND = 1,
        SB2900_ZD,
        S100_Main_ND,
        S100_12_Main_ND,
        SB2960_ND_NoWIFI,
        SB2960_ZD_WIFI,
        S300C_ND_3INCH,
        S300_ZZ1,
        S300_12_Main_ND_3INCH,
        SB2910_ZD,
        SB2912_ZD,
        EC500_ND,
        SB3600_ND,
        SB3600_ZF,
        AR1005_3INCH_COLOR,
        A30_ND,
        A40_ND,
        A50_ND
    }
}
