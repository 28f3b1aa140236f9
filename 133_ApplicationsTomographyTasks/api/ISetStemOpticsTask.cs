// Added: the task that sets the STEM optics of a preset on the microscope, written from its callers.
namespace Applications.Tomography.Tasks
{
    public interface ISetStemOpticsTask : ISetOpticsTask
    {
        bool SetCameraLength { get; set; }
    }
}
