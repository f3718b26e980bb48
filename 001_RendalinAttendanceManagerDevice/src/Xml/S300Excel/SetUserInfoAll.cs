/*
 * Models the exchange that writes a full user record to a terminal under the SetUserInfoAll
 * subject. The caller fills the request's properties, each backed by a private field, and the
 * reply deserializes into a Response holding a result string and a hash.
 */
using Rendalin.AttendanceManager.Common.Util;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using Rendalin.AttendanceManager.Device.Xml.S300;
using System;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.S300Excel
{
    /// <summary>
    /// Groups the Request and Response pair and has no members of its own.
    /// </summary>
    public class SetUserInfoAll
    {
        #region Request Section
        /// <summary>
        /// Typed with Response so the generic base pairs this request with the reply class it
        /// deserializes into.
        /// </summary>
        public class Request : XmlRequest<Response>
        {
            private long _userID;
            /// <summary>
            /// A plain flag stored with the user fields; it stays false unless the caller sets it.
            /// </summary>
            private bool _skipManagerLimitCheck;
            private string _name;
            /// <summary>
            /// Department is held as a string here, while the M60 GetUserInfoAll response carries
            /// it as an int.
            /// </summary>
            private string _dept;
            private string _privilege;
            /// <summary>
            /// Each fingerprint slot is null until assigned.
            /// </summary>
            private BinaryData _vfinger1;
            private BinaryData _vfinger2;
            private BinaryData _vfinger3;
            /// <summary>
            /// Nullable so that having no card number can be told apart from a card number of 0; it
            /// starts as null.
            /// </summary>
            private Nullable<uint> _vcard;
            private IntPassword _vpassword;

            public override string Subject
            {
                get { return "SetUserInfoAll"; }
            }

            public long userID
            {
                get { return _userID; }
                set { _userID = value; }
            }

            public bool skipManagerLimitCheck
            {
                get { return _skipManagerLimitCheck; }
                set { _skipManagerLimitCheck = value; }
            }

            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string dept
            {
                get { return _dept; }
                set { _dept = value; }
            }

            public string privilege
            {
                get { return _privilege; }
                set { _privilege = value; }
            }

            public BinaryData vfinger1
            {
                get { return _vfinger1; }
                set { _vfinger1 = value; }
            }

            public BinaryData vfinger2
            {
                get { return _vfinger2; }
                set { _vfinger2 = value; }
            }

            public BinaryData vfinger3
            {
                get { return _vfinger3; }
                set { _vfinger3 = value; }
            }

            public Nullable<uint> vcard
            {
                get { return _vcard; }
                set { _vcard = value; }
            }

            public IntPassword vpassword
            {
                get { return _vpassword; }
                set { _vpassword = value; }
            }
        }
        #endregion

        #region Response Section
        public class Response : XmlResponse
        {
            private string _result;
            private DataHash _hash;

            [XmlElement(ElementName = "Result")]
            public string result
            {
                get { return _result; }
                set { _result = value; }
            }

            [XmlElement(ElementName = "Hash")]
            public DataHash hash
            {
                get { return _hash; }
                set { _hash = value; }
            }

            /// <summary>
            /// Left empty, so result and hash are used exactly as deserialized with no follow-up
            /// processing.
            /// </summary>
            internal override void PostDeserialize()
            {
            }
        }
        #endregion
    }
}
