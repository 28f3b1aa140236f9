// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by MagCalSinglePointCorrections.</summary>
    public interface IMagCalSinglePointCorrections
    {
        void ApplyMagCalCorrections();
        IMagnificationSinglePointCorrection Magnification { get; }
        ISinglePointMagnificationIsOn IsOn { get; }
        IOrthogonalitySinglePointCorrection Orthogonality { get; }
        IScanRotationSinglePointCorrection ScanRotation { get; }
    }
}
