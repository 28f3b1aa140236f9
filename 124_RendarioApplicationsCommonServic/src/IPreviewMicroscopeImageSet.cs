using System.Collections.Generic;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The images of a fractionated preview: the integrated image and the intermediate images it was summed from.
    /// </summary>
    public interface IPreviewMicroscopeImageSet
    {
        MicroscopeImage IntegratedImage { get; }

        IReadOnlyList<MicroscopeImage> IntermediateImages { get; }
    }
}
