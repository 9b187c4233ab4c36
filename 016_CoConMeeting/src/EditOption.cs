/*
 * Internal enum of edit scopes: none, only untreated items, or all except lectures.
 */
namespace CoCon.Meeting
{
    internal enum EditOption
    {
        None,
        OnlyNotTreated,
        AllExceptLecture
    }
}
