using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Rendalin.AttendanceManager.Device.Transport
{
    /// <summary>
    /// Calls a method, public or not, as the given type declares it.
    /// </summary>
    public static class RefTools
    {
        /// <summary>
        /// What the last call returned.
        /// </summary>
        public static object callReturnVal;

        /// <summary>
        /// Calls the parameterless method of that name on target; typeArguments close a generic method.
        /// </summary>
        public static void SuperCallMethod(Type type, object target, string methodName, Type[] typeArguments)
        {
            var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method.IsGenericMethodDefinition)
                method = method.MakeGenericMethod(typeArguments);
            try
            {
                callReturnVal = method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public static class Util
    {
        /// <summary>
        /// The type of the transceiver that sessions use.
        /// </summary>
        public static Type GetTransceiverType()
        {
            return typeof(ClassicTransceiver);
        }
    }
}
