/*
 * Second builder step: creating the slots returns the interface for the next step.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface ICreateScreeningSlot
    {
        IUpdateScreeningSlotStatus CreateScreeningSlots();
    }
}
