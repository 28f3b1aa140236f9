/*
 * Wraps the object-model acquire-image object so callers can run a full or partial acquisition
 * written to files, passing every argument through unchanged and requesting synchronous calls. The
 * three constructors differ only in how the base class locates the underlying object.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMAcquireImageToFile : ObjectModelObject
    {
        /// <summary>
        /// Casts the underlying object on each access, so an object that does not implement
        /// IAcquireImage fails here with an InvalidCastException.
        /// </summary>
        private IAcquireImage AcquireImage
        {
            get { return (IAcquireImage)this.OMObject; }
        }

        public OMAcquireImageToFile(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public OMAcquireImageToFile(RendarioObjectmodelObject objectModel, string objectName)
            : base(objectModel, objectName)
        {
        }

        public OMAcquireImageToFile(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }

        public void AcquireImageToFile(int resolutionX, int resolutionY, int bitDepth, double dwellTime, int frameCount, int lineIntegration, int scanInterlacing, string fileNameFormat, int previewResolutionX, int previewResolutionY)
        {
            this.AcquireImage.AcquireImageToFile(resolutionX, resolutionY, bitDepth, dwellTime, frameCount, lineIntegration, scanInterlacing, fileNameFormat, previewResolutionX, previewResolutionY, enCallType.enCallType_Synchronous);
        }

        public void AcquirePartialImageToFile(int resolutionX, int resolutionY, int bitDepth, double dwellTime, int frameCount, int lineIntegration, int scanInterlacing, string fileNameFormat, int x0, int y0, int width, int height, int previewResolutionX, int previewResolutionY)
        {
            this.AcquireImage.AcquirePartialImageToFile(resolutionX, resolutionY, bitDepth, dwellTime, frameCount, lineIntegration, scanInterlacing, fileNameFormat, x0, y0, width, height, previewResolutionX, previewResolutionY, enCallType.enCallType_Synchronous);
        }

        /// <summary>
        /// Abort casts the same object to IGrabFrameAction rather than IAcquireImage, so it works
        /// only when the object implements both interfaces.
        /// </summary>
        public void Abort()
        {
            ((IGrabFrameAction)this.OMObject).Abort();
        }
    }
}
