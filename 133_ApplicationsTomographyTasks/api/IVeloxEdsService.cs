// Added: a type that files of this assembly name; its members come with the files that use them, which are not built yet.
namespace Applications.SciencesAppsShared.VeloxEdsControl
{
    public interface IVeloxEdsService
    {
    }
}
