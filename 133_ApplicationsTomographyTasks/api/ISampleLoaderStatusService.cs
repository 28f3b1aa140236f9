// Added: written from its callers in this assembly.
namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces
{
    public interface ISampleLoaderStatusService
    {
    }
}
