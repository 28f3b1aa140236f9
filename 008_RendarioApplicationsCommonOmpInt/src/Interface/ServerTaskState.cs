namespace Rendario.Applications.Common.Omp.Interface.Interface
{
    /// <summary>
    /// The state of a task that runs on the microscope's server, such as a reference acquisition.
    /// </summary>
    public enum ServerTaskState
    {
        NotReady,
        Idle,
        Active
    }
}
