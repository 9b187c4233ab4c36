namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to system router: SystemManager (040) implements it; the processor (020) calls it.
    /// No caller reaches a member through it.
    /// </summary>
    public interface ISetChairmanServiceControl
    {
    }
}
