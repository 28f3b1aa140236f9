/*
 * First builder step: updating the sample collection returns the interface that creates slots.
 */
namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface IScreeningSlotBuilder
    {
        ICreateScreeningSlot UpdateSampleCollection();
    }
}
