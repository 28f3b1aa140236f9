using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    /// <summary>
    /// This activity allows the stage vibration, when the vibration manager is available.
    /// </summary>
    public class AllowVibrationActivity : ITask
    {
        public void Execute()
        {
            // The vibration manager is only called when it reports itself available; otherwise
            // this activity does nothing.
            if (OmpFactory.Instrument.VibrationManager.IsAvailable)
            {
                OmpFactory.Instrument.VibrationManager.AllowVibration();
            }
        }
    }
}
