/*
 * Adds MinOrDefault, which returns the given default for an empty sequence instead of throwing,
 * and otherwise the smallest selected value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    static class Extensions
    {
        public static int MinOrDefault<TSource>(
            this IEnumerable<TSource> source,
            Func<TSource, int> selector,
            int Default)
        {
            if (source.Count() == 0)
                return Default;

            return source.Min(selector);
        }
    }
}
