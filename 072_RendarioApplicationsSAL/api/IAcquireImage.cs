// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    public interface IAcquireImage
    {
        void AcquireImageToFile(int resolutionX, int resolutionY, int bitDepth, double dwellTime, int frameCount, int lineIntegration, int scanInterlacing, string fileNameFormat, int previewResolutionX, int previewResolutionY, Rendario.XT.Common.gen.enCallType callType);

        void AcquirePartialImageToFile(int resolutionX, int resolutionY, int bitDepth, double dwellTime, int frameCount, int lineIntegration, int scanInterlacing, string fileNameFormat, int x0, int y0, int width, int height, int previewResolutionX, int previewResolutionY, Rendario.XT.Common.gen.enCallType callType);
    }
}
