// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ActualValueImpl, BeamScanModeBase, CapProbeAlignments, CrossoverSettings, DutyCycle, ElectronBeamModeControlOffline.</summary>
    public interface IIsAvailable
    {
        bool IsAvailable { get; }
    }
}
