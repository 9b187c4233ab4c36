/*
 * Decides whether a timer is visible from five bound values: a seat role, an operational flag, a
 * chairman-or-deputy timer flag, an include-chairman flag, and a fifth value checked only for
 * having resolved. Each flag is read from its text with bool.TryParse, so missing or unparsable
 * flags count as false.
 */
using SolnoRia.ClientFramework.Extensions;
using System;
using System.Windows;
using System.Windows.Data;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Services.Discussion;

namespace SolnoRia.ClientControls
{
    public class TimerShownConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //convert role to enum
            var role = SeatRoleType.Delegate;
            // A missing or blank role leaves Delegate.
            if (values[0] != null && values[0] != DependencyProperty.UnsetValue && !string.IsNullOrEmpty(values[0].ToString()))
                role = EnumExtensions.Parse<SeatRoleType>(values[0].ToString(), SeatRoleType.Delegate);

            // is operational
            var show = false;
            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                bool.TryParse(values[1].ToString(), out show);

            //both chairman and deputy
            var isChairmanOrDeputyTimer = false;
            if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
                bool.TryParse(values[2].ToString(), out isChairmanOrDeputyTimer);

            //include self or chairman
            var includeChairman = false;
            if (values[3] != null && values[3] != DependencyProperty.UnsetValue)
                bool.TryParse(values[3].ToString(), out includeChairman);

            // Until the fifth binding resolves, the result is false whatever the flags say. Fewer
            // than five values throw IndexOutOfRangeException, since nothing here catches it.
            if (values[4] != DependencyProperty.UnsetValue)
            {
                // For a chairman-or-deputy timer a delegate always sees it, and other roles only
                // with include-chairman: role Chairman with include false gives false. Otherwise
                // the operational flag decides.
                if (isChairmanOrDeputyTimer)
                {
                    if(role == SeatRoleType.Delegate)
                        return true;
                    return includeChairman;
                }
                return show;
            }
            return false;

        }

        /// <summary>
        /// No need to ConvertBack
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
