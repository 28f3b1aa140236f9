namespace Rendario.Applications.Common.Tasks
{
    /// <summary>
    /// The factory of image acquisition tasks that callers hand to the task execution service's
    /// acquisitions. It stands in the services assembly,
    /// under the task library's namespace that its callers use.
    /// </summary>
    public interface IAcquireImageTaskFactory
    {
    }
}
