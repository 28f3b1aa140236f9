/*
 * Task contract holding a flag for whether emission must be switched off.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface ISwitchOffEmissionTask : ITask
    {
        bool MustSwitchOffEmission { get; set; }
    }
}
