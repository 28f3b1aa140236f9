// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.SpecimenCurrent
{
    /// <summary>Implemented by SpecimenCurrentValue.</summary>
    public interface ISpecimenCurrentValue
    {
    }
}
