// Stand-in for CameraAcquisitionSettings of the mixed-mode AutoStar basic task wrapper (native, not buildable here):
// the acquisition settings a task creates for a named camera.
namespace Rendario.AutoStar.Tasks.Basic
{
    public class CameraAcquisitionSettings
    {
        public CameraAcquisitionSettings(string cameraName)
        {
            CameraName = cameraName;
        }

        public string CameraName { get; }
    }
}
