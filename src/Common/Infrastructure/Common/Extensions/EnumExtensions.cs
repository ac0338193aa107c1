/*
 * Turns an enum value into display text, such as a filter's engine name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Common.Infrastructure.Common.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The value's Description attribute, else its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var name = value.ToString();
            // GetField returns null for a value that isn't a named member, such as an out-of-range
            // number, and the null checks then fall back to the name.
            return value.GetType().GetField(name)?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
        }
    }
}
