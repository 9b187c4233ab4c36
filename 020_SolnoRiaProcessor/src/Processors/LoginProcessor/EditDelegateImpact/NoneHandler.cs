/*
 * A DelegateIdentificationChangedHandler whose Handle intentionally does nothing. It stands in
 * wherever a handler is required but no seat action should follow.
 */
namespace SolnoRia.Processor.Processors.LoginProcessor.EditDelegateImpact
{
    public class NoneHandler : DelegateIdentificationChangedHandler
    {
        public NoneHandler(DataDealer dealer, int meetingDelegateId) : base(dealer, meetingDelegateId)
        {
            
        }

        public override void Handle()
        {
            //Do nothing
        }
    }
}
