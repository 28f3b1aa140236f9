// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamScanStrategy.</summary>
    public interface IBeamScanStrategy
    {
        ILineIntegration LineIntegration { get; }
        IScanInterlacing ScanInterlacing { get; }
    }
}
