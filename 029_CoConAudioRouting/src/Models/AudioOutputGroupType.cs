/*
 * Output group kinds; numeric values follow declaration order, Floor being 0.
 */
namespace CoCon.AudioRouting.Models
{
    public enum AudioOutputGroupType
    {
        Floor,
        Language,
        User
    }
}
