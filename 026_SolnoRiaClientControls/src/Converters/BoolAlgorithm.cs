using System.Linq;

namespace SolnoRia.ClientControls.Converters
{
    /// <summary>
    /// Shared boolean combinators for multi-value converters; each takes an untyped array as
    /// bindings supply it.
    /// </summary>
    internal sealed class BoolAlgorithm
    {
        public static bool InverseBool(bool value)
        {
            return !value;
        }

        /// <summary>
        /// Performs the boolean AND operation on
        /// a variable length of boolean values.
        /// </summary>
        /// <param name="values">Variable length of boolean values.</param>
        /// <returns>True if the boolean expression is true for
        /// all members, false otherwise.</returns>
        public static bool BoolAnd(object[] values)
        {
            bool param = true;

            // A null value counts as false and ends the loop, so any null makes the result false.
            // An empty array gives true.
            foreach (object value in values)
            {
                if (param && value != null)
                {
                    param = param && (bool) value;
                }
                else
                {
                    param = false;
                    break;
                }
            }

            return param;
        }

        /// <summary>
        /// Performs the boolean OR operation on
        /// a variable length of boolean values.
        /// </summary>
        /// <param name="values">Variable length of boolean values.</param>
        /// <returns>True if the boolean expression is true for
        /// at least one member, false otherwise.</returns>
        public static bool BoolOr(object[] values)
        {
            bool param = false;

            // Null values are skipped rather than treated as false. An empty or all-null array
            // gives false.
            foreach (object value in values)
            {
                // Stops at the first true, so later values are never cast.
                if (param) break;

                if (value != null)
                {
                    param = param || (bool) value;
                }
            }

            return param;
        }

        /// <summary>
        /// Performs the boolean XOR operation on
        /// exactly two boolean values.
        /// </summary>
        /// <param name="values">Two boolean values.</param>
        /// <returns>True if exactly two non-null values are given
        /// and they differ, false otherwise.</returns>
        public static bool BoolXor(object[] values)
        {
            bool param = false;

            // Any count other than two, or any null, gives false instead of throwing.
            if (values.Count() == 2 && !values.Contains(null))
            {
                param = (bool) values[0] ^ (bool) values[1];
            }

            return param;
        }
    }
}
