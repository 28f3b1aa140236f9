/*
 * Builds the check task with the services' directory helper and an IDataContractToXml of
 * IHolderCalibration resolved from the Unity container via ServiceProvider, then wraps it with the
 * activity data and status service.
 */
using Applications.Tomography.BusinessLogic.DmIO;
using Applications.Tomography.Datamodel;
using Applications.Tomography.Datamodel.HolderCalibration;
using Rendario.Applications.Common.Tasks;
using Microsoft.Practices.Unity;

namespace Applications.Tomography.Tasks
{
  public class CheckForHolderCalibrationFileActivityBuilder : ActivityBuilderBase
  {
    public override ITask BuildTask()
    {
      // The serializer is resolved anew each time BuildTask is called.
      return (ITask) new CheckForHolderCalibrationFileTask((IDirectoryHelper) this.TomoActivityServices.DirectoryHelper, this.ServiceProvider.Resolve<IDataContractToXml<IHolderCalibration>>());
    }

    public override ITask BuildActivity(ITask task)
    {
      return (ITask) new CheckForHolderCalibrationFileActivity(this.TomoActivityData, this.TomoActivityServices.StatusUpdateService, task as ICheckForHolderCalibrationFileTask);
    }
  }
}
