namespace Rendario.Applications.Common.Omp.Interface
{
    public enum CondenserMode
    {
        TwoLenses,
        ThreeLenses,
        StemMode,
        TemMode,
        CondenserMiniCondenser,
    }
}
