// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// Its implementations read their state in two forms (a State() method on the object model's actions, a
// State property on the access layer's own); no caller reads it through this interface, so it holds neither.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ActionDefault, ObjectModelAction.</summary>
    public interface IAction : IIsAvailable
    {
        bool IsStartable { get; }
        void Start();
    }
}
