/*
 * Declares what a gate hands requests to. A service takes the specific services, methods, events,
 * factory methods and to-string methods of its object types through its TryAdd and Set members, is
 * started and stopped, and performs the object, call and event requests of clients. Those five
 * request members have the same signatures as the ones on IChannel.
 */
namespace Raldano.Rpc
{
    /// <summary>
    /// A service: it holds the specific services, methods and events of the object types it serves,
    /// and performs the requests that its gate hands in.
    /// </summary>
    public interface IService
    {
        bool TryAddSpecificService(string objectType, ISpecificService specificService);

        bool TryAddSpecificMethod(string objectType, MethodSignature methodSignature, CallHandler callHandler);

        bool TryAddSpecificEvent(string objectType, string eventName, EventMode eventMode, SpecificEventRegistrationMethod eventRegistrationMethod);

        bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod);

        bool TryAddEnumerationToStringMethod(string enumerationType, EnumerationToStringMethod toStringMethod);

        void SetClientObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod);

        void RegisterPrimaryObject(ObjectReference localReference);

        void Start();

        void Stop();

        void CleanupSessionData(string sessionId);

        ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest);

        ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest);

        CallResponse PerformCall(CallRequest callRequest);

        /// <summary>
        /// This is the only request member that takes a second argument, an EventInvocationHandler,
        /// next to its request.
        /// </summary>
        EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler);

        EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest);
    }
}
