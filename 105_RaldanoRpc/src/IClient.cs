namespace Raldano.Rpc
{
    /// <summary>
    /// The client of one served object: it calls its methods, subscribes to its events and
    /// releases it.
    /// </summary>
    public interface IClient
    {
        bool TryAddEnumerationToStringMethod(string enumerationType, EnumerationToStringMethod toStringMethod);

        void DestroyObject(ObjectReference localReference);

        CallResponse PerformCall(CallRequest callRequest);

        EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler);

        EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest);
    }
}
