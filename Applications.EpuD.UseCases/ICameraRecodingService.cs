namespace Applications.EpuD.UseCases.Interfaces
{
    using Rendario.Imaging;

    /// <summary>
    ///     Tells how a camera image is coded.
    /// </summary>
    public interface ICameraRecodingService
    {
        bool IsUInt16(RawImage rawImage);
    }
}
