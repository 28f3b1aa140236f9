// Added: the kinds of template area of a position, written from their callers.
namespace Applications.SciencesAppsShared.InfrastructureWpf.Utils
{
    public enum TemplateAreaTypeCommon
    {
        Tracking,
        Focus,
        Exposure,
        Condition
    }
}
