// Stand-in for IImageBeamShiftTask of the outside Rendario.Applications.Common.Tasks library: a task that sets the image-beam shift to the next position.
namespace Rendario.Applications.Common.Tasks
{
    public interface IImageBeamShiftTask : ITask
    {
    }
}
