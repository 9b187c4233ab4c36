/*
 * Converts meeting domain objects (groups, delegates and seats) into the UniCoS plugin's group,
 * delegate and unit data objects. Each translator first fills the target with neutral defaults,
 * such as an empty picture, zero speech times and absent status, and then overwrites fields only
 * when the optional source data exists. Speech times go from TimeSpan to whole seconds by
 * truncation. The delegate translator may open its own database context to load a picture, so each
 * such call can query the database.
 */
using System;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Meetings.Domain;
using ServerShared.UniCosPlugin;

namespace SolnoRia.Processor.Meetings
{
    public static class MeetingTranslator
    {
        /// <summary>
        /// Extension overload that takes the delegate ids from the group's own MeetingUsers; call
        /// the other overload to supply a different delegate list.
        /// </summary>
        public static UnicosGroupData TranslateMeetingGroupToUnicosGroupData(this MeetingGroup meetingGroup)
        {
            int[] meetingDelegates = meetingGroup.MeetingUsers.Select(x => x.Id).ToArray();
            return TranslateMeetingGroupToUnicosGroupData(meetingGroup, meetingDelegates);
        }

        /// <summary>
        /// The given delegates array is assigned as is, without filtering, so the caller decides
        /// which ids the group reports.
        /// </summary>
        public static UnicosGroupData TranslateMeetingGroupToUnicosGroupData(MeetingGroup meetingGroup, int[] meetingDelegates)
        {
            UnicosGroupData unicosGroup = new UnicosGroupData
            {
                Id = meetingGroup.Id,
                Color = meetingGroup.Group.Color,
                Name = meetingGroup.Group.Name,
                Delegates = meetingDelegates,
                Picture = string.Empty,
                //not defined in CoCoS
                IsSpeechTimeEnabled = false,
                IsSpeechTimeCountDown = false,
                RemainingSpeechTime = 0,
                TotalSpeechTime = 0,
                WarningSpeechTime = 0
            };
            // Without group settings the speech-time fields keep the zero and false defaults set
            // above.
            if (meetingGroup.GroupSpeechTimeSettings != null)
            {
                unicosGroup.IsSpeechTimeEnabled = meetingGroup.GroupSpeechTimeSettings.IsEnabled;
                unicosGroup.IsSpeechTimeCountDown = meetingGroup.GroupSpeechTimeSettings.CountDown;
                unicosGroup.TotalSpeechTime = (int)meetingGroup.GroupSpeechTimeSettings.SpeechTime.TotalSeconds;
                // Remaining time is the allotted time minus the used time, truncated to seconds.
                // For example, 300 s allotted and 125.7 s used gives 174. If more time was used
                // than allotted, the result is negative.
                unicosGroup.RemainingSpeechTime = (int)meetingGroup.GroupSpeechTimeSettings.SpeechTime.Subtract(meetingGroup.GroupSpeechTimeSettings.SpeechTimeUsed).TotalSeconds;
                unicosGroup.WarningSpeechTime = (int)meetingGroup.GroupSpeechTimeSettings.WarningTime.TotalSeconds;
            }

            return unicosGroup;
        }

        /// <summary>
        /// The seat may be null, and isFixedSeating is only consulted when a seat is given.
        /// </summary>
        public static UnicosDelegateData TranslateMeetingDelegateToUnicosDelegateData(this MeetingUser meetingDelegate, MeetingSeat seat, bool isFixedSeating) 
        {
            UnicosDelegateData unicosDelegate = new UnicosDelegateData
            {
                Id = meetingDelegate.Id,
                Name = meetingDelegate.User.Name,
                FirstName = meetingDelegate.User.FirstName,
                MiddleName = meetingDelegate.User.MiddleName,
                Biography = meetingDelegate.User.Biography,
                Title = meetingDelegate.User.Title,
                Picture = string.Empty,
                Groups = meetingDelegate.MeetingGroups.Select(x => x.Id).ToArray(),
                IsSpeechTimeEnabled = false,
                IsSpeechTimeCountDown = false,
                TotalSpeechTime = 0,
                RemainingSpeechTime = 0,
                WarningSpeechTime = 0,
                PinCode = meetingDelegate.User.PinId,
                Password = meetingDelegate.User.Password,
                Username = meetingDelegate.User.UserName,
                Status = UnicosDelegateStatus.Absent
            };

            // Uses picture bytes already loaded on the user. Otherwise it falls back to a database
            // lookup.
            if(meetingDelegate?.User?.PictureData?.Data != null)
            {
                unicosDelegate.Picture = Convert.ToBase64String(meetingDelegate.User.PictureData.Data);
            }
            else
            {
                // A short-lived context loads the user by UserId with PictureData included.
                // SingleOrDefault throws if more than one user matches, and the picture stays
                // empty if none is found.
                using (CoCoSEntities cocosContext = new CoCoSEntities())
                {
                    var user = cocosContext.UserSet.Include("PictureData").SingleOrDefault(x => x.Id == meetingDelegate.UserId);
                    if (user?.PictureData?.Data != null)
                    {
                        unicosDelegate.Picture = Convert.ToBase64String(user.PictureData.Data);
                    }
                }
            }

            // Only the time values come from individual settings, and IsSpeechTimeEnabled and
            // IsSpeechTimeCountDown stay false here.
            if (meetingDelegate.IndividualSpeechTimeSettings != null)
            {
                unicosDelegate.TotalSpeechTime = (int)meetingDelegate.IndividualSpeechTimeSettings.SpeechTime.TotalSeconds;
                unicosDelegate.RemainingSpeechTime = (int)meetingDelegate.IndividualSpeechTimeSettings.SpeechTime.Subtract(meetingDelegate.IndividualSpeechTimeSettings.SpeechTimeUsed).TotalSeconds;
                unicosDelegate.WarningSpeechTime = (int)meetingDelegate.IndividualSpeechTimeSettings.WarningTime.TotalSeconds;
            }

            if (seat != null)
            {
                // Takes the first unit whose type is neither "nameplate" nor "Plixus NP", both
                // compared case-insensitively. If no unit qualifies, SystemUnitId keeps its
                // default.
                var systemUnit = seat.Units.FirstOrDefault(x => x.UnitTypeInfo.ToLower() != "nameplate" && !"Plixus NP".Equals(x.UnitTypeInfo, StringComparison.InvariantCultureIgnoreCase));
                if(systemUnit != null)
                {
                    unicosDelegate.SystemUnitId = systemUnit.SystemUnitId;
                }

                //With fixed seating the delegate is always reported as present.
                if (isFixedSeating)
                {
                    unicosDelegate.Status = UnicosDelegateStatus.Present;
                }
                else
                {
                    // With flexible seating, presence follows the seat's own flag.
                    unicosDelegate.Status = seat.IsDelegatePresent ? UnicosDelegateStatus.Present : UnicosDelegateStatus.Absent;
                }
            }

            return unicosDelegate;
        }

        /// <summary>
        /// DelegateId 0 and an empty name remain when no seat is given. The status is
        /// Inserted_Reallocated whether or not a seat exists.
        /// </summary>
        public static UnicosUnitData TranslateUnitToUnicosUnit(int systemUnitId, MeetingSeat seat)
        {
            UnicosUnitData unicosUnit = new UnicosUnitData
            {
                Id = systemUnitId,
                DelegateId = 0,
                Name = string.Empty,
                Status = UnicosUnitStatus.Inserted_Reallocated
            };

            if(seat != null)
            {
                unicosUnit.Name = seat.Name;
                if(seat.OnSeatMeetingUser != null)
                {
                    // This is the MeetingUser Id, the same value the delegate translator uses as
                    // the delegate's Id, so units and delegates can be matched.
                    unicosUnit.DelegateId = seat.OnSeatMeetingUser.Id;
                }
            }

            return unicosUnit;

        }
    }
}
