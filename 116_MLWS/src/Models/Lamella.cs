/*
 * Carries one image with its inference settings and the name of the model to apply.
 */
namespace MLWS.Models
{
    /// <summary>
    /// An image inference request.
    /// </summary>
    public class Lamella
    {
        public string FileName { get; set; }
        public string Image { get; set; }
        public float PixelSize { get; set; }
        public uint AnchorThreshold { get; set; }
        public string Direction { get; set; }
        /// <summary>
        /// Nullable, so no value (null) differs from 0; RefineRange works the same way.
        /// </summary>
        public float? Rotation { get; set; }
        public FeatureThresholds FeatureThresholds { get; set; }
        public float? RefineRange { get; set; }
        public string ModelName { get; set; }
    }
}
