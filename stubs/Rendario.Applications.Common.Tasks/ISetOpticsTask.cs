// Stand-in for ISetOpticsTask of the outside Rendario.Applications.Common.Tasks library: the task that sets the optics of
// a preset on the microscope, with the members its callers set.
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Tasks
{
    public interface ISetOpticsTask : ITask
    {
        Optics OpticsSettings { get; set; }

        bool NormalizeLenses { get; set; }

        bool ApplyCalibratedImageShift { get; set; }
    }
}
