/*
 * Condenser lens systems; TwoLens, the first member, is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum CondenserLensSystem
    {
        TwoLens,
        Unsupported,
        ThreeCondenserLenses,
    }
}
