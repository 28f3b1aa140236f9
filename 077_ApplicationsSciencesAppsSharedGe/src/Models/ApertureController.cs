using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models
{
    /// <summary>
    /// Swaps the C2 aperture to the largest circular one to raise beam current during activation,
    /// then puts the original back.
    /// </summary>
    public class ApertureController : IApertureController
    {
        private IAperture? originalC2Aperture;
        private SelectApertureTask? apertureSelectionTask;
        private readonly Rendario.Applications.Common.Services.IMicroscopeService microscopeService;
        private readonly Action<ITask> subTaskExecuter;
        private readonly Action<string> showMessage;
        private readonly LogMessage log = new LogMessage("GeneralTem.UserInterfaceWpf", typeof(ConditionPhasePlateTask));

        /// <summary>
        /// Constructor for aperture controller for manual PP activation and centering workflow.
        /// Has the tools required to exchange the C2 aperture to a larger one to increase beam current
        /// during PP activation.  C2 aperture is recovered at the end of PP workflow.
        /// </summary>
        /// <param name="microscopeService">Connection to SW interface of microscope</param>
        /// <param name="subTaskExecuter">Runs a background task that accesses enviroment services
        /// in a different thread</param>
        /// <param name="showMessage">Displays message to operator</param>
        public ApertureController(IMicroscopeService microscopeService,
                                  Action<ITask> subTaskExecuter,
                                  Action<string> showMessage)
        {
            this.microscopeService = microscopeService;
            this.subTaskExecuter = subTaskExecuter;
            this.showMessage = showMessage;
        }

        /// <summary>
        /// One task instance serves both the switch and the undo. Only ApertureName changes between
        /// runs.
        /// </summary>
        private SelectApertureTask C2ApertureSelectionTask
        {
            get
            {
                if (apertureSelectionTask is null)
                {
                    apertureSelectionTask = new SelectApertureTask(null) { ApertureMechanismId = ApertureMechanismId.C2 };
                }

                return apertureSelectionTask;
            }
        }

        public void OptionallySwitchCAperture()
        {
            IApertureMechanism c2Mech = microscopeService.GetApertureMechanism(ApertureMechanismId.C2);
            // Remembered so UndoOptionalSwitch2Aperture can restore it. Undo does nothing if the
            // switch never ran.
            originalC2Aperture = c2Mech.SelectedAperture;
            // Diameter is scaled by 1e6 for the log, e.g. 0.00005 is logged as 50.00.
            log.Developer2.Information("currentr C2 aperture is " + originalC2Aperture.Name + ", Diameter: {0:##0.00}.", originalC2Aperture.Diameter * 1e+6);
            IAperture newC2 = microscopeService.GetLargestCircularAperture(ApertureMechanismId.C2);
            log.Developer2.Information("largest circular C2 aperture is " + newC2.Name + ", Diameter: {0:##0.00}.", newC2.Diameter * 1e+6);
            // The accelerate factor is the area ratio, the square of the diameter ratio. For
            // example, 50 to 150 gives 3, and squared gives 9.
            double lensChange = newC2.Diameter / originalC2Aperture.Diameter;
            double accelerateConditionByChange = lensChange * lensChange;
            showMessage(String.Format("Switching apertures: Accelerate factor {0:#0.##}", accelerateConditionByChange));
            C2ApertureSelectionTask.ApertureName = newC2.Name;
            subTaskExecuter(C2ApertureSelectionTask);
        }

        public void UndoOptionalSwitch2Aperture()
        {
            // Without a prior switch there is nothing to restore, so no aperture is moved.
            if (originalC2Aperture != null)
            {
                showMessage("Re-inserting C2 aperture " + originalC2Aperture.Name);
                C2ApertureSelectionTask.ApertureName = originalC2Aperture.Name;
                subTaskExecuter(C2ApertureSelectionTask);
            }

        }
    }
}
