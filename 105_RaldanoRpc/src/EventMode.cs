namespace Raldano.Rpc
{
    /// <summary>
    /// How an event reaches its subscribers: asynchronous events are delivered without waiting,
    /// synchronous ones wait for the subscriber's response.
    /// </summary>
    public enum EventMode
    {
        /// <summary>No mode was given; the service treats it as asynchronous.</summary>
        Unknown = 0,
        None = Unknown,
        Asynchronous = 1,
        Synchronous = 2
    }
}
