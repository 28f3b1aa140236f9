// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Implemented by SpecimenOffset.</summary>
    public interface ISpecimenOffset
    {
    }
}
