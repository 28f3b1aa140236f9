// Delegates of the microscope access layer that no part holds: how drift-corrected milling lets its caller
// measure each rescan image and fit the drift coefficients (the engine has a default for both).
using System.Windows;

namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>Measures the drift shown by a rescan image, in image pixels.</summary>
    public delegate Point RescanImageUpdate(DcmRescanData data);

    /// <summary>Fits the drift prediction coefficients to the newest measured drift.</summary>
    public delegate DcmDriftCoefficientsData DriftCoefficientsUpdate(DcmDriftCoefficientParameters coefficientParameters);
}
