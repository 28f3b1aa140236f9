// Added: written from its callers in this assembly.
namespace Applications.SciencesAppsShared.VeloxEdsControl
{
    public interface IVeloxEdsService
    {
    }
}
