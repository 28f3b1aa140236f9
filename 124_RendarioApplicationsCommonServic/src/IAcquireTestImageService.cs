using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Acquires the test images of the application's tasks.
    /// </summary>
    public interface IAcquireTestImageService
    {
        /// <summary>
        /// The image lists that the test images come from, one for each image description.
        /// </summary>
        IMultiplexedImageListIterator Iterator { get; }

        event EventHandler<TestImageEventArgs> AcquiringImage;

        MicroscopeImage AcquireImage(Acquisition settings, object imageDescription, IImageStorageParameters imageStorageParameters);

        IEnumerable<MicroscopeImage> AcquireFalconFrames(Acquisition settings, object imageDescription, int numberOfFrames);

        MicroscopeImage AcquireStemImage(ScanSettings settings, object imageDescription);

        string GetSimulatedFractionsDirectory();

        T GetSimulatedInfo<T>(MicroscopeImage image, string key);
    }
}
