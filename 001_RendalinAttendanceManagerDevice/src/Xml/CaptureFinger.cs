/*
 * Finger-capture request and its image response. The request names itself CaptureFinger and
 * overrides none of the exchange flags, so DeserializeResponse falls through to Execute, which
 * calls this class's SendRequest. That method reads a classic result, takes the image size from it
 * and then reads the raw image bytes into the Response. Only this assembly can use the Response's
 * setters. The Action enum lists the capture steps that the request carries.
 */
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
                get { return "CaptureFinger"; }
            }

            //<summary>
            //Action type
            //</summary>
            public Action Action
            {
                // This property is public and writable, so BuildPacket writes it as an element
                // named Action that holds the member name, for example Capture1st.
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
                // Returning false here would make BuildPacket throw DeviceRequestInvalid.
                return true;
            }

            ///<summary>
            ///Sends Request and Receives Response.
            ///</summary>
            ///<param name="transceiver">FETransport Object</param>
            ///<returns>XMLResponse System</returns>
            internal override XmlResponse SendRequest(ClassicTransceiver transceiver)
            {
                // The device answers with a classic result: the image's width and height in its param, then the image.
                ushort result;
                uint size;
                transceiver.RecvResult(out result, out size);
                // Succeeded is true only when the result equals CmdResultSuccess. The low 16 bits
                // of size give the width and the high 16 bits the height: 0x01180100 yields width
                // 256 and height 280.
                var response = new Response { Succeeded = result == ClassicTransceiver.CmdResultSuccess, Width = (int)(size & 0xFFFF), Height = (int)(size >> 16) };
                // For the example above, 256 * 280 gives a 71680-byte buffer.
                response.Data = new byte[response.Width * response.Height];
                // A zero width or height skips the read and leaves an empty, non-null array;
                // whether the read happens depends only on the size, not on the result.
                if (response.Data.Length > 0)
                    transceiver.RecvData(response.Data);
                return response;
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
                get { return succeeded; }
                internal set { succeeded = value; }
            }

            public int Width
            {
                get { return width; }
                internal set { width = value; }
            }

            public int Height
            {
                get { return height; }
                internal set { height = value; }
            }

            public byte[] Data
            {
                get { return data; }
                internal set { data = value; }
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
