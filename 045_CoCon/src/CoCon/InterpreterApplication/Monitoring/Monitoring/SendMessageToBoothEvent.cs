/*
 * Carries a booth number from monitoring to messaging for preselection.
 */
namespace CoCon.InterpreterApplication.Monitoring.Monitoring
{
    public class SendMessageToBoothEvent
    {
        public int Booth { get; set; }
    }
}
