using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device.Xml
{
    public class CaptureFinger
    {
        #region Request/Response

        ///<summary>
        ///Request from client to MCU
        ///</summary>
        public class Request : XmlRequest<Response>
        {
            #region Variables

            private Action action;

            #endregion

            #region Properties

            ///<summary>
            ///Request Command Subject
            ///</summary>
            public override string Subject
            {
                get { return null; }
            }

            //<summary>
            //Action type
            //</summary>
            public Action Action
            {
                get;
                set;
            }

            #endregion

            #region Methods

            //<summary>
            //Builds Xml string.
            //</summary>
            internal override bool BuildPayload()
            {
                return true;
            }

            ///<summary>
            ///Sends Request and Receives Response.
            ///</summary>
            ///<param name="transceiver">FETransport Object</param>
            ///<returns>XMLResponse System</returns>
            internal override XmlResponse SendRequest(ClassicTransceiver transceiver)
            {
                return null;
            }

            #endregion
        }

        ///<summary>
        ///Response from MCU to the client
        ///</summary>
        public class Response : XmlResponse
        {
            #region Variables

            private bool succeeded;
            private int width;
            private int height;
            private byte[] data;

            #endregion

            #region Properties

            public bool Succeeded
            {
                get { return true; }
                internal set { }
            }

            public int Width
            {
                get { return 0; }
                internal set { }
            }

            public int Height
            {
                get { return 0; }
                internal set { ;}
            }

            public byte[] Data
            {
                get { return null; }
                internal set { ;}
            }

            #endregion
        }

        #endregion

        #region Enums

        public enum Action
        {
            StartCapture,
            Capture1st,
            Capture2nd,
            Capture3rd,
            CheckFingerOff,
            EndCapture
        }

        #endregion
    }
}
