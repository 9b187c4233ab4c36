/*
 * Whether an adorner sits inside or outside its adorned element.
 */
namespace CoCon.Client.Framework.Components
{
    public enum AdornerPlacement
    {
        Inside,
        Outside
    }
}
