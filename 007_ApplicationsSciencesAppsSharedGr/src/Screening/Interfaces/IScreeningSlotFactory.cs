/*
 * Creates slots of each kind: autoloader and non-autoloader slots take a slot number, and the
 * single-acquisition slot takes none.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface IScreeningSlotFactory
    {
        IScreeningSlot CreateAutoloaderScreeningSlot(int slotNumber);
        IScreeningSlot CreateNonAutoloaderScreeningSlot(int slotNumber);
        IScreeningSlot CreateSingleAcquisitionSlot();
    }
}
