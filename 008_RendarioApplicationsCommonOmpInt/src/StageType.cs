namespace Rendario.Applications.Common.Omp.Interface
{
    public enum StageType
    {
        StandAloneAutoLoader983,
        NitrogenCryoLoaderStage,
    }
}
