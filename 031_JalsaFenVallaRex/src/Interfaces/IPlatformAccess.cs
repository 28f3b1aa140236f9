using JalsaFen.Core.Utilities.Dispatchers;

namespace JalsaFen.VallaRex.Interfaces
{
    /// <summary>
    /// What the platform hands its device wrappers: the dispatcher on which they raise their events.
    /// </summary>
    public interface IPlatformAccess
    {
        IDispatcher EventDispatcher { get; }
    }
}
