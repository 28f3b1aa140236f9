namespace Core.Shared.Utilities.Interfaces.Dispatcher
{
    /// <summary>
    /// Queues are served in ascending value: High first, Idle last.
    /// </summary>
    public enum DispatcherPriority
    {
        High,
        Normal,
        Low,
        Idle
    }
}
