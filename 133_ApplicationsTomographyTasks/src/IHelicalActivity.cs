/*
 * Activity contract with a helical sweep tilt angle offset and an image index.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IHelicalActivity : ITask
    {
        int HelicalSweepTiltAngleOffset { get; set; }


        int ImageIndex { get; set; }
    }
}
