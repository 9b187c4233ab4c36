/*
 * Two read-only flags: whether a screen shows a ribbon or needs central-unit connection.
 */
namespace CoCon.Client.Framework.Caliburn.Shell
{
    public interface IMainScreen
    {
        bool HasRibbon { get; }
        bool NeedsCentralUnitConnection { get; }
    }
}
