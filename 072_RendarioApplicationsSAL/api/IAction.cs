// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Threading;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ActionDefault, ObjectModelAction.</summary>
    public interface IAction
    {
        bool IsStartable { get; }
        void Start();
        Rendario.Applications.SAL.ActionState State();
    }
}
