/*
 * Snapshots the low dose server's current reference image shift into ExposureReferenceShiftBuffer,
 * overwriting any earlier value. It uses no task and reads the services only when Execute runs.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
  public class BufferExposureImageShiftActivity : ITask
  {
    private readonly ITomoActivityData _activityData;
    private readonly ITomoActivityServices _activityServices;

    public BufferExposureImageShiftActivity(
      ITomoActivityData activityData,
      ITomoActivityServices activityServices)
    {
      this._activityData = activityData;
      this._activityServices = activityServices;
    }

    public void Execute()
    {
      this._activityData.ExposureReferenceShiftBuffer = this._activityServices.LowDoseServer.GetReferenceImageShift();
    }
  }
}
