// Added: the task that sets the optics of a preset on the microscope, written from its callers.
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    public interface ISetOpticsTask : ITask
    {
        Optics OpticsSettings { get; set; }
        bool NormalizeLenses { get; set; }
        bool ApplyCalibratedImageShift { get; set; }
    }
}
