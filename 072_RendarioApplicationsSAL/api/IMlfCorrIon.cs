// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Implemented by MlfCorrIon.</summary>
    public interface IMlfCorrIon
    {
        bool IsAvailable { get; }
        System.Windows.Point TargetValue { get; set; }
    }
}
