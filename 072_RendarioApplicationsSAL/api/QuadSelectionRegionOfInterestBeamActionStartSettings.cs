// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Starts an automatic beam function on one quad of the image, within a region of it (in percent of the image).</summary>
    public class QuadSelectionRegionOfInterestBeamActionStartSettings : BeamActionStartSettings
    {
        public int? QuadIndex { get; set; }

        public Rectangle<Percent>? RegionOfInterest { get; set; }
    }
}
