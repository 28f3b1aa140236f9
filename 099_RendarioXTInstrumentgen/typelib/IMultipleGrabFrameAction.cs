// Stands in for IMultipleGrabFrameAction of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface IMultipleGrabFrameAction
    {
        void StartAdvanced(IImageDataSource[] dataSources, int width, int height, int colorDepth, double dwellTime, int numberOfFrames, int lineIntegration, int scanInterlacing, enCallType callType);

        /// <summary>Whether the given data sources can grab one frame together.</summary>
        bool CanGrabSingleFrame(IImageDataSource[] dataSources);
    }
}
