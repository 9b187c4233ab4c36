/*
 * Two screen orientations; Landscape is member 0, the enum's default value.
 */
namespace CoCon.Signage.Models
{
	public enum ScreenOrientation
    {
        Landscape,
        Portrait
    }
}
