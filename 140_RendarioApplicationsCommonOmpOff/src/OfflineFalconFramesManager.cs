/*
 * Simulates intermediate-image acquisition for Falcon cameras. FakeAcquireIntermediateImages
 * builds a fake image set sized from the dose-fraction count and the readout area, and
 * GetIntermediateImages returns that set, or null before the first fake acquisition. Storage
 * folder, image cap and frame time are plain settable values seeded by the constructor.
 */
using System;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFalconFramesManager : IFalconFramesManager
    {
        public OfflineFalconFramesManager()
        {
            StorageFolder = @"C:\some where on your drive";
            MaxIntermediateImages = 40;
            FrameTime = 0.055;
        }

        private FakeFalconIntermediateImages FalconIntermediateImages { get; set; }

        public void Finish()
        {
        }

        public double FrameTime { get; set; }

        public IFalconRawImageSet GetIntermediateImages()
        {
            return FalconIntermediateImages;
        }

        public int MaxIntermediateImages { get; set; }

        public void Prepare(ISubFrameParams subFrameParams)
        {
        }

        /// <summary>
        /// Throws NotSupportedException when acqParams is not IFalconAcqParams, null included. Each
        /// call replaces the previous set, so 5 dose fractions and a 4096x4096 readout area
        /// construct the set with 5 and that size.
        /// </summary>
        internal void FakeAcquireIntermediateImages(ICameraAcqParams acqParams)
        {
            var falconAcqParams = acqParams as IFalconAcqParams;
            if (falconAcqParams == null)
                throw new NotSupportedException("Only for Falcon");
            var numberOfFractions = falconAcqParams.SubFrameParams.DoseFractions.Count();
            Size areaSize = acqParams.Readout.Area.Size;
            FalconIntermediateImages = new FakeFalconIntermediateImages(numberOfFractions, areaSize);
        }

        public void Start()
        {
        }

        public string StorageFolder { get; set; }

        public bool IntermediateImagesEnabled { get; set; }

        public void StoreIntermediateImagesDefinitions(ISubFrameParams subFrameParams)
        {
        }
    }
}
