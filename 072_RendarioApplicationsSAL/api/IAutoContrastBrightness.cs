// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using BeamType = Rendario.Common.Metadata.BeamType;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by AutoContrastBrightness.</summary>
    public interface IAutoContrastBrightness
    {
        void Start(BeamType beamType);
    }
}
