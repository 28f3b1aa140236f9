// Stand-in for ReportingService of the outside Rendario.Applications.Common.Tasks library: hands a task's progress on to
// the status update service of the application.
using System;
using Rendario.Applications.Common.Services;

namespace Rendario.Applications.Common.Tasks
{
    public class ReportingService : IReportingService
    {
        private readonly IStatusUpdateService _statusUpdateService;

        public ReportingService(IStatusUpdateService statusUpdateService)
        {
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
        }

        public void ReportStatus(string message) => _statusUpdateService.ReportStatus(message);
    }
}
