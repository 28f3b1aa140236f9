// Stand-in for the Visualizer library's video export service interface; the EPU-D user interface (052) only hands it on.
namespace Applications.SciencesAppsShared.Visualizer.Interfaces
{
    public interface IVideoExportService
    {
    }
}
