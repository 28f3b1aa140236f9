// Stand-in for IAutoZeroLossTask of the outside Rendario.Applications.AutoFunctions.BusinessLogic task library: the task
// that tunes the energy filter's zero-loss peak under the acquisition settings it is given.
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Rendario.Applications.AutoFunctions.BusinessLogic.Tasks
{
    public interface IAutoZeroLossTask : ITask
    {
        Acquisition AcquisitionSettings { get; set; }
    }
}
