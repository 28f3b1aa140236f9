/*
 * Task contract taking a tracking image and a search image as reference images.
 */
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.SettingsFromReferenceImage
{
    public interface ISetSettingsFromReferenceImageTask : ITask
    {
        MicroscopeImage TrackingImage { get; set; }
        MicroscopeImage SearchImage { get; set; }
    }
}
