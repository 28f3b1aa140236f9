// Added: the images that the manual interrupts (centre a feature, manual focus) hand to the screen, written from their callers.
using Applications.SciencesAppsShared.Sequencer.Core;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.Data
{
    public interface IPrepareNotify
    {
        void PrepareForActivity();
    }

    public interface IFinalizedNotify
    {
        void ActivityFinalized();
    }

    public interface ICenterFeatureImageData : IPrepareNotify, IFinalizedNotify
    {
        ICenterFeatureImage ImageData { get; }
    }

    public interface ICenterFeatureImage : IImageDataContainer
    {
        CenteringMethod CenteringMethod { get; }
        void SetData(MicroscopeImage image, string description, CenteringMethod centeringMethod);
    }

    public interface IManualFocusData : IPrepareNotify, IFinalizedNotify
    {
        IImageData ImageData { get; }
    }
}
