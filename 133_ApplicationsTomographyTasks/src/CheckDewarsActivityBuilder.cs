/*
 * Builds the fill task with a ReportingService that wraps the same status update service the
 * activity uses, so messages from both reach one status channel.
 */
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class CheckDewarsActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildTask()
    {
      return new FillDewarsTask()
      {
        ReportingService = new ReportingService(this.TomoActivityServices.StatusUpdateService)
      };
    }

    public override ITask BuildActivity(ITask task)
    {
      return new CheckDewarsActivity(task as FillDewarsTask, this.TomoActivityServices.StatusUpdateService);
    }
  }
}
