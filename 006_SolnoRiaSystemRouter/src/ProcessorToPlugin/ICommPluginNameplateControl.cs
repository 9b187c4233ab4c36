/*
 * Nameplate commands sent to a plugin, with unit and room variants for raw front and back bitmap
 * bytes, blanking plates and showing them.
 */
namespace SolnoRia.SystemRouter.ProcessorToPlugin
{
    public interface ICommPluginNameplateControl
    {
        void SetNameplateBitmaps(int unitId, bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack);
        void SetEmptyNameplate(int unitId, bool black);
        void ShowNameplateForRoom();
        void ShowNameplateForUnit(int unitId);
        void SetAllEmptyNameplate(bool black);
        void SetAllNameplateBitmaps(bool show, bool bothSide, byte[] bmpFront, byte[] bmpBack);
    }
}
