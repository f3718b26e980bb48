using System;
using System.Xml.Serialization;
using Rendalin.AttendanceManager.Common.Util;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;

namespace Rendalin.AttendanceManager.Device.Xml.M60Network
{
    /// <summary>
    /// 名前    					GetUserInfoAll
    /// 概要    					情報を取得する。
    /// 機能						UserIDを送信することにより、当該ユーザIDのユーザ情報を取得する。
    /// 要求主語					サーバ	
    /// クライアントライセンス接続 	不要
    /// </summary>
    public class GetUserInfoAll
    {
        #region Request Section
        public class Request : XmlRequest<Response>
        {
            public override string Subject
            {
                get { return "GetUserInfoAll"; }
            }

            [XmlElement(ElementName = "UserID")]
            public long userID { get; set; }
        }
        #endregion

        #region Response Section
        public class Response : XmlResponse
        {
            /// <summary>
            /// enabled
            /// ユーザ情報の有効フラグ
            /// StrBool構造体
            /// 1 : 全ての機能が有効
            /// 0 : 取引、ドアの開閉時の顔認証が無効
            /// -1: 全ての機能が無効
            /// </summary>
            [XmlElement(ElementName = "Enabled")]
            public StrBool enabled { get; set; }

            /// <summary>
            /// Name
            /// 名前
            /// M100/M60：20byte
            /// </summary>
            [XmlElement(ElementName = "Name")]
            public Utf8String name { get; set; }

            /// <summary>
            /// department
            /// 部署
            /// </summary>
            [XmlElement(ElementName = "Depart")]
            public int deptNo { get; set; }

            /// <summary>
            /// privilege
            /// ユーザ権限
            /// 0 : 一般ユーザ
            /// 1 : 管理者
            /// </summary>
            [XmlElement(ElementName = "Privilege")]
            public string privilege { get; set; }

            /// <summary>
            /// UsePeriod
            /// 有効日時の使用フラグ
            /// StrBool構造体
            /// 1 : 有効日時を使用
            /// 0 : 有効日時を使用しない
            /// </summary>
            [XmlElement(ElementName = "UsePeriod")]
            public StrBool usePeriod { get; set; }

            /// <summary>
            /// ValidFromn
            /// 有効開始日時
            /// </summary>
            [XmlElement(ElementName = "ValidFrom")]
            public DateTime validFrom { get; set; }

            /// <summary>
            /// ValidTo
            /// 有効終了日時
            /// </summary>
            [XmlElement(ElementName = "ValidTo")]
            public DateTime validTo { get; set; }

            /// <summary>
            /// Timezone1
            /// 認証可能時間帯1
            /// </summary>
            [XmlElement(ElementName = "Timezone1")]
            public int timezone1 { get; set; }

            /// <summary>
            /// Timezone2
            /// 認証可能時間帯2
            /// </summary>
            [XmlElement(ElementName = "Timezone2")]
            public int timezone2 { get; set; }

            /// <summary>
            /// Timezone3
            /// 認証可能時間帯3
            /// </summary>
            [XmlElement(ElementName = "Timezone3")]
            public int timezone3 { get; set; }

            /// <summary>
            /// Timezone4
            /// 認証可能時間帯4
            /// </summary>
            [XmlElement(ElementName = "Timezone4")]
            public int timezone4 { get; set; }

            /// <summary>
            /// Timezone5
            /// 認証可能時間帯5
            /// </summary>
            [XmlElement(ElementName = "Timezone5")]
            public int timezone5 { get; set; }

            /// <summary>
            /// FingerData1
            /// 1本目の指紋情報 
            /// </summary>
            [XmlElement(ElementName = "Finger1")]
            public BinaryData vfinger1 { get; set; }

            /// <summary>
            /// Template2 
            /// 2本目の指紋情報 
            /// </summary>
            [XmlElement(ElementName = "Finger2")]
            public BinaryData vfinger2 { get; set; }

            /// <summary>
            /// Template3
            /// 3本目の指紋情報 
            /// </summary>
            [XmlElement(ElementName = "Finger3")]
            public BinaryData vfinger3 { get; set; }

            /// <summary>
            /// IDCard
            /// IDカード番号
            /// </summary>
            [XmlElement(ElementName = "Card")]
            public uint vcard { get; set; }

            /// <summary>
            /// Password
            /// パスワード番号
            /// </summary>
            [XmlElement(ElementName = "Password")]
            public IntPassword vpassword { get; set; }

            [XmlElement(ElementName = "Result")]
            public string result { get; set; }

            internal override void PostDeserialize()
            {
            }
        }
        #endregion
    }
}
