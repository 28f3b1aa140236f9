/*
 * Lets acquisition code report a new status for a slot number, or a progress value with an atlas
 * image.
 */
using Applications.SciencesAppsShared.GridAtlas.Persistence.Screening;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.Service.Screening.Interfaces
{
    public interface IAcquisitionStatusUpdater
    {
        void UpdateAcquisitionStatus(int slotNumber, AtlasAcquisitionStatus atlasAcquisitionStatus);
        void UpdateAcquisitionProgress(int slotNumber, int progress, MicroscopeImage atlasImage);
    }
}
