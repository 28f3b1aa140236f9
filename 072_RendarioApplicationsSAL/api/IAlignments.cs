// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Implemented by AlignmentsFunctionGroup.</summary>
    public interface IAlignments
    {
        ICutEdgeCalibration CutEdgeCalibration { get; }
        IElectronOpticsAlignment ElectronOpticsAlignment { get; }
        IIonOpticsAlignments IonOpticsAlignments { get; }
        IMagCalCorrectionsTable MagCalCorrectionsTable { get; }
    }
}
