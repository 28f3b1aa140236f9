/*
 * Carries one image with its file name and pixel size for a planar-orientation inference.
 */
namespace MLWS.Models
{
    /// <summary>
    /// A planar-orientation inference request.
    /// </summary>
    public class PlanarOrientationRequest : PlanarOrientation
    {
        public PlanarOrientationRequest(PlanarOrientation planarOrientation)
        {
        }

        public string FileName { get; set; }
        public string Image { get; set; }
        public float PixelSize { get; set; }
    }
}
