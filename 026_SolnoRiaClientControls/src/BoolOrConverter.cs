/*
 * Combines bound values with a logical OR for a multi-binding and, in reverse, hands a bool back
 * to each bool-typed source.
 */
namespace SolnoRia.ClientControls
{
    using System;
    using System.Linq;
    using System.Windows.Data;

    public class BoolOrConverter : IMultiValueConverter
    {
        #region Methods

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-bool entries, including unset values, are skipped; a null or empty array gives
            // false.
            return values != null && values.OfType<bool>().Any(s => s);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetTypes == null || !(value is bool))
            {
                return null;
            }

            var result = new System.Collections.Generic.List<object>();
            foreach (Type t in targetTypes)
            {
                // Each bool target receives the same value, so false clears them all; other
                // targets get null.
                result.Add(t == typeof(bool) ? value : null);
            }

            return result.ToArray();
        }

        #endregion
    }
}
