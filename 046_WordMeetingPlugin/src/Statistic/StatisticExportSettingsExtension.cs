/*
 * Decides whether a statistic item should be exported: its setting must exist and be enabled. A
 * missing setting means no, and two settings with the same Type make SingleOrDefault throw.
 */
namespace WordMeetingPlugin.Statistic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SolnoRia.ClientFramework.Model.Statistic;

    public static class StatisticExportSettingsExtension
    {
        #region Public Methods and Operators

        public static bool CanExport(this ICollection<MeetingStatisticExportInformation> settings, MeetingStatisticExp item)
        {
            var value = settings.SingleOrDefault(x => x.Type == item);
            return value != null && value.IsExport;
        }

        #endregion
    }
}
