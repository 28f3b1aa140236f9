/*
 * Carries one image with its file name, pixel size and anchor threshold for a lamella-pose
 * inference.
 */
namespace MLWS.Models
{
    /// <summary>
    /// A lamella-pose inference request.
    /// </summary>
    public class LamellaPoseRequestDto
    {
        public string FileName { get; set; }
        public string Image { get; set; }
        public float PixelSize { get; set; }
        public uint AnchorThreshold { get; set; }
    }
}
