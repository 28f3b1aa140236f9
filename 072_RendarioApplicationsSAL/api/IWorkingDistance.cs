// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by WorkingDistance.</summary>
    public interface IWorkingDistance
    {
        Rendario.Common.Quantities.Length TargetValue { get; set; }
    }
}
