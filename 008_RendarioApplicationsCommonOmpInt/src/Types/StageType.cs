/*
 * Stage types: StandAloneAutoLoader983 is zero, NitrogenCryoLoaderStage is one.
 */
namespace Rendario.Applications.Common.Omp.Interface.Types
{
    public enum StageType
    {
        StandAloneAutoLoader983,
        NitrogenCryoLoaderStage,
    }
}
