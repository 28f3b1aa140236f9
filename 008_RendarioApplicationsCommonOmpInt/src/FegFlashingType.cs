/*
 * Kinds of flashing: none, high, low or both temperatures; None is value zero.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum FegFlashingType
    {
        None,
        HighTemp,
        LowTemp,
        Both,
    }
}
