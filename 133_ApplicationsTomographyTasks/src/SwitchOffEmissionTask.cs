/*
 * Turns the source emission off through the instrument interface and shows a message, but only
 * when its flag was set beforehand; with the flag false it does nothing.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public class SwitchOffEmissionTask : ControllableCompositeTask, ISwitchOffEmissionTask
    {

        public bool MustSwitchOffEmission { get; set; }
        protected override void OnExecute()
        {
            if (!MustSwitchOffEmission)
            {
                return;
            }

            OmpFactory.Instrument.Column.Source.Emission = false;
            ShowMessage(Resources.EmissionIsSwitchedOff);
        }
    }
}
