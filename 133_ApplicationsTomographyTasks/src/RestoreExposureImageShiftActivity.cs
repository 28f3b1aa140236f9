/*
 * Restores a cached exposure image shift on the low-dose server. Execute writes the activity
 * data's exposure reference shift buffer as the reference image shift, then reads the resulting
 * image shift back and logs it.
 */
namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Tasks;

    using Applications.Tomography.Tasks.Data;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Drawing;

    /// <summary>
    /// Activity that is apply image shift exposure cache to LDC
    /// </summary>
    public class RestoreExposureImageShiftActivity : ITask
    {
        private readonly ITomoActivityData _activityData;
        private readonly ITomoActivityServices _activityServices;

        private static readonly ILogMessage _log = new LogMessage("Tomography.Tasks", typeof(RestoreExposureImageShiftActivity));

        public RestoreExposureImageShiftActivity(ITomoActivityData activityData, ITomoActivityServices activityServices)
        {
            _activityData = activityData;
            _activityServices = activityServices;
        }

        public void Execute()
        {
            _activityServices.LowDoseServer.SetReferenceImageShift(this._activityData.ExposureReferenceShiftBuffer);
            // The value is read back after it is set, so the logged width and height are what the
            // server reports as applied, not the buffer contents.
            SizeD imageShiftReapplied = _activityServices.LowDoseServer.GetImageShift();
            _log.Developer2.Information(nameof(this.Execute), $"Image shift value re-applied ({imageShiftReapplied.Width},{imageShiftReapplied.Height})");
        }
    }
}
