/*
 * Clone returns the interface type, so callers must cast its result back.
 */
namespace SolnoRia.ClientFramework.Partial_extensions
{
    public interface IDeepClone
    {
        IDeepClone Clone();
    }
}
