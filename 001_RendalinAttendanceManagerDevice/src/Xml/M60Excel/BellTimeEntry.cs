using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel {
    public class BellTimeEntry {
        private int noField;
        private int hourField;
        private int minuteField;
        private int lengthField;
        private string typeField;
        private int maskField;

        public int No {
            get { return 0; }
            set { }
        }

        public int Hour {
            get { return 0; }
            set { }
        }

        public int Minute {
            get { return 0; }
            set { }
        }

        public int Length {
            get { return 0; }
            set { }
        }

        public string Type {
            get { return null; }
            set { }
        }

        public int Mask {
            get { return 0; }
            set { }
        }
    }
}
