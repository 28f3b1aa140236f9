// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using BeamType = Rendario.Common.Metadata.BeamType;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by AutoContrastBrightness: the members it marks as this interface's, and the start that
    /// auto contrast/brightness runs by.</summary>
    public interface IAutoContrastBrightness
    {
        bool IsRegionOfInterestAvailable(BeamType beamType);
        bool IsRegionOfInterestAvailable(BeamType beamType, int quadIndex);
        void Start(BeamType beamType);
        IAutoContrastBrightnessSource GetAutoContrastBrightnessSource(BeamType beamType, int quadIndex);
    }
}
