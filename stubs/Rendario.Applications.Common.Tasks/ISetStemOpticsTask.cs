// Stand-in for ISetStemOpticsTask of the outside Rendario.Applications.Common.Tasks library: the STEM optics task, which
// can also set the camera length.
namespace Rendario.Applications.Common.Tasks
{
    public interface ISetStemOpticsTask : ISetOpticsTask
    {
        bool SetCameraLength { get; set; }
    }
}
