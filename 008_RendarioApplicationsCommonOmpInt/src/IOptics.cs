namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The optics of the column.
    /// </summary>
    public interface IOptics
    {
        IIllumination Illumination { get; }

        IProjection Projection { get; }

        void GetImageShiftToBeamShiftConversionMatrix(out double xx, out double xy, out double yx, out double yy);
    }
}
