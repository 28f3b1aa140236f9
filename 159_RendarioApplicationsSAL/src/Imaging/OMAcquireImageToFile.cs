/*
 * Wraps an object-model image acquisition object so callers can start a full or partial
 * acquisition written to files, and abort it. The three constructors only pass through to the
 * base, which resolves the underlying object. Each call casts that object to the interface it
 * needs.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMAcquireImageToFile : ObjectModelObject
    {
        private IAcquireImage AcquireImage
        {
            get { return (IAcquireImage)OMObject; }
        }

        public OMAcquireImageToFile(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }

        public OMAcquireImageToFile(RendarioObjectmodelObject objectModel, string objectName)
            : base(objectModel, objectName) { }

        public OMAcquireImageToFile(object objectModelObject, string objectName)
            : base(objectModelObject, objectName) { }

        /// <summary>
        /// This is issued as an asynchronous call, so it returns without waiting for the files to
        /// be written.
        /// </summary>
        public void AcquireImageToFile(int resolutionX, int resolutionY, int bitDepth, double dwellTime, int frameCount, int lineIntegration, int scanInterlacing, string fileNameFormat, int previewResolutionX, int previewResolutionY)
        {
            AcquireImage.AcquireImageToFile(resolutionX, resolutionY, bitDepth, dwellTime, frameCount, lineIntegration, scanInterlacing, fileNameFormat, previewResolutionX, previewResolutionY, enCallType.enCallType_Async);
        }


        /// <summary>
        /// x0, y0, width and height pick the region and are passed unchanged alongside the full
        /// resolution. The call is also asynchronous.
        /// </summary>
        public void AcquirePartialImageToFile(int resolutionX, int resolutionY, int bitDepth, double dwellTime, int frameCount, int lineIntegration, int scanInterlacing, string fileNameFormat, int x0, int y0, int width, int height, int previewResolutionX, int previewResolutionY)
        {
            AcquireImage.AcquirePartialImageToFile(resolutionX, resolutionY, bitDepth, dwellTime, frameCount, lineIntegration, scanInterlacing, fileNameFormat, x0, y0, width, height, previewResolutionX, previewResolutionY, enCallType.enCallType_Async);
        }

        /// <summary>
        /// Casts to IGrabFrameAction, not IAcquireImage, so the underlying object has to implement
        /// both or the cast throws InvalidCastException.
        /// </summary>
        public void Abort()
        {
            ((IGrabFrameAction)OMObject).Abort();
        }
    }
}
