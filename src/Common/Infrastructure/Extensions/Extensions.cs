/*
 * Small helpers: a null guard that returns its argument or throws ArgumentNullException with the
 * given name, a tolerant inequality for doubles, and a null-safe emptiness test.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Extensions
{
    public static class ObjectExtensions
    {
        public static T OrThrowIfNull<T>(this T value, string name) where T : class
        {
            return value ?? throw new ArgumentNullException(name);
        }
    }

    public static class DoubleExtensions
    {
        /// <summary>
        /// The tolerance is absolute: 1.0 and 1.0000005 count as close, while 1.0 and 1.00001 do
        /// not.
        /// </summary>
        private const double Tolerance = 1e-6;

        public static bool IsNotCloseTo(this double value, double other)
        {
            return Math.Abs(value - other) > Tolerance;
        }
    }

    public static class EnumerableExtensions
    {
        public static bool HasItems<T>(this IEnumerable<T> items)
        {
            return items != null && items.Any();
        }
    }
}
