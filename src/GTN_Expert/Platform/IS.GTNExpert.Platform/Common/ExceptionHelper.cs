/*
 * The CallerMemberName attribute supplies the caller's member name, which becomes the message of
 * wrapped exceptions.
 */
using System.Runtime.CompilerServices;

namespace IS.GTNExpert.Platform.Common
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// Имя вызывающего метода.
        /// </summary>
        public static string GetCurrentMethodName([CallerMemberName] string methodName = null)
        {
            return methodName;
        }
    }
}
