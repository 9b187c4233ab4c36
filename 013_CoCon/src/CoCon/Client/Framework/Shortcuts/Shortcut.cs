/*
 * Names two shortcut key combinations, each pinned to an explicit integer value.
 */
namespace CoCon.Client.Framework.Shortcuts
{
    public enum Shortcut
    {
        /// <summary>
        /// Casting these members to int yields exactly these numbers, not 0 and 1.
        /// </summary>
        CTRL_N = 569,
        CTRL_S = 574,
    }
}
