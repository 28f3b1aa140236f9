/*
 * Sets the low dose image shift for the current tilt angle from tracking data recorded per angle.
 * Execute first hands the current tilt angle and AngleToImageShiftDictionary to the closest-angle
 * task and runs it. It then reads the stored shift under the matched angle, sends it to
 * SetImageShift, and records that angle as the current holder prediction angle.
 */
using System.ComponentModel;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Tasks;
using Rendario.Drawing;

namespace Applications.Tomography.Tasks
{
  [Description("Apply Image Shift")]
  public class ApplyImageShiftActivity : ITask
  {
    private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof (ApplyImageShiftActivity));
    private readonly ITomoActivityData _tomoActivityData;
    private readonly ILowDoseServer _lowDoseServer;
    private readonly IFindClosestAngleInDictionaryTask<SizeD> _findClosestAngleInDictionaryTask;

    public ApplyImageShiftActivity(
      ITomoActivityData tomoActivityData,
      ILowDoseServer lowDoseServer,
      IFindClosestAngleInDictionaryTask<SizeD> findClosestAngleInDictionaryTask)
    {
      this._tomoActivityData = tomoActivityData;
      this._lowDoseServer = lowDoseServer;
      this._findClosestAngleInDictionaryTask = findClosestAngleInDictionaryTask;
    }

    public void Execute()
    {
      this.PrepareTask();
      this._findClosestAngleInDictionaryTask.Execute();
      this.CompleteTask();
    }

    private void PrepareTask()
    {
      this._findClosestAngleInDictionaryTask.CurrentAngle = this._tomoActivityData.TiltSchemeParameters.CurrentTiltAngle;
      // The task gets the same dictionary that CompleteTask indexes, so its ClosestAngle is
      // expected to be one of that dictionary's keys.
      this._findClosestAngleInDictionaryTask.DictionaryWithAngles = this._tomoActivityData.TrackingData.AngleToImageShiftDictionary;
    }

    private void CompleteTask()
    {
      double closestAngle = this._findClosestAngleInDictionaryTask.ClosestAngle;
      // The lookup is by exact key, so it relies on ClosestAngle having been taken from this
      // dictionary's keys rather than computed.
      SizeD refImageShift = this._tomoActivityData.TrackingData.AngleToImageShiftDictionary[closestAngle];
      ApplyImageShiftActivity._log.Developer2.Information("CompleteTask", this._tomoActivityData.TrackingData.PrintAngleToImageShiftDictionary() ?? "");
      ApplyImageShiftActivity._log.Developer2.Information("CompleteTask", string.Format("Current angle {0:F2}°", this._tomoActivityData.TiltSchemeParameters.CurrentTiltAngle) + string.Format(" is matched with the angle stored {0}°", closestAngle) + string.Format(" with its image shift value ({0:F5},{1:F5})", refImageShift.Width, refImageShift.Height));
      this._lowDoseServer.SetImageShift(refImageShift);
      // The matched angle is stored in radians after ToRadians, which treats the dictionary keys
      // and CurrentTiltAngle as degrees, as the ° in the log messages does too.
      this._tomoActivityData.TiltSchemeParameters.CurrentHolderPredictionAngleInRadians = closestAngle.ToRadians();
      ApplyImageShiftActivity._log.Developer1.Information("Execute", string.Format("Image shift value applied ({0:F5},{1:F5})", refImageShift.Width, refImageShift.Height));
    }
  }
}
