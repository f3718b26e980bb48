/*
 * Defines the XML request and response pair for the "GetUserInfoAll" command, which sends one user
 * ID and receives that user's record. Request derives from XmlRequest<Response>, so the reply type
 * for this command is fixed at compile time. Its body holds a single UserID element. Response
 * derives from XmlResponse and maps each XML element to a property through XmlElement attributes.
 * Its values are set only through those public setters.
 */
using System;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml.S300Network
{
	/// <summary>
	/// The outer class has no members of its own and only groups the nested Request and Response
	/// types under the command name.
	/// </summary>
	public class GetUserInfoAll
	{
        #region Request

        public class Request : XmlRequest<Response>
        {
            #region Fields

            /// <summary>
            /// Holds the user ID to send; it stays 0 unless the setter is called before the request
            /// is serialized.
            /// </summary>
            private long _userID;

            #endregion
            
            #region Properties

            /// <summary>
            /// This overrides the base Subject with a constant string equal to the outer class
            /// name.
            /// </summary>
            public override string Subject
            {
                get { return "GetUserInfoAll"; }
            }

            #region Request body

            /// <summary>
            /// The XML element name comes from ElementName, not from the lowercase property name.
            /// Renaming the property leaves the message unchanged, while editing ElementName
            /// changes it.
            /// </summary>
            [XmlElement(ElementName = "UserID")]
            public long userID
            {
                get { return _userID; }
                set { _userID = value; }
            }

            #endregion

            #endregion
        }

        #endregion

        #region Response

        /// <summary>
        /// Every element name is taken from its attribute rather than the property name; for
        /// example, the deptNo property reads the Depart element.
        /// </summary>
        public class Response : XmlResponse
        {
            #region Fields

            /// <summary>
            /// StrBool, Utf8String, BinaryData and IntPassword are wrapper types whose text
            /// conversion lives in their own classes. The remaining fields are plain int, uint,
            /// string and DateTime.
            /// </summary>
            private StrBool _enabled;
            private Utf8String _name;
            private int _deptNo;
            private string _privilege;
            private StrBool _usePeriod;
            /// <summary>
            /// If ValidFrom or ValidTo is absent from the reply, XmlSerializer does not call the
            /// setter, so the field keeps default(DateTime).
            /// </summary>
            private DateTime _validFrom;
            private DateTime _validTo;
            private int _timezone1;
            private int _timezone2;
            private int _timezone3;
            private int _timezone4;
            private int _timezone5;
            private BinaryData _vfinger1;
            private BinaryData _vfinger2;
            private BinaryData _vfinger3;
            private uint _vcard;
            private IntPassword _vpassword;
            private string _result;
           
            #endregion

            #region Response body

            
            [System.Xml.Serialization.XmlElement(ElementName = "Enabled")]
            public StrBool enabled
            {
                get { return _enabled; }
                set { _enabled = value; }
            }
            
            [System.Xml.Serialization.XmlElement(ElementName = "Name")]
            public Utf8String name
            {
                get { return _name; }
                set { _name = value; }
            }

            /// <summary>
            /// The element name Depart differs from the property name deptNo, so keep the two in
            /// step when searching the XML.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "Depart")]
            public int deptNo
            {
                get { return _deptNo; }
                set { _deptNo = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Privilege")]
            public string privilege
            {
                get { return _privilege; }
                set { _privilege = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "UsePeriod")]
            public StrBool usePeriod
            {
                get { return _usePeriod; }
                set { _usePeriod = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "ValidFrom")]
            public DateTime validFrom
            {
                get { return _validFrom; }
                set { _validFrom = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "ValidTo")]
            public DateTime validTo
            {
                get { return _validTo; }
                set { _validTo = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Timezone1")]
            public int timezone1
            {
                get { return _timezone1; }
                set { _timezone1 = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Timezone2")]
            public int timezone2
            {
                get { return _timezone2; }
                set { _timezone2 = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Timezone3")]
            public int timezone3
            {
                get { return _timezone3; }
                set { _timezone3 = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Timezone4")]
            public int timezone4
            {
                get { return _timezone4; }
                set { _timezone4 = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Timezone5")]
            public int timezone5
            {
                get { return _timezone5; }
                set { _timezone5 = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Finger1")]
            public BinaryData vfinger1
            {
                get { return _vfinger1; }
                set { _vfinger1 = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Finger2")]
            public BinaryData vfinger2
            {
                get { return _vfinger2; }
                set { _vfinger2 = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Finger3")]
            public BinaryData vfinger3
            {
                get { return _vfinger3; }
                set { _vfinger3 = value; }
            }
            /// <summary>
            /// Because the property is uint, Card must be non-negative integer text within uint
            /// range, or deserialization fails.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "Card")]
            public uint vcard
            {
                get { return _vcard; }
                set { _vcard = value; }
            }
            [System.Xml.Serialization.XmlElement(ElementName = "Password")]
            public IntPassword vpassword
            {
                get { return _vpassword; }
                set { _vpassword = value; }
            }
            /// <summary>
            /// Result is kept as the raw element string and is not interpreted anywhere in this
            /// class.
            /// </summary>
            [System.Xml.Serialization.XmlElement(ElementName = "Result")]
            public string result
            {
                get { return _result; }
                set { _result = value; }
            }

            #endregion

            /// <summary>
            /// This override is empty, so after deserialization every property holds exactly the
            /// value read from its element, with no post-processing.
            /// </summary>
            internal override void UpdateValues()
            {
                
            }
        }

        #endregion 

	}
}
