using Rendario.Common.Metadata.Interfaces;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// An acquired image with its metadata.
    /// </summary>
    public class RawImageResult
    {
        public RawImageResult(RawImage rawImage, IRawImageSet intermediateImages, IMetadata metadata, IMetadataConverterHelper metadataConverterHelper)
        {
            RawImage = rawImage;
            IntermediateImages = intermediateImages;
            Metadata = metadata;
            MetadataConverterHelper = metadataConverterHelper;
        }

        public RawImage RawImage { get; }

        /// <summary>
        /// The fractions of the acquisition, or null when it has none.
        /// </summary>
        public IRawImageSet IntermediateImages { get; }

        public IMetadata Metadata { get; }

        public IMetadataConverterHelper MetadataConverterHelper { get; }
    }
}
