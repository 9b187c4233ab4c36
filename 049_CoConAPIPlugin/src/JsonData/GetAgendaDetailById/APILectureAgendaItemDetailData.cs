/*
 * Builds the detailed view of a lecture agenda item. The base constructor runs first. Then this
 * type's own Title, Description, Type, State and IdInDb are set from the item, and the speech-time
 * settings are copied into a new object. The lecturers are taken from a temporary
 * APILectureAgendaItemData that is then dropped. Lecturers is therefore always a list, while the
 * settings stay null when the item has none.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System;
using System.Collections.Generic;

namespace CoConAPIPlugin.JsonData.GetAgendaDetailById
{
    public class APILectureAgendaItemDetailData : APIAgendaItemData
    {
        /// <summary>
        /// These five properties hide the base members of the same names; code that holds this
        /// object typed as the base type reads the base values, not these.
        /// </summary>
        public string Title { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string State { get; set; }
        public int IdInDb { get; set; }
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings { get; set; }
        public List<APIDelegateData> Lecturers { get; set; }

        public APILectureAgendaItemDetailData(LecturerAgendaItem lectureItem) : base(lectureItem)
        {
            this.Title = lectureItem.Title;
            this.Description = lectureItem.Description;
            this.Type = lectureItem.Type;
            this.State = lectureItem.State;
            // IdInDb takes the item's Id directly, whatever value the base constructor gave its
            // own IdInDb.
            this.IdInDb = lectureItem.Id;
            // This copies the same thirteen settings as APILectureAgendaItemData does; a setting
            // added to one copy must also be added to the other for both outputs to match.
            if (lectureItem.AgendaItemSpeechTimeSettings != null)
            {
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    IsEnabled = lectureItem.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = lectureItem.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = lectureItem.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = lectureItem.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = lectureItem.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = lectureItem.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = lectureItem.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = lectureItem.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = lectureItem.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = lectureItem.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = lectureItem.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = lectureItem.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = lectureItem.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }
            // The whole temporary object is built only to reuse its lecturer mapping. Building it
            // runs the base constructor and the settings copy a second time, and everything except
            // Lecturers is thrown away.
            APILectureAgendaItemData instance = new APILectureAgendaItemData(lectureItem);
            this.Lecturers = instance.Lecturers;
        }
    }
}
