namespace SolnoRia.Processor.ProcessorToSystem
{
    /// <summary>
    /// Processor to system router: SystemManager (040) implements it; the processor (020) calls it.
    /// </summary>
    public interface ISetInteractiveControl
    {
        void DisableDelegateScreen(bool isDisabled);
    }
}
