// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by Lut.</summary>
    public interface ILut
    {
        double DigitalGamma { get; set; }
        double DigitalGain { get; set; }
        double DigitalOffset { get; set; }
    }
}
