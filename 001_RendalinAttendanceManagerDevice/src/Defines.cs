/*
 * Holds the lowest and highest user ID values, 1 and 99999999, as shared constants.
 */
using System;
using Rendalin.AttendanceManager.Device.Transport;

namespace Rendalin.AttendanceManager.Device
{
    public static class Defines
    {
        public const Int32 MinUserID = 1;

        public const Int32 MaxUserID = 99999999;
    }
}
