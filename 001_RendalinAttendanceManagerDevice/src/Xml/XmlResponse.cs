using System.Xml;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml
{
    public abstract class XmlResponse
    {
        #region Variables

        private string subject;
        private string msgType;

        #endregion

        #region Properties

        [XmlElement(ElementName = "REQUEST")]
        public string Subject
        {
            get;
            set;
        }

        [XmlElement(ElementName = "MSGTYPE")]
        public string MSGTYPE
        {
            get;
            set;
        }

        #endregion

        #region Methods

        internal virtual void ProcessContents()
        {
        }

        #endregion
    }
}
