namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// Raising side of an event that carries a value.
    /// </summary>
    public interface IRaiseEvent<in T>
    {
        void Raise(T value);
        void Raise(object sender, T value);
    }
}
