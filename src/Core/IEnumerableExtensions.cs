/*
 * Return the first element whose selected key equals the minimum or maximum key of the sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityGame.Core
{
    public static class IEnumerableExtensions
    {
        public static TSource FindMin<TSource, TResult>(this IEnumerable<TSource> self, System.Func<TSource, TResult> selector)
        {
            // Keys 3,1,1 return the second element, the first holding the minimum; an empty
            // sequence makes First throw.
            return self.First(c => selector(c).Equals(self.Min(selector)));
        }

        public static TSource FindMax<TSource, TResult>(this IEnumerable<TSource> self, System.Func<TSource, TResult> selector)
        {
            return self.First(c => selector(c).Equals(self.Max(selector)));
        }
    }
}
