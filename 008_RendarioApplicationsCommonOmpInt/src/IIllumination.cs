using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The illumination system of the column.
    /// </summary>
    public interface IIllumination
    {
        ProbeMode ProbeMode { get; set; }

        uint SpotSizeIndex { get; set; }

        double Intensity { get; set; }

        double IlluminatedAreaDiameter { get; set; }

        CondenserMode CondenserMode { get; }

        bool SupportsBeamDiameterFromIntensity { get; }

        double GetApertureSize(ApertureMechanismId id);

        double GetBeamDiameterFromIntensity(Optics opticsSettings);
    }
}
