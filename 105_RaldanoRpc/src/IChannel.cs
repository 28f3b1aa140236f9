namespace Raldano.Rpc
{
    /// <summary>
    /// A connection to one service, within one session: objects are created, called, subscribed to
    /// and released through it.
    /// </summary>
    public interface IChannel
    {
        string ServiceAddress { get; }

        string SessionId { get; }

        void Disconnect();

        ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest);

        void EnqueueObjectDestructionRequest(ObjectDestructionRequest objectDestructionRequest);

        ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest);

        CallResponse PerformCall(CallRequest callRequest);

        EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler);

        EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest);
    }
}
