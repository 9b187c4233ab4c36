/*
 * Holds a ManualResetEvent, created unsignaled, together with an object slot that starts out null.
 */
namespace UniCosPlugin.AudioHelper
{
    using System.Threading;

    public class ManualResetObject
    {
        public ManualResetEvent Event { get; set; }
        public object Object { get; set; }

        public ManualResetObject()
        {
            this.Event = new ManualResetEvent(false);
            this.Object = null;
        }
    }
}
