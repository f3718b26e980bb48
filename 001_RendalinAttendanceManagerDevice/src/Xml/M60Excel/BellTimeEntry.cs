/*
 * Plain data holder for one row of the bell time table, filled by GetBellTimeTable when it parses
 * its reply. Each property has a public getter and setter, which is the shape XML serialization
 * maps.
 */
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60Excel {
    /// <summary>
    /// No XML attributes rename anything here, so element names must match the property names
    /// exactly, including case, such as No, Hour and Minute.
    /// </summary>
    public class BellTimeEntry {
        private int noField;
        private int hourField;
        private int minuteField;
        private int lengthField;
        private string typeField;
        private int maskField;

        public int No {
            get { return noField; }
            set { noField = value; }
        }

        public int Hour {
            get { return hourField; }
            set { hourField = value; }
        }

        public int Minute {
            get { return minuteField; }
            set { minuteField = value; }
        }

        public int Length {
            get { return lengthField; }
            set { lengthField = value; }
        }

        public string Type {
            get { return typeField; }
            set { typeField = value; }
        }

        public int Mask {
            get { return maskField; }
            set { maskField = value; }
        }
    }
}
