namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// Raising side of an event without a value.
    /// </summary>
    public interface IRaiseEvent
    {
        void Raise();
        void Raise(object sender);
    }
}
