// Stand-in for IReportingService of the outside Rendario.Applications.Common.Tasks library: where a task reports its progress.
namespace Rendario.Applications.Common.Tasks
{
    public interface IReportingService
    {
        void ReportStatus(string message);
    }
}
