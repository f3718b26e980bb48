namespace Rendalin.AttendanceManager.Device.Xml.S300Excel {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class SetBellTimeTable {
        public class Request : XmlRequest<SetBellTimeTable.Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public System.Collections.Generic.List<BellTimeEntry> BellTimes {
                private get {
                    return null;
                }
                set {
                }
            }

            public override byte[] BuildPacket() {
                return null;
            }

            private System.Collections.Generic.List<BellTimeEntry> _bellTimes;
        }

        public class Response : XmlResponse {
            [System.Xml.Serialization.XmlElement(ElementName = "Result")]
            public string result {
                get {
                    return null;
                }
                set {
                }
            }

            internal override void AfterParse() {
            }

            private string _result;
        }
    }

    public class BellTimeEntry {
        private int _no;

        private int _hour;

        private int _minute;

        private int _length;

        private string _type;

        private int _mask;

        public int No {
            get {
                return (default(int));
            }
            set {
            }
        }

        public int Hour {
            get {
                return (default(int));
            }
            set {
            }
        }

        public int Minute {
            get {
                return (default(int));
            }
            set {
            }
        }

        public int Length {
            get {
                return (default(int));
            }
            set {
            }
        }

        public string Type {
            get {
                return null;
            }
            set {
            }
        }

        public int Mask {
            get {
                return (default(int));
            }
            set {
            }
        }
    }

    public class GetBellTimeTable {
        public class Request : XmlRequest<GetBellTimeTable.Response> {
            public override string Subject {
                get {
                    return null;
                }
            }

            internal override XmlResponse ParseResponse(string xml) {
                return null;
            }
        }

        public class Response : XmlResponse {
            [System.Xml.Serialization.XmlIgnore]
            public System.Collections.Generic.List<BellTimeEntry> BellTimes {
                get {
                    return null;
                }
                internal set {
                }
            }

            private System.Collections.Generic.List<BellTimeEntry> _bellTimes;
        }
    }

    public class GetDepartTable {
        public class Request : XmlRequest<GetDepartTable.Response> {
            public override string Subject {
                get {
                    return null;
                }
            }
        }

        public class Response : XmlResponse {
            [System.Xml.Serialization.XmlElement(ElementName = "Depart")]
            public System.Collections.Generic.List<Rendalin.AttendanceManager.Common.Util.XmlSerializable.Utf16String> departList;

            private int _count;

            [System.Xml.Serialization.XmlElement(ElementName = "Count")]
            public int count {
                get {
                    return (default(int));
                }
                set {
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public System.Collections.Generic.Dictionary<int, string> departTable {
                get {
                    return null;
                }
            }
        }
    }
}
