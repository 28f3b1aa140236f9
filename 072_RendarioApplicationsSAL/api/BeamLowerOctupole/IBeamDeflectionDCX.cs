// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.BeamLowerOctupole
{
    /// <summary>Implemented by BeamDeflectionDCX.</summary>
    public interface IBeamDeflectionDCX
    {
        Rendario.Common.Quantities.Length TargetValue { get; set; }
    }
}
