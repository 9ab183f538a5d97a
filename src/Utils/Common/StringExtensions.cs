using System;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Extensions of string.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Parses the enum member that value names, ignoring case unless ignoreCase is false.
        /// </summary>
        public static T ParseEnum<T>(this string value, bool ignoreCase = true) where T : struct, Enum
        {
            return Enum.Parse<T>(value, ignoreCase);
        }
    }
}
