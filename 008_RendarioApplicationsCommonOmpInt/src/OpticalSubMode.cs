namespace Rendario.Applications.Common.Omp.Interface
{
    public enum OpticalSubMode
    {
        LowMagnification,
        SmallAngle,
        Mh,
    }
}
