using System;
using System.Collections.Generic;
using System.Linq;

namespace CoCon.Framework.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The items and, after each, all of its descendants (depth first), e.g. an agenda's items with their sub items.
        /// </summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> children)
        {
            return items.SelectMany(i => new[] { i }.Concat((children(i) ?? Enumerable.Empty<T>()).Flatten(children)));
        }
    }
}
