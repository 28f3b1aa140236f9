// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by MagCalCorrectionsTable.</summary>
    public interface IMagCalCorrectionsTable
    {
        bool IsMagCalCorrectionDataAvailable();
        Alignments.MagCalCorrectionValues GetMagCalCorrectionValues(Alignments.MagCalConditions conditions);
    }
}
