using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// An image container whose image and description are set together.
    /// </summary>
    public interface IImageData : IImageDataContainer, IImageDataEvents<CommunicateImageEventArgs>
    {
        void SetData(MicroscopeImage image, string description);
    }
}
