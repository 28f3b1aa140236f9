// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by TiltCorrection.</summary>
    public interface IIonTiltCorrection
    {
        ITiltCorrectionIsOn TiltCorrectionIsOn { get; }
    }
}
