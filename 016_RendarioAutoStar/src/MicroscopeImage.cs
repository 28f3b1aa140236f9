/*
 * Bundles a raw image with its metadata; the constructor sets both once and the read-only
 * properties hand them back unchanged.
 */
using Rendario.Common.Metadata.Interfaces;
using Rendario.Imaging;

namespace Rendario.AutoStar
{
    public class MicroscopeImage
    {
        private readonly RawImage rawImage;
        private readonly IMetadata metadata;

        /// <summary>
        /// Stores both arguments as given, with no checks; the fields are readonly, so only this
        /// constructor can set them.
        /// </summary>
        public MicroscopeImage(RawImage rawImage, IMetadata metadata)
        {
            this.rawImage = rawImage;
            this.metadata = metadata;
        }

        public RawImage RawImage
        {
            get { return rawImage; }
        }

        public IMetadata Metadata
        {
            get { return metadata; }
        }
    }
}
