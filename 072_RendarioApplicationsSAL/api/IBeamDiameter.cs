// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamDiameter.</summary>
    public interface IBeamDiameter
    {
        bool IsAvailable { get; }
        Length ActualValue { get; set; }
    }
}
