// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the class that implements it, as the files there name the object model's interface of the same name in full.
namespace Rendario.Applications.SAL.Patterning
{
    public interface IPatternCircle : IPattern
    {
        PatternFillStyle FillStyle { get; set; }
        Rendario.Common.Quantities.Time TotalTime { get; set; }
    }
}
