/*
 * Carries one custom label's index, text and font color for GetCustomLabels output.
 */
namespace CoConAPIPlugin.ApiImplementations.OperatorCustomization.Model
{
    public class CustomLabelModel
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public string FontColorHex { get; set; }
    }
}
