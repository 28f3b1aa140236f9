using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.Sequencer.Core
{
    /// <summary>
    /// An acquired image with its description.
    /// </summary>
    public interface IImageDataContainer
    {
        MicroscopeImage Image { get; }

        string Description { get; }

        void ClearData();
    }
}
