// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by CoincidenceWD.</summary>
    public interface ICoincidenceWD
    {
        Rendario.Common.Quantities.Length ActualValue { get; }
        Rendario.Common.Quantities.Length TargetValue { get; set; }
    }
}
