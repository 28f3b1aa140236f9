namespace Rendario.Internal
{
    /// <summary>
    /// The native scope guard's state: one byte, set to 1 once the guard is dismissed.
    /// </summary>
    internal struct guard_base
    {
        private byte dismissed;
    }
}
