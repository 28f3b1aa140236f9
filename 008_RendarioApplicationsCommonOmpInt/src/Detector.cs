namespace Rendario.Applications.Common.Omp.Interface
{
    public enum Detector
    {
        FluCam,
        BFS,
        Df2,
        Haadf,
        EdxTaskWave,
        Ceta,
        BF,
        Df4,
        Inline,
        EnergyFilter,
        DfS,
        BgaCamera,
        WideAngle,
    }
}
