// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ElectronOpticsAlignments.</summary>
    public interface IElectronOpticsAlignment
    {
        IElectronBeamMagnificationIndex MagnificationIndex { get; }
        IMagCorrAlignment MagCorr { get; }
        IAlignmentScanRotation ScanRotation { get; }
        IElectronBeamAutoRotationIsOn AutoRotationIsOn { get; }
        IMagCalSinglePointCorrections MagCalSinglePointCorrections { get; }
    }
}
