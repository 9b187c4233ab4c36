/*
 * Lists requested button states; SetCustomButtonState uses None as the parse fallback and rejects
 * it.
 */
using System.ComponentModel;

namespace CoConAPIPlugin.ApiImplementations.OperatorCustomization.Model
{
    public enum CustomButtonState
    {
        [Description("none")]
        None,

        [Description("enable")]
        Enable,

        [Description("disable")]
        Disable
    }
}
