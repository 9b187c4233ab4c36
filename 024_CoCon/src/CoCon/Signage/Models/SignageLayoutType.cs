/*
 * Two layout kinds; Template is 0 and so the default value.
 */
namespace CoCon.Signage.Models
{
	public enum SignageLayoutType
    {
        Template,
        Custom
    }
}
