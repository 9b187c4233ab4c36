/*
 * Compares objects by a key that the given function selects, for LINQ methods such as Distinct
 * that take an IEqualityComparer; objects with equal keys count as equal and get the same hash
 * code.
 */
using System;
using System.Collections.Generic;

namespace CoCon.Framework
{
    public class GenericCompare<T> : IEqualityComparer<T> where T : class
    {
        private Func<T, object> _expr { get; }

        public GenericCompare(Func<T, object> expr)
        {
            _expr = expr;
        }

        public bool Equals(T x, T y)
        {
            var first = _expr.Invoke(x);
            var second = _expr.Invoke(y);
            if (first != null && first.Equals(second))
                return true;
            else
                return false;
        }

        public int GetHashCode(T obj)
        {
            return _expr.Invoke(obj)?.GetHashCode() ?? 0;
        }
    }
}
