namespace Rendario.Applications.Common.Tasks
{
    /// <summary>
    /// The factory of image acquisition tasks that callers hand to the task execution service's
    /// acquisitions; no caller in the parts calls a member of it. It stands in the services assembly,
    /// under the task library's namespace that its callers use (the task library stand-in builds on the services).
    /// </summary>
    public interface IAcquireImageTaskFactory
    {
    }
}
