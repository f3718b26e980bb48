/*
 * Base class for device responses: the REQUEST and MSGTYPE elements, the IntVer attribute, and a
 * fixed chain of post-read hooks that TryParseResponse runs once a response is read.
 */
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

        /// <summary>
        /// The element is REQUEST, matching the request's REQUEST property, not the name Subject.
        /// </summary>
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

        /// <summary>
        /// The device's internal version value, which the device sends with each response.
        /// </summary>
        [XmlAttribute(AttributeName = "IntVer")]
        public uint intVer
        {
            // Read from an IntVer attribute rather than from an element.
            get;
            set;
        }

        [XmlIgnore]
        public InternalVersion internalVersion
        {
            // Computed by a cast from intVer on every read; XmlIgnore keeps it out of
            // serialization.
            get { return (InternalVersion)intVer; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs after a response is read; the hooks below are the names the responses override.
        /// </summary>
        internal virtual void ProcessContents()
        {
            // The hooks run in this fixed order and are all empty by default; an exception in one
            // skips the rest.
            AfterParse();
            Validate();
            ValidateContent();
            PostDeserialize();
            OnDeserialized();
            UpdateValues();
        }

        internal virtual void AfterParse()
        {
        }

        internal virtual void Validate()
        {
        }

        internal virtual void ValidateContent()
        {
        }

        internal virtual void PostDeserialize()
        {
        }

        internal virtual void OnDeserialized()
        {
        }

        internal virtual void UpdateValues()
        {
        }

        #endregion
    }
}
