// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ActualValueDefault, ActualValueImpl, ActualValueWritableDefault, OMObjectIsWaferClampClosed, SpecimenShape, SpecimenSize.</summary>
    public interface IActualValue<T>
    {
        T ActualValue { get; }
    }
}
