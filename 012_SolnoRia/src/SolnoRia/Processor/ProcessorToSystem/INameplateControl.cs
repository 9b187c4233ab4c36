namespace SolnoRia.Processor.ProcessorToSystem
{
    /// <summary>
    /// Processor to system router: SystemManager (040) implements it; the processor (020) calls it.
    /// </summary>
    public interface INameplateControl
    {
        void SetAllEmptyNameplate(bool black);
        void SetAllNameplateBitmaps(bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack);
        void SetEmptyNameplate(int unitId, bool black);
        void SetNameplateBitmaps(int unitId, bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack);
        void ShowNameplateForRoom();
    }
}
