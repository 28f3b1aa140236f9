// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ValidationError: one setting that fails its check, and why.</summary>
    public interface IValidationError
    {
        string PropertyName { get; }

        string Message { get; }
    }
}
