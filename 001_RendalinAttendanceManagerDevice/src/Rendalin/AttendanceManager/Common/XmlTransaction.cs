namespace Rendalin.AttendanceManager.Common
{
    /// <summary>
    /// The xml data of one packet exchange; the data ends with a zero byte.
    /// </summary>
    public class XmlTransaction
    {
        public byte[] RawTransactData { get; set; }

        /// <summary>
        /// Ends the data with its terminating zero byte.
        /// </summary>
        public void TrDataEnds()
        {
            var data = RawTransactData ?? new byte[0];
            if (data.Length > 0 && data[data.Length - 1] == 0)
                return;
            var ended = new byte[data.Length + 1];
            data.CopyTo(ended, 0);
            RawTransactData = ended;
        }
    }
}
