/*
 * Holds the dealer and login type for derived authentications and offers the checks and
 * notifications they reuse: vote eligibility, wrong-credential publishing and forwarding of status
 * changes.
 */
using System.Linq;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication
{
    public abstract class BaseAuthentication
    {
        protected readonly DataDealer Dealer;
        protected readonly LoginAuthenticationType AuthenticationType;

        public BaseAuthentication(DataDealer dealer, LoginAuthenticationType authenticationType)
        {
            Dealer = dealer;
            AuthenticationType = authenticationType;
        }

        /// <summary>
        /// True only while a vote is ongoing, has not been stopped by the operator as hung, and the
        /// meeting user is not yet authorized. With no authorized users All is true, so for example
        /// id 7 passes when the list is empty.
        /// </summary>
        protected bool CanDelegateParticipateInVoteSession(int meetingDelegateId)
        {
            return Dealer.VotingManager.IsVotingOngoing &&
                   !Dealer.VotingManager.StopHungVotingByOperator &&
                   Dealer.LoginData.AuthorizedMeetingUsersInMeeting.All(md => md.Id != meetingDelegateId);
        }

        protected void PublishWrongCredentialToClient(int seatNumber, LoginAuthenticationType type, string badgeNumber = "")
        {
            Dealer.NotifyToClients.SeatingWrongCredential(seatNumber, type, badgeNumber);
        }

        protected void NotifyMeetingDelegateStatusChanged(MeetingUser meetingDelegate, Meetings.Domain.MeetingSeat seat)
        {
            Dealer.LoginManagement.NotifyMeetingDelegateStatusChanged(meetingDelegate, seat);
        }
    }
}
