/*
 * Handles intermediate frames. Prepare takes sub-frame parameters, Start and Finish are separate
 * calls, and GetIntermediateImages returns a raw image set. Frame time, storage folder, enabling
 * and a maximum count are settable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IFalconFramesManager
    {
        void Finish();
        double FrameTime { get; set; }
        IFalconRawImageSet GetIntermediateImages();
        int MaxIntermediateImages { get; set; }
        void Prepare(ISubFrameParams subFrameParams);
        void Start();
        string StorageFolder { get; set; }
        bool IntermediateImagesEnabled { get; set; }
        void StoreIntermediateImagesDefinitions(ISubFrameParams subFrameParams);
    }
}
