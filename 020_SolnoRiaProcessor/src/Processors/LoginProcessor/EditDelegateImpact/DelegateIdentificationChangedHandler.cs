/*
 * Base class for handlers that react to a change in a delegate's identification data. It stores
 * the DataDealer and the meeting delegate id that each subclass's Handle uses to find and act on
 * the delegate's seat.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.Processors.LoginProcessor.EditDelegateImpact
{
    public abstract class DelegateIdentificationChangedHandler
    {
        protected DataDealer Dealer;
        protected int MeetingDelegateId;

        public abstract void Handle();

        protected DelegateIdentificationChangedHandler(DataDealer dealer, int meetingDelegateId)
        {
            Dealer = dealer;
            MeetingDelegateId = meetingDelegateId;
        }
    }
}
