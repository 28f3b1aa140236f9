// Added: written from its callers in this assembly.
namespace Applications.SciencesAppsShared.Tasks
{
    public interface ITiltSeriesPostProcessor
    {
    }
}
