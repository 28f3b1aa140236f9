using System.Drawing;

namespace MLWS.Interfaces
{
    /// <summary>
    /// An inference answer that may carry a segmentation and a key-point image, as base64 and decoded.
    /// </summary>
    public interface IImageData
    {
        string SegmentationImageBase64 { get; set; }

        string KeyPointImageBase64 { get; set; }

        Image SegmentationImage { get; set; }

        Image KeyPointImage { get; set; }
    }
}
