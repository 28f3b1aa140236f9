// Added: written from its callers in this assembly and in the tomography infrastructure (the slot whose cartridge is on
// the stage, -1 when none, and its change).
namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces
{
    public interface ISampleLoaderStatusService
    {
        int SlotCartridgeOnStage { get; }

        event System.EventHandler<int> SlotCartridgeOnStageUpdated;
    }
}
