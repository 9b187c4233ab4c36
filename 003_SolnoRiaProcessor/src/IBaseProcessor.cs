/*
 * Contract giving each processor access to the shared global processor.
 */
namespace SolnoRia.Processor
{
    public interface IBaseProcessor
    {
        IGlobleProcessor Globle { get; }


    }
}
