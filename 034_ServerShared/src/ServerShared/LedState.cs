/*
 * Describes one LED's name, blink mode and color. Only the constructor sets them, because the
 * setters are private.
 */
namespace ServerShared
{
    public class LedState
    {
        public LedName LedName { get; private set; }
        public LedBlink LedBlink { get; private set; }
        public LedColor LedColor { get; private set; }

        public LedState(LedName ledName, LedBlink ledBlink, LedColor ledColor)
        {
            LedName = ledName;
            LedBlink = ledBlink;
            LedColor = ledColor;
        }
    }
}
