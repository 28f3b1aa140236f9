/*
 * Names the microscope's detectors; Ceta, the first member, is the default value, and each later
 * member counts up by one.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The detectors of the microscope.
    /// </summary>
    public enum Detector
    {
        Ceta,
        FluCam,
        BgaCamera,
        EnergyFilter,
        BF,
        BFS,
        Df2,
        Df4,
        DfS,
        Haadf,
        WideAngle,
        Segment,
        Inline,
        EdxTaskWave
    }
}
