/*
 * Defines the exception the device layer throws for transport failures and for rejected or invalid
 * requests. The constructor keeps the Reason and passes a Korean message built by GetMessage to
 * the base Exception, and UiMessage exposes that same text through IUiError. The optional
 * InvalidParam changes the message only for DeviceRequestFailed and DeviceRequestInvalidParam.
 */
using System;
using Rendalin.AttendanceManager.Common;

namespace Rendalin.AttendanceManager.Device
{
    public class DeviceException : Exception, IUiError
    {
        /// <summary>
        /// Backs the reason property and is set once, in the constructor.
        /// </summary>
        private readonly Reason reasonValue;

        public DeviceException(Reason reason, InvalidParam param = InvalidParam.Meaningless)
            : base(GetMessage(reason, param))
        {
            reasonValue = reason;
        }

        /// <summary>
        /// Maps a reason, and for two reasons a parameter, to the user-facing text; every other
        /// reason ignores the parameter.
        /// </summary>
        private static string GetMessage(Reason reason, InvalidParam param = InvalidParam.Meaningless)
        {
            switch (reason)
            {
                // The three transport failures share one identical message.
                case Reason.PacketSendFailed:
                    return "지정된 일행 시간이 초과되었습니다.";
                case Reason.PacketRecvFailed:
                    return "지정된 일행 시간이 초과되었습니다.";
                case Reason.DeviceConnectFailed:
                    return "지정된 일행 시간이 초과되었습니다.";
                case Reason.DeviceRequestFailed:
                    // Picks the text by which value was not accepted; Meaningless and any unlisted
                    // value fall through to the user-number message, so DeviceRequestFailed
                    // without a param reads as an invalid user number.
                    switch (param)
                    {
                        case InvalidParam.AttendLogPos:
                            return "지정된 근태로그 위치가 올바르지 않습니다.";
                        case InvalidParam.ManageLogPos:
                            return "지정된 로그 위치가 올바르지 않습니다.";
                        case InvalidParam.UserName:
                            return "지정된 이용자 이름이 올바르지 않습니다.";
                        case InvalidParam.DeptName:
                            return "지정된 부서 이름이 올바르지 않습니다.";
                        case InvalidParam.VFinger:
                            return "지정된 정맥이 올바르지 않습니다.";
                        case InvalidParam.VCard:
                            return "지정된 카드번호가 올바르지 않습니다.";
                        case InvalidParam.VPassword:
                            return "지정된 비트번호가 올바르지 않습니다.";
                    }
                    return "지정된 이용자 번호가 올바르지 않습니다.";
                case Reason.DeviceRequestInvalid:
                    return "요구가 거부되었습니다.";
                case Reason.DeviceRequestNonCarryOut:
                    return "실행할 수 없는 요구입니다.";
                case Reason.DeviceRequestInvalidParam:
                    // Splits on the same parameters as above, but these texts report an already
                    // registered or duplicated value; Meaningless again ends at the user-number
                    // text.
                    switch (param)
                    {
                        case InvalidParam.AttendLogPos:
                            return "이미 등록된 근태로그 위치입니다.";
                        case InvalidParam.ManageLogPos:
                            return "이미 등록된 로그 위치입니다.";
                        case InvalidParam.UserName:
                            return "중복된 이용자 이름입니다.";
                        case InvalidParam.DeptName:
                            return "중복된 부서 이름입니다.";
                        case InvalidParam.VFinger:
                            return "등록된 정맥이 없거나 올바른 정맥이 아닙니다.";
                        case InvalidParam.VCard:
                            return "이미 등록된 카드입니다.";
                        case InvalidParam.VPassword:
                            return "이미 등록된 비트번호입니다.";
                    }
                    return "이미 등록된 이용자번호입니다.";
                case Reason.DeviceRequestUnsupported:
                    return "지원하지 않는 요구입니다.";
                case Reason.DeviceResponseInvalid:
                    return "잘못된 결과입니다.";
            }
            // Reached only by a Reason value outside the nine named members, such as one cast from
            // an integer.
            return "[알수 없는 실패]";
        }

        /// <summary>
        /// Lets UI code show the same text as Message.
        /// </summary>
        public string UiMessage
        {
            get { return Message; }
        }

        public Reason reason
        {
            get
            {
                return this.reasonValue;
            }
        }

        public enum Reason
        {
            PacketSendFailed,
            PacketRecvFailed,
            DeviceConnectFailed,
            DeviceRequestFailed,
            DeviceRequestInvalid,
            DeviceRequestNonCarryOut,
            DeviceRequestInvalidParam,
            DeviceRequestUnsupported,
            DeviceResponseInvalid
        }

        /// <summary>
        /// Meaningless is the default argument and selects the generic message in both
        /// parameterized cases.
        /// </summary>
        public enum InvalidParam
        {
            Meaningless,
            AttendLogPos,
            ManageLogPos,
            UserName,
            DeptName,
            VFinger,
            VCard,
            VPassword
        }
    }
}
