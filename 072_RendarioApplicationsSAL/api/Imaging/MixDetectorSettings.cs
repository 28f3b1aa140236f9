// Class of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>One detector of a mixed image: its weight in the mix and whether its signal is inverted.</summary>
    public class MixDetectorSettings
    {
        public Detector Detector { get; set; }

        public double Ratio { get; set; }

        public bool Inversion { get; set; }
    }
}
