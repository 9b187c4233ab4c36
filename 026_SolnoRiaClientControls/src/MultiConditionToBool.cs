/*
 * Converts three bound values (an application type string, a participant count and a presentation
 * status string) into a bool using a fixed table of string and count matches. Any combination the
 * table does not name yields false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    public class MultiConditionToBool : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly three values are required. Any other count returns false without reading
            // them.
            if (values.Count() == 3)
            {
                string applicationType = values[0].ToString();
                // This is an unboxing cast, so the second value must be a boxed int or this line
                // throws.
                int participantCount = (int)values[1];
                string presentationStatus = values[2].ToString();
                
                if ((applicationType == "MeetingManager"))
                {
                    return false;
                }
                if ((applicationType == "SignageApplication"))
                {
                    return true;
                }
                // For this type the result depends on the count: 0 gives true, 2 gives false, and
                // 1 defers to the status, so for example 1 with "ended" gives true.
                if (applicationType == "OperatorApplication")
                {
                    if (participantCount == 0)
                    {
                        return true;
                    }
                    if (participantCount == 2)
                    {
                        return false;
                    }
                    if (participantCount == 1)
                    {
                        if (presentationStatus == "active")
                        {
                            return true;
                        }
                        if (presentationStatus == "ended")
                        {
                            return true;
                        }
                        if (presentationStatus == "notstarted")
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
