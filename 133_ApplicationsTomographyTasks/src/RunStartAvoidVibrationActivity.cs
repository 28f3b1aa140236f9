namespace Applications.Tomography.Tasks
{
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Tasks;
    using Rendario.SharedObjects;

    /// <summary>
    /// Activity that runs start avoid vibration
    /// </summary>
    public class RunStartAvoidVibrationActivity : ITask
    {
        /// <summary>
        /// Function calls the start avoid vibration on the vibration manager
        /// </summary>
        public void Execute()
        {
            var vibrationManager = OmpFactory.Instrument.VibrationManager;
            // When no vibration manager is available the step does nothing and does not wait.
            if (vibrationManager.IsAvailable)
            {
                // Start avoid vibration and wait
                vibrationManager.StartAvoidVibration();
                // Blocks until avoid vibration completes, so the next step starts on a settled
                // stage.
                vibrationManager.WaitForAvoidVibration();
            }
        }
    }
}
