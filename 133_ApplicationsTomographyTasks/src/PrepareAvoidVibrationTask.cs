/*
 * Runs the instrument's vibration-avoidance sequence when its vibration manager reports itself
 * available, and does nothing otherwise.
 */
namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Omp.Interface.VibrationManagement;
    using Rendario.Applications.Common.Tasks;
    using Rendario.Applications.Common.Logging;

    public class PrepareAvoidVibrationTask : ITask
    {
        public void Execute()
        {
            if (OmpFactory.Instrument.VibrationManager.IsAvailable)
            {
                IVibrationManager vibrationManager = OmpFactory.Instrument.VibrationManager;

                // The order is fixed: vibration is allowed first, then each start call is paired
                // with its wait before the next phase begins.
                vibrationManager.AllowVibration();
                vibrationManager.StartPrepareToAvoidVibration();
                vibrationManager.WaitForPrepareToAvoidVibration();
                vibrationManager.StartAvoidVibration();
                vibrationManager.WaitForAvoidVibration();
            }
        }
    }
}
