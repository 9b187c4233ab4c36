/*
 * Two-state marker; Running is 0 and so the default value.
 */
namespace SolnoRia.ClientFramework.Model
{
    public enum TimeStampState
    {
        Running,
        Complete
    }
}
