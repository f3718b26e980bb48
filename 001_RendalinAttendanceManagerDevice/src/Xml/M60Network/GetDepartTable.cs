/*
 * Models the exchange that reads the department list from a terminal. The request carries only its
 * subject, and the response receives repeated Depart elements plus a Count, then offers them as a
 * dictionary keyed by list position.
 */
using Rendalin.AttendanceManager.Common.Util;
using Rendalin.AttendanceManager.Common.Util.XmlSerializable;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rendalin.AttendanceManager.Device.Xml.M60Network
{
    /// <summary>
    /// 名前    					GetDepartTable
    /// 概要    					部署リストを取得する。
    /// 機能    					本協定を受信することにより端末機器内に登録されている部署リストを取得する。
    /// 要求主語    				サーバ
    /// クライアントライセンス接続 	不要
    /// </summary>
    public class GetDepartTable
    {
        #region Request Section
        public class Request : XmlRequest<Response>
        {
            public override string Subject
            {
                get { return "GetDepartTable"; }
            }
        }
        #endregion

        #region Response Section
        public class Response : XmlResponse
        {
            /// <summary>
            /// departList
            /// 部署（M100/M60：32byte）
            /// emptyならば未登録
            /// </summary>
            [XmlElement(ElementName = "Depart")]
            public List<Utf8String> departList;

            /// <summary>
            /// count
            /// 部署数
            /// </summary>
            [XmlElement(ElementName = "Count")]
            public int count { get; set; }

            /// <summary>
            /// This is computed, not serialized, and each read builds a fresh dictionary from
            /// departList and count.
            /// </summary>
            [XmlIgnore]
            public Dictionary<int, string> departTable
            {
                get
                {
                    Dictionary<int, string> result = new Dictionary<int, string>();

                    // Takes the smaller of Count and the list length, so a mismatch never indexes
                    // past the list, and a null list yields an empty dictionary. Example: Count 5
                    // with 3 Depart elements gives keys 0, 1 and 2.
                    int recordCount = departList == null ? 0 : Math.Min(count, departList.Count);
                    for (int i = 0; i < recordCount; i++)
                    {
                        result.Add(i, departList[i]);
                    }

                    return result;
                }
            }
        }
        #endregion
    }
}
