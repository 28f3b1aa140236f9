namespace Raldano.Rpc
{
    /// <summary>
    /// Generic handler for an event invocation.
    /// </summary>
    /// <param name="eventInvocationRequest">Event invocation request.</param>
    /// <returns>Event invocation response corresponding to the event invocation request.</returns>
    public delegate EventInvocationResponse EventInvocationHandler(EventInvocationRequest eventInvocationRequest);
}
