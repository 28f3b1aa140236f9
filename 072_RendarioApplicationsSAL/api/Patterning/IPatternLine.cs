// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Patterning
{
    public interface IPatternLine : IPattern
    {
        Rendario.Common.Quantities.Time TotalTime { get; set; }
    }
}
