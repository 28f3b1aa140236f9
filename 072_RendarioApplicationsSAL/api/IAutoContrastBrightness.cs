// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;
using BeamType = Rendario.Common.Metadata.BeamType;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by AutoContrastBrightness.</summary>
    public interface IAutoContrastBrightness
    {
        bool IsRegionOfInterestAvailable(BeamType beamType);
        bool IsRegionOfInterestAvailable(BeamType beamType, int quadIndex);
        void Start(BeamType beamType);
        void Start(BeamType beamType, int quadIndex);
        void Start(BeamType beamType, Rectangle<Percent> regionOfInterest);
        void Start(BeamType beamType, Rectangle<Percent> regionOfInterest, int quadIndex);
        void Start(BeamType beam, int quadIndex, double blackTarget, double whiteTarget);
        void Start(BeamActionStartSettings startSettings);
        void Start(QuadSelectionRegionOfInterestBeamActionStartSettings startSettings);
        void Stop(BeamType beamType);
        void Stop(BeamType beamType, int quadIndex);
        IAutoContrastBrightnessSource GetAutoContrastBrightnessSource(BeamType beamType, int quadIndex);
    }
}
