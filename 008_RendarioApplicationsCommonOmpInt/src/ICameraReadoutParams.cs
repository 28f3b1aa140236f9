namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The readout settings of a camera: area, binning and frame rate.
    /// </summary>
    public interface ICameraReadoutParams
    {
    }
}
