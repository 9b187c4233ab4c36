/*
 * Module subclass named "education" whose only operation, SetLed, hands a LedInfo to the base
 * Execute under the "set_led" key.
 */
using CoCon.Discussion.Data;
using CoCon.Framework.Connection;
using CoCon.Framework.Legacy;

namespace CoCon.Discussion
{
    public class EducationErsModule : ErsModule
    {
        private const string SET_LED = "set_led";

        protected override string Name
        {
            get
            {
                return "education";
            }
        }

        public EducationErsModule(IErsClient client, ISettingsProvider settingsProvider) : base(client, settingsProvider)
        {
        }

        public void SetLed(LedInfo ledInfo)
        {
            Execute(SET_LED, ledInfo);
        }
    }
}
