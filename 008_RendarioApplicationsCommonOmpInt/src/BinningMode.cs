/*
 * Binning modes; Normal is the only member and so the default.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum BinningMode
    {
        Normal,
    }
}
