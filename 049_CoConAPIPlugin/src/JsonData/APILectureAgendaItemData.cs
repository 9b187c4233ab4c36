/*
 * Turns a lecture agenda item into an object for output. The base constructor fills the common
 * agenda fields first. Each linked user then becomes an APIDelegateData in Lecturers, and the
 * speech-time settings are copied field by field into a fresh object. Lecturers is always a list,
 * empty when the item has no users, while AgendaItemSpeechTimeSettings stays null when the source
 * has none. APILectureAgendaItemDetailData builds one of these only to take its lecturer list.
 */
using SolnoRia.DataAccess;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace CoConAPIPlugin.JsonData
{
    public class APILectureAgendaItemData : APIAgendaItemData
    {
        /// <summary>
        /// Declared with new, so it hides any same-named base member; code that holds this object
        /// typed as the base type reads the base member, not this list.
        /// </summary>
        public new List<APIDelegateData> Lecturers { get; set; }
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings { get; set; }
        public APILectureAgendaItemData(LecturerAgendaItem lecturer) : base((AgendaItem)lecturer)
        {
            this.Lecturers = new List<APIDelegateData>();
            if (lecturer.Users != null)
            {
                // ToList takes a snapshot of the users before the loop runs, so the loop walks a
                // separate list rather than the live collection.
                foreach (User l in lecturer.Users.ToList())
                {
                    APIDelegateData d = new APIDelegateData(l);
                    this.Lecturers.Add(d);
                }
            }
            if (lecturer.AgendaItemSpeechTimeSettings != null)
            {
                // A new settings object is built instead of assigning the source one, so the
                // output does not share the data-access instance. All thirteen settings are listed
                // by hand, and a setting missing from this list stays at its default.
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    IsEnabled = lecturer.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = lecturer.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = lecturer.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = lecturer.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = lecturer.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = lecturer.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = lecturer.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = lecturer.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = lecturer.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = lecturer.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = lecturer.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = lecturer.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = lecturer.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }
        }
    }
}
