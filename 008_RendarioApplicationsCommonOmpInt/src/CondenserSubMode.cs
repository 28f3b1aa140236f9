/*
 * Condenser sub-modes, among them focus settings and two dispersive dark-field modes; Defaulted is
 * value zero.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum CondenserSubMode
    {
        Defaulted,
        C3Focused,
        C2C3BothFocused,
        C2C3BothCalibrationZero,
        DispersiveHighDarkField,
        DispersiveLowDarkField,
    }
}
