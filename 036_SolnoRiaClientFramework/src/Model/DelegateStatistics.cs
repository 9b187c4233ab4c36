/*
 * Tracks per-delegate statistics and proxy authorities on the users of the opened meeting.
 * Microphone requests, microphone activations and logins from the meeting data raise each user's
 * counters and last times; the microphone counters update only in the operator application.
 * Authority messages arrive through the shared event aggregator, to which the constructor
 * subscribes this instance. A registration attaches a delegate to the granting user, a deletion
 * detaches it, and an update does both in that order. Each authority handler returns early when no
 * meeting or user list is open, and it logs any exception instead of throwing.
 */
using Caliburn.Micro;
using SolnoRia.ClientFramework.Partial_extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services;
using SolnoRia.ClientFramework.Services.EventPublisher;
using SolnoRia.ClientFramework.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using MicrophoneSpeakBehavior = SolnoRia.DataAccess.MicrophoneSpeakBehavior;
using MicrophoneRequest = SolnoRia.DataAccess.MicrophoneRequest;

namespace SolnoRia.ClientFramework.Model
{
    using SolnoRia.ClientFramework.Service;
    public class DelegateStatistics : StatisticsBase, IHandle<AuthorityRegistered>, IHandle<AuthoritiesDeleted>, IHandle<AuthorityUpdated>, IHandle<AuthorityDeleted>
    {
        public DelegateStatistics(ClientViewModel viewModel) : base(viewModel)
        {
            EventAggregatorUtility.GetInstance().Subscribe(this);

            viewModel.MeetingData.MeetingUserLoginBehaviorEvent += MeetingUserLoginBehaviorChanged;
            viewModel.MeetingData.MeetingMicrophoneRequestEvent += MeetingData_MeetingMicrophoneRequestEvent;
            viewModel.MeetingData.MeetingMicrophoneSpeakBehaviorEvent += MeetingData_MeetingMicrophoneSpeakBehaviorEvent;
        }

        private void MeetingData_MeetingMicrophoneSpeakBehaviorEvent( int meetingId, MicrophoneSpeakBehavior behavior ) {
            if(ViewModel.AppMod != ApplicationMode.OperatorApp) return;
            if(behavior != null && behavior.MeetingUserId.HasValue && ViewModel.MeetingData.OpenedMeeting != null) {
                // Matched by meeting-user Id; activations by users not in the opened meeting are
                // ignored.
                MeetingUser user = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.FirstOrDefault( x => x.Id == behavior.MeetingUserId );
                if( user != null ) {
                    user.NrMicActivation++;
                    user.LastMicActiveTime = behavior.StartTime;
                }
            }
        }

        private void MeetingData_MeetingMicrophoneRequestEvent( int meetingId, MicrophoneRequest request ) {
            if( ViewModel.AppMod != ApplicationMode.OperatorApp) return;

            // Requests without a meeting user are ignored; the rest are matched with
            // SingleOrDefault, which throws if two users share the Id.
            if (request.MeetingUserId == null) return;
            MeetingUser user =
                ViewModel.MeetingData.OpenedMeeting.MeetingUsers.SingleOrDefault( x => x.Id == request.MeetingUserId);
            if (user != null)
            {
                user.NrMicRequest++;
                user.LastMicRequestTime = request.TimeStamp;
            }
        }

		private void MeetingUserLoginBehaviorChanged(int meetingUserId, DateTime timeStamp)
        {
            // Counts every login event for the user and keeps the last timestamp received, even if
            // an older event arrives later.
            MeetingUser user = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.FirstOrDefault(x=>x.Id == meetingUserId);
            if (user == null) return;
            user.NrLogin++;
            user.LastLoginTime = timeStamp;
        }

        // Event triggered when an authority has been registered
        public void Handle(AuthorityRegistered message)
        {
            try
            {
                if (ViewModel.MeetingData.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.MeetingUsers == null) return;
                SetAuthority(message.RegisteredContent);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private void SetAuthority(AuthorityInfo authority)
        {
            // get corresponding meeting user
            MeetingUser meetingUser = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.
                SingleOrDefault(user => user.UserId.ToString() == authority.DelegateFromId);
            // The granting user is matched by comparing its UserId text with DelegateFromId; a
            // grantor who is not in this meeting ends the call.
            if (meetingUser == null) return;
            // find delegate user
            User delegateUser = ViewModel.Delegate.GetDelegate(int.Parse(authority.DelegateToId));
            if (delegateUser == null) return;
            // A time-period authority applies regardless of meeting, and its end is shown as text;
            // a missing EndTime gives DateTime.MinValue, shown as "0001/01/01 00:00".
            if (authority.IsTimePeriod)
            {
                meetingUser.AuthorityDelegate = new AuthorityDelegate(authority.Id, delegateUser);
                meetingUser.AuthorityExpired = authority.EndTime.GetValueOrDefault().ToString("yyyy/MM/dd HH:mm");
                return;
            }
            // Otherwise the authority is meeting-bound: it applies only when its MeetingId text
            // matches this user's meeting, and "- -" is shown as its expiry.
            if (meetingUser.MeetingId.ToString() == authority.MeetingId)
            {
                meetingUser.AuthorityDelegate = new AuthorityDelegate(authority.Id, delegateUser);
                meetingUser.AuthorityExpired = "- -";
            }
        }

        public void Handle(AuthoritiesDeleted message)
        {
            //remove delegates
            try
            {
                if (ViewModel.MeetingData.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.MeetingUsers == null) return;
                // Each id is removed on its own, and ids that match no user are skipped; an
                // exception stops the rest of the loop.
                foreach (var deletedId in message.DeletedIds)
                {
                    RemoveMeetingDelegateAuthority(deletedId);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
           
        }
        public void Handle(AuthorityDeleted message)
        {
            try
            {
                if (ViewModel.MeetingData.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.MeetingUsers == null) return;
                RemoveMeetingDelegateAuthority(message.Id);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        // aux method to find the delegate member
        private void RemoveMeetingDelegateAuthority(string authorityId)
        {
            // get corresponding meeting user
            MeetingUser meetingUser = ViewModel.MeetingData.OpenedMeeting.MeetingUsers.
                SingleOrDefault(user => user.AuthorityDelegate!=null && user.AuthorityDelegate.Id == authorityId);
            //remove authority delegate
            if (meetingUser != null)
            {
                // At most one user may match; SingleOrDefault throws if two users hold the same
                // authority Id, and the calling handler logs it.
                meetingUser.AuthorityDelegate = null;
                // due to delegate is NULL there is no sense to Check AuthorityExpired
                meetingUser.AuthorityExpired = null;
            }
        }

        public void Handle(AuthorityUpdated message)
        {
            try
            {
                if (ViewModel.MeetingData.OpenedMeeting == null || ViewModel.MeetingData.OpenedMeeting.MeetingUsers == null) return;
                // Removing first matters: SetAuthority assigns only when its lookups succeed, so
                // without this step a changed grantor or a failed lookup would leave the old
                // delegate in place.
                RemoveMeetingDelegateAuthority(message.Id);
                // The updated fields are copied into a new AuthorityInfo so that registration and
                // update share one path; the Id comes from the message itself.
                SetAuthority(new AuthorityInfo
                {
                    Id = message.Id,
                    DelegateFromId = message.UpdatedAuthority.DelegateFromId,
                    DelegateToId = message.UpdatedAuthority.DelegateToId,
                    BadgeNumber = message.UpdatedAuthority.BadgeNumber,
                    StartTime = message.UpdatedAuthority.StartTime,
                    EndTime = message.UpdatedAuthority.EndTime,
                    IsTimePeriod = message.UpdatedAuthority.IsTimePeriod,
                    MeetingId = message.UpdatedAuthority.MeetingId,
                    Type = message.UpdatedAuthority.Type
                });
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }
    }
}
