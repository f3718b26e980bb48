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

        #endregion
    }
}
