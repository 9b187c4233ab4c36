/*
 * Keeps the opened meeting's in-memory data in step with service calls and incoming changes. It
 * writes badge log entries into an XML element, sends seat sensitivity changes to the meeting
 * management service on a background task, and allocates a meeting user to a seat. It also merges
 * new meeting users and their groups into the opened meeting, and sets the instant speech timer
 * flag and then announces it through the event aggregator. The methods that take a meeting id act
 * only when that id matches `OpenedMeeting`, the state they share.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework.Event.Meeting;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Helpers;
using SolnoRia.ClientFramework.Services;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SolnoRia.ClientFramework.Service;
using System.Xml.Linq;
using SolnoRia.ClientFramework.Services.Meeting;
using System.Threading.Tasks;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Services.EventPublisher;
using UserBadgeBehavior = SolnoRia.DataAccess.UserBadgeBehavior;
using MicrophoneRequest = SolnoRia.DataAccess.MicrophoneRequest;
using MicrophoneSpeakBehavior = SolnoRia.DataAccess.MicrophoneSpeakBehavior;
using TimeStamp = SolnoRia.DataAccess.TimeStamp;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public partial class MeetingDataVm: ViewModelBase,

        IHandle<SeatPriorityTemporaryChanged>,
        IHandle<SeatMicrophoneStateChanged>,
        IHandle<SeatPriorityChanged>


    {
        /// <summary>
        /// Puts every behavior into one badge log element as four flat sibling elements (name,
        /// first name, action, time stamp), so two entries give eight children. A null list adds
        /// nothing. The element is attached to `delegates` only after the loop, so an exception
        /// partway through is logged and leaves `delegates` unchanged.
        /// </summary>
        private void AddBadgeLogUserIntoXml(XElement delegates, List<UserBadgeBehavior> badgelogFields)
        {
            if (badgelogFields != null)
            {
                try
                {
                    XElement delegateElements = new XElement(BadgeLog_Tog);

                    foreach (UserBadgeBehavior badgeBehavior in badgelogFields)
                    {
                        delegateElements.Add(new XElement(BadgeLogName_Tog, badgeBehavior.User.Name));
                        delegateElements.Add(new XElement(BadgeLogFirstName_Tog, badgeBehavior.User.FirstName));
                        delegateElements.Add(new XElement(BadgeLogAction_Tog, badgeBehavior.Action));
                        delegateElements.Add(new XElement(BadgeLogTimeStamp_Tog, badgeBehavior.TimeStamp));
                    }
                    delegates.Add(delegateElements);
                }
                catch (Exception e)
                {
                    logger.Error(e, e.Message);
                }
            }
        }

      
       

        /// <summary>
        /// Handler signatures that take the affected agenda item's id; the moved handler also takes
        /// the id of the related item.
        /// </summary>
        public delegate void AgendaItemLevelDownReturnHandler(int id);
        public delegate void AgendaItemLevelUpReturnHandler(int id);
        public delegate void AgendaItemMoveDownReturnHandler(int id);
        public delegate void AgendaItemMoveUpReturnHandler(int id);
        public delegate void AgendaItemMovedReturnHandler(int Id, int relatedItemId);
        public delegate void HideAgendaTypeHandler(string mode);
        public delegate void OverallSpeechTimeChangedHandler();






        private static readonly string downloadFolderGuid = "{374DE290-123F-4565-9164-39C4925E467B}";

        public void ChangeSeatSensitivityOffset(int seatNumber, int sensitivityOffset)
        {
            // The service call runs on a thread pool task that is not awaited, so the caller
            // returns at once. Exceptions, including a null opened meeting, are logged inside the
            // task and never reach the caller.
            Task.Run(() =>
            {
                try
                {
                    Service<IMeetingManagementService>.Use(service =>
                    {
                        // The service takes the meeting id as a string.
                        service.ChangeSeatSensitivity(ViewModel.MeetingData.OpenedMeeting.Id.ToString(), seatNumber, sensitivityOffset);

                    });
                }
                catch (Exception exception)
                {
                    logger.Error(exception, exception.Message);
                }
            });
        }

        public async Task AllocateMeetingUserOnSeat(int meetingId, int meetingUserId, int seatNumber)
        {
            try
            {
                if (OpenedMeeting != null && OpenedMeeting.Id == meetingId)
                {
                    // `SingleOrDefault` throws if two users share the id; the outer catch logs
                    // that exception.
                    MeetingUser meetinguser = OpenedMeeting?.MeetingUsers?.SingleOrDefault(o => o.Id == meetingUserId);

                    if (meetinguser == null)
                    {
                        logger.Debug("no meeting user found");
                        return;
                    }

                    // Only the operator and signage apps allocate seats, and only once the room's
                    // synoptic seat nodes exist; otherwise the call returns without changes.
                    if (ViewModel.AppMod == ApplicationMode.OperatorApp ||
                        ViewModel.AppMod == ApplicationMode.SignageApp)
                    {
                        if (ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null)
                        {
                            // Calls the overload that takes the resolved `MeetingUser`.
                            await AllocateMeetingUserOnSeat(meetinguser, seatNumber);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// There is no try/catch here, so exceptions reach the awaiting caller.
        /// </summary>
        public async Task AddMultipleMeetingUsersToMeeting(int meetingId, IEnumerable<MeetingUser> meetingUsers)
        {
            if (OpenedMeeting.Id == meetingId)
            {
                // `Where` runs lazily, so each check also sees users added earlier in this loop.
                // An id repeated within `meetingUsers`, or one already in the meeting, is added
                // only once.
                foreach (var o in meetingUsers.Where(o => !OpenedMeeting.MeetingUsers.Any(u => u.Id == o.Id)))
                {
                    // add to meetingusers of the meeting
                    OpenedMeeting.MeetingUsers.Add(o);

                    // add to meetinggroup of the meeting and also to the list of meetinggroups within the meetinguser
                    foreach (var mg in o.MeetingGroups)
                    {
                        // A group already in the meeting gets the user appended. An unknown group
                        // is added as the incoming object.
                        MeetingGroup meetingGroup = OpenedMeeting.MeetingGroups.FirstOrDefault(y => y.Id == mg.Id);
                        if (meetingGroup == null)
                        {
                            OpenedMeeting.MeetingGroups.Add(mg);

                        }
                        else
                        {
                            meetingGroup.MeetingUsers.Add(o);
                        }
                    }
                  
                    // Timers are updated one user at a time, each awaited before the next user is
                    // added.
                    await UpdateMeetingUserAdvancedTimer(o);
                }
            }
        }

        public async Task UpdateInstantAdvancedSpeechTimerAsync(int meetingId, bool isInstant)
        {
            if (OpenedMeeting?.Id == meetingId)
            {
                OpenedMeeting.UseInstantAdvancedSpeechTimer = isInstant;
                // The event is published after the flag is set, so handlers that read the meeting
                // see the new value.
                EventAggregatorUtility.GetInstance().Publish(new MeetingInstantSpeechTimerChanged() { MeetingId = meetingId, IsInstant = isInstant});
                
            }
        }

       
    }
}
