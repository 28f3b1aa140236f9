// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageAcquisitionAdornedBitmapSource, ImageAcquisitionAdornedImage, ImageAcquisitionAdornedImageStreamSource, ImageAcquisitionBitmap.</summary>
    public interface IImageMetaDataProvider
    {
        Rendario.Imaging.Memento GetCurrentImageContext();
        string GetCurrentImageContextAsIni();
    }
}
