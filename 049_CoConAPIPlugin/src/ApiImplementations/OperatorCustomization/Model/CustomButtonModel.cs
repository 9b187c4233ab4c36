/*
 * Carries one custom button's index, text, font and background colors and enabled flag for
 * GetCustomButtons output.
 */
namespace CoConAPIPlugin.ApiImplementations.OperatorCustomization.Model
{
    public class CustomButtonModel
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public string FontColorHex { get; set; }

        public string BackgroundColorHex { get; set; }

        public bool IsEnabled { get; set; }
    }
}
