// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.ExtendedControl
{
    /// <summary>Implemented by ExtendedControlGroup.</summary>
    public interface IExtendedControl
    {
        IBeamLowerOctupole BeamLowerOctupole { get; }
    }
}
