/*
 * Holds a preview's images, set once by the constructor. The list is stored as given, without
 * copying it or checking either argument for null.
 */
using System.Collections.Generic;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    public class PreviewMicroscopeImageSet : IPreviewMicroscopeImageSet
    {
        public PreviewMicroscopeImageSet(MicroscopeImage integratedImage, IReadOnlyList<MicroscopeImage> intermediateImages)
        {
            IntegratedImage = integratedImage;
            IntermediateImages = intermediateImages;
        }

        public MicroscopeImage IntegratedImage { get; }

        public IReadOnlyList<MicroscopeImage> IntermediateImages { get; }
    }
}
