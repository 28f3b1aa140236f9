// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamBlanking.</summary>
    public interface IBeamBlanking
    {
        event System.EventHandler<Rendario.EventArgs<bool>> ActualValueChanged;
    }
}
