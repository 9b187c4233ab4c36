/*
 * Adds IfNotNull, which runs the selector on a non-null source and otherwise returns the given
 * default value.
 */
using System;

namespace SolnoRia.ClientFramework
{
    public static class CoConMethodExtention
    {
        public static TResult IfNotNull<TSource, TResult>(this TSource obj, Func<TSource, TResult> selector, TResult defaultValue)
        {
            return (obj != null) ? selector(obj) : defaultValue;
        }
    }
}
