// Stand-in for the auto zero loss task of the outside Rendario.Applications.AutoFunctions.BusinessLogic task library.
// Tuning the zero-loss peak into the energy filter's slit is a run of the filter, a device that is not rebuilt here:
// the plain stand-in keeps the settings it is given and tunes nothing.
using Rendario.SharedObjects;

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks
{
    public class AutoZeroLossTask : IAutoZeroLossTask
    {
        public Acquisition AcquisitionSettings { get; set; }

        public string Description { get; set; }

        public void Execute()
        {
        }
    }
}
