/*
 * Routes incoming RPC requests for object creation and destruction, method calls and event
 * registration, unregistration and invocation to handlers that specific services register under
 * keys of the form "objectType.member". Specific services, methods, events and primary objects are
 * registered first; Start then attaches this service to the gate and starts the gate. Each request
 * is handled under an ObjectManagementContext. Object references in requests, responses and event
 * arguments pass through three processors built on the IObjectReferenceResolver. A call runs with
 * an ambient CallContextStore entry that is cleared afterwards. Failures become ErrorData
 * responses, except in InvokeEvent, which logs and throws.
 */
using System;
using System.Collections.Concurrent;
using Raldano.CallContext;
using Raldano.Exceptions.Infrastructure;
using Raldano.Logging;
using Raldano.Rpc.Internals;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents fully generic services, which are normally run on service providers.
    /// </summary>
    internal class GenericService : IService
    {
        /// <summary>
        /// Start attaches this service to the gate before starting it; Stop only stops the gate.
        /// </summary>
        private readonly IGate gate;
        /// <summary>
        /// Turns primary references into global references on creation, lowers transient use counts
        /// on destruction and drops per-session data.
        /// </summary>
        private readonly ServiceObjectMapper serviceObjectMapper;
        private readonly IObjectReferenceResolver objectReferenceResolver;
        private readonly ILogger logger;
        /// <summary>
        /// Tags all request logging with the service name and CommunicationSide.Service; it also
        /// keeps the enumeration to-string methods added through TryAddEnumerationToStringMethod.
        /// </summary>
        private readonly Logger serviceLogger;

        /// <summary>
        /// Keyed by object type, so each type holds at most one specific service.
        /// </summary>
        private readonly ConcurrentDictionary<string, ISpecificService> specificServices;
        /// <summary>
        /// Keyed by "objectType.methodName" without parameter types, so a second method with the
        /// same name on the same type is rejected by TryAdd. Parameter counts are only checked when
        /// a call arrives.
        /// </summary>
        private readonly ConcurrentDictionary<string, SpecificMethodData> specificMethods;
        /// <summary>
        /// Keyed by "objectType.eventName", the same format LookupSpecificEvent rebuilds from a
        /// registration request.
        /// </summary>
        private readonly ConcurrentDictionary<string, SpecificEventData> specificEvents;
        /// <summary>
        /// At most one local primary object per object type; CreateObject resolves only types
        /// registered here.
        /// </summary>
        private readonly ConcurrentDictionary<string, ObjectReference> primaryObjectsByType;
        /// <summary>
        /// Resolves the target object of a call or event registration as it arrives.
        /// </summary>
        private readonly ObjectReferenceProcessor<ObjectManagementContext> inboundExecutingObjectReferenceResolver;
        /// <summary>
        /// Resolves references carried inside inbound call parameter values.
        /// </summary>
        private readonly ObjectReferenceProcessor<ObjectManagementContext> inboundCarriedReferenceResolver;
        /// <summary>
        /// Resolves references carried inside outbound return values and event arguments.
        /// </summary>
        private readonly ObjectReferenceProcessor<ObjectManagementContext> outboundCarriedReferenceResolver;
        /// <summary>
        /// Live event registrations keyed by the ID handed back to the subscriber; InvokeEvent
        /// reads entries and UnregisterEvent removes them.
        /// </summary>
        private readonly ConcurrentDictionary<int, RegisteredEventData> registeredEvents;

        /// <summary>
        /// Registration IDs and invocation IDs come from separate generators, so the two number
        /// sequences advance independently.
        /// </summary>
        private readonly SequenceNumberGenerator eventRegistrationIdGenerator;
        private readonly SequenceNumberGenerator eventInvocationIdGenerator;

        public GenericService(IGate gate, string serviceName, ILogger logger, ServiceObjectMapper serviceObjectMapper, IObjectReferenceResolver objectReferenceResolver)
        {
            this.gate = gate;
            this.logger = logger;
            this.serviceObjectMapper = serviceObjectMapper;
            this.objectReferenceResolver = objectReferenceResolver;

            this.specificServices = new ConcurrentDictionary<string, ISpecificService>();
            this.specificMethods = new ConcurrentDictionary<string, SpecificMethodData>();
            this.specificEvents = new ConcurrentDictionary<string, SpecificEventData>();
            this.primaryObjectsByType = new ConcurrentDictionary<string, ObjectReference>();
            this.inboundExecutingObjectReferenceResolver = new ObjectReferenceProcessor<ObjectManagementContext>(objectReferenceResolver.ResolveInboundExecutingObjectReference);
            this.inboundCarriedReferenceResolver = new ObjectReferenceProcessor<ObjectManagementContext>(objectReferenceResolver.ResolveInboundCarriedObjectReference);
            this.outboundCarriedReferenceResolver = new ObjectReferenceProcessor<ObjectManagementContext>(objectReferenceResolver.ResolveOutboundCarriedObjectReference);
            this.registeredEvents = new ConcurrentDictionary<int, RegisteredEventData>();

            this.eventRegistrationIdGenerator = new SequenceNumberGenerator();
            this.eventInvocationIdGenerator = new SequenceNumberGenerator();

            this.serviceLogger = new Logger(logger, serviceName, CommunicationSide.Service);
        }

        // For specific service
        public bool TryAddSpecificService(string objectType, ISpecificService specificService)
        {
            // The service is bound only after its type slot is claimed, so a duplicate
            // registration for a type leaves the rejected service unbound and returns false.
            if (this.specificServices.TryAdd(objectType, specificService))
            {
                specificService.Bind(this);
                return true;
            }
            return false;
        }

        // For specific service
        public bool TryAddSpecificMethod(string objectType, MethodSignature methodSignature, CallHandler callHandler)
        {
            // For object type "Account" and method "Deposit" the key is "Account.Deposit",
            // matching what LookupSpecificMethod builds from the executing object's type and the
            // method name.
            var key = objectType + "." + methodSignature.MethodName;
            var specificCallData = new SpecificMethodData(objectType, methodSignature, callHandler);
            return this.specificMethods.TryAdd(key, specificCallData);
        }

        // For specific service
        public bool TryAddSpecificEvent(string objectType, string eventName, EventMode eventMode, SpecificEventRegistrationMethod specificEventRegistrationMethod)
        {
            var key = objectType + "." + eventName;
            // The provider's event mode is stored here and later has to equal the subscriber's
            // mode exactly.
            var specificEventData = new SpecificEventData() { EventName = eventName, EventMode = eventMode, SpecificRegistrationMethod = specificEventRegistrationMethod};
            return this.specificEvents.TryAdd(key, specificEventData);
        }

        // For specific service --> not supported!
        public bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
        {
            // Always throws; this service never accepts object factory methods.
            throw new InvalidOperationException("Cannot add client object factory method on generic service.");
        }

        // For specific and generic service
        public bool TryAddEnumerationToStringMethod(string enumerationType, EnumerationToStringMethod toStringMethod)
        {
            return serviceLogger.TryAddEnumerationToStringMethod(enumerationType, toStringMethod);
        }

        // For generic service --> not supported!
        public void SetClientObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
        {
            throw new InvalidOperationException("Cannot set client object factory method on generic service.");
        }

        // For specific and generic service
        public void RegisterPrimaryObject(ObjectReference localReference)
        {
            // Registering a second object for the same type is refused with an
            // InfrastructureException, and the first registration stays in place.
            if (primaryObjectsByType.ContainsKey(localReference.ObjectType))
            {
                throw new InfrastructureException("Cannot register primary object because another local object " +
                    "has already been registered for object type '" + localReference.ObjectType + "'.");
            }

            this.primaryObjectsByType.TryAdd(localReference.ObjectType, localReference);
        }

        // For specific and generic service
        public void Start()
        {
            this.gate.AttachService(this);
            this.gate.Start();
        }

        // For specific and generic service
        public void Stop()
        {
            this.gate.Stop();
        }

        // For generic service
        public void CleanupSessionData(string sessionId)
        {
            this.serviceObjectMapper.CleanupSessionData(sessionId);
        }

        // For generic service
        public ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest)
        {
            try
            {
                // Only types registered through RegisterPrimaryObject can be created; any other
                // type yields an error response.
                if (!this.primaryObjectsByType.TryGetValue(objectCreationRequest.ObjectType, out var primaryReference))
                {
                    throw new InfrastructureException("Service does not implement '" + objectCreationRequest.ObjectType + "' as a primary interface.");
                }

                // Object creation carries no session ID, unlike destruction and calls, which pass
                // the request's session.
                var objectManagementContext = new ObjectManagementContext(null, Internals.Component.GenericService);
                // Every creation request for a type starts from the same registered primary
                // reference, and the mapper either reuses or creates the global reference.
                var createdObject = this.serviceObjectMapper.GetOrCreateGlobalReference(primaryReference, objectManagementContext);

                var objectCreationResponse = new ObjectCreationResponse() { CreatedObject = createdObject };

                serviceLogger.LogObjectCreation(objectCreationResponse);

                return objectCreationResponse;
            }
            catch (Exception e)
            {
                // The original exception type is logged, but the response always reports
                // InfrastructureException, with the message prefixed "Cannot create object.".
                serviceLogger.LogObjectCreationError(objectCreationRequest, e.GetType().FullName, "Cannot create object. " + e.Message);

                var errorData = new ErrorData() { ExceptionType = typeof(InfrastructureException).FullName, Message = "Cannot create object. " + e.Message };
                return new ObjectCreationResponse() { ErrorData = errorData };
            }
        }

        // For generic service
        public ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest)
        {
            try
            {
                var objectManagementContext = new ObjectManagementContext(objectDestructionRequest.SessionId, Internals.Component.GenericService);
                // Lowers the target's transient use count by the amount in the request, within the
                // request's session.
                this.serviceObjectMapper.DecrementTransientObjectUseCount(objectDestructionRequest.TargetObject, objectDestructionRequest.UseCount, objectManagementContext);

                var objectDestructionResponse = new ObjectDestructionResponse();

                serviceLogger.LogObjectDestruction(objectDestructionRequest);

                return objectDestructionResponse;
            }
            catch (Exception e)
            {
                serviceLogger.LogObjectDestructionError(objectDestructionRequest, e.GetType().FullName, "Cannot destroy object. " + e.Message);

                var errorData = new ErrorData() { ExceptionType = typeof(InfrastructureException).FullName, Message = "Cannot destroy object. " + e.Message };
                return new ObjectDestructionResponse() { ErrorData = errorData };
            }
        }

        // For generic service
        public CallResponse PerformCall(CallRequest callRequest)
        {
            try
            {
                // The call context is set before anything else so that logging, reference
                // resolution and the handler all see it; the finally block clears it on every
                // path.
                this.EstablishCallContext(callRequest);

                // Enter and leave times use local time, and their difference is the duration
                // passed to LogCallLeave.
                var callEnterTime = DateTime.Now;

                serviceLogger.LogCallEnter(callRequest, callEnterTime);

                // The method is looked up before any references are resolved, so an unknown method
                // or a wrong parameter count fails without touching object references.
                var specificMethod = this.LookupSpecificMethod(callRequest);
                var objectManagementContext = new ObjectManagementContext(callRequest.SessionId, Internals.Component.GenericService);

                // The executing object and parameter references are resolved under the request's
                // session before the handler sees them.
                this.ResolveCallRequestReferences(callRequest, objectManagementContext);

                var callResponse = this.InvokeSpecificCallHandler(specificMethod.CallHandler, callRequest);

                // A handler response must carry a return value or error data; a response with
                // neither is turned into an infrastructure error.
                if (callResponse.ReturnValue is null && callResponse.ErrorData is null)
                {
                    throw new InfrastructureException("Call response returned from specific service does not contain neither return value or error data.");
                }

                // Only a non-null return value is processed, so error responses pass through
                // unchanged.
                this.ResolveCallResponseReferences(callResponse, objectManagementContext);

                var callLeaveTime = DateTime.Now;

                serviceLogger.LogCallLeave(callRequest, callResponse, callEnterTime, callLeaveTime - callEnterTime);

                return callResponse;
            }
            catch (RemoteCallFailedException e)
            {
                serviceLogger.LogCallError(callRequest, e.GetType().FullName, "Cannot perform call. " + e.Message);
                return this.CreateCallResponseWithErrorData(typeof(RemoteCallFailedException).FullName, "Cannot perform call. " + e.Message);
            }
            catch (UnknownException e)
            {
                serviceLogger.LogCallError(callRequest, e.GetType().FullName, "Cannot perform call. " + e.Message);
                return this.CreateCallResponseWithErrorData(typeof(UnknownException).FullName, "Cannot perform call. " + e.Message);
            }
            catch (InfrastructureException e)
            {
                serviceLogger.LogCallError(callRequest, e.GetType().FullName, "Cannot perform call. " + e.Message);
                return this.CreateCallResponseWithErrorData(typeof(InfrastructureException).FullName, "Cannot perform call. " + e.Message);
            }
            catch (Exception e)
            {
                serviceLogger.LogCallError(callRequest, e.GetType().FullName, "Cannot perform call. " + e.Message);
                return this.CreateCallResponseWithErrorData(typeof(InfrastructureException).FullName, "Cannot perform call. " + e.Message);
            }
            finally
            {
                // Clearing the ambient context on every exit keeps a later call on the same thread
                // from inheriting this call's trace data.
                CallContextStore.Instance.Data = null;
            }
        }

        // For generic service
        public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler)
        {
            int eventRegistrationId;

            try
            {
                // A subscriber that states no mode is treated as asynchronous, so it matches only
                // providers registered with EventMode.Asynchronous.
                if (eventRegistrationRequest.EventMode == EventMode.Unknown)
                {
                    eventRegistrationRequest.EventMode = EventMode.Asynchronous;
                }

                var specificEvent = this.LookupSpecificEvent(eventRegistrationRequest);

                // The ID is drawn before the specific registration so that the callback below can
                // capture it.
                eventRegistrationId = this.eventRegistrationIdGenerator.GenerateSequenceNumber();

                var objectManagementContext = new ObjectManagementContext(eventRegistrationRequest.SessionId, Internals.Component.GenericService);
                // The executing object is resolved before the specific registration method
                // receives the request.
                this.inboundExecutingObjectReferenceResolver.ProcessReference(eventRegistrationRequest.ExecutingObject, objectManagementContext);

                // The specific registration gets the request and a callback. The callback stamps
                // this registration ID on every invocation request and routes it through
                // InvokeEvent. If it fires before the entry is added below, InvokeEvent finds
                // nothing and returns an empty response. The registration returns the method later
                // used to unregister.
                var unregistrationMethod = specificEvent.SpecificRegistrationMethod(eventRegistrationRequest, request =>
                {
                    request.EventRegistrationId = eventRegistrationId;
                    return this.InvokeEvent(request);
                });

                var registeredEvent = new RegisteredEventData()
                {
                    SessionId = eventRegistrationRequest.SessionId,
                    ExecutingObjectId = eventRegistrationRequest.ExecutingObject.FullObjectId,
                    EventName = eventRegistrationRequest.EventName,
                    RegistrationId = eventRegistrationId,
                    InvocationHandler = eventInvocationHandler,
                    UnregistrationMethod = unregistrationMethod
                };

                // Adding the entry makes the ID usable by InvokeEvent and UnregisterEvent.
                this.registeredEvents.TryAdd(eventRegistrationId, registeredEvent);

                var eventRegistrationResponse = new EventRegistrationResponse() { EventRegistrationId = eventRegistrationId };

                serviceLogger.LogEventRegistration(eventRegistrationRequest, eventRegistrationResponse);

                return eventRegistrationResponse;
            }
            catch (Exception e)
            {
                serviceLogger.LogEventRegistrationError(eventRegistrationRequest, e.GetType().FullName, "Cannot register event. " + e.Message);

                var errorData = new ErrorData() { ExceptionType = typeof(InfrastructureException).FullName, Message = "Cannot register event. " + e.Message };
                return new EventRegistrationResponse() { ErrorData = errorData };
            }
        }

        // For generic service
        public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
        {
            try
            {
                // TryRemove lets only one request per ID reach the unregistration method; a
                // repeated or unknown ID falls through to the error below.
                if (this.registeredEvents.TryRemove(eventUnregistrationRequest.EventRegistrationId, out var registeredEvent))
                {
                    // Detaches the handler through the method the specific service returned at
                    // registration.
                    registeredEvent.UnregistrationMethod();

                    serviceLogger.LogEventUnregistration(eventUnregistrationRequest);
                    
                    return new EventUnregistrationResponse();
                }
                
                throw new InfrastructureException($"No event is registered for registration ID '{eventUnregistrationRequest.EventRegistrationId}'.");
            }
            catch (Exception e)
            {
                serviceLogger.LogEventUnregistrationError(eventUnregistrationRequest, e.GetType().FullName, "Cannot unregister event. " + e.Message);

                var errorData = new ErrorData() { ExceptionType = typeof(InfrastructureException).FullName, Message = "Cannot unregister event. " + e.Message };
                return new EventUnregistrationResponse() { ErrorData = errorData };
            }
        }

        // For generic service
        public EventInvocationResponse InvokeEvent(EventInvocationRequest eventInvocationRequest)
        {
            try
            {
                // An invocation for an ID that is not registered returns an empty response without
                // calling any handler.
                if (this.registeredEvents.TryGetValue(eventInvocationRequest.EventRegistrationId, out var registeredEvent))
                {
                    // Each invocation gets a fresh ID that is written into the request itself.
                    eventInvocationRequest.EventInvocationId = this.eventInvocationIdGenerator.GenerateSequenceNumber();

                    // The session recorded at registration is used, not one taken from the
                    // invocation request.
                    var objectManagementContext = new ObjectManagementContext(registeredEvent.SessionId, Internals.Component.GenericService);
                    foreach (var arg in eventInvocationRequest.Arguments)
                    {
                        this.outboundCarriedReferenceResolver.ProcessReferences(arg.Value, objectManagementContext);
                    }

                    serviceLogger.LogEventInvocationEnter(eventInvocationRequest, registeredEvent.ExecutingObjectId, registeredEvent.EventName);
                    // Calls the handler the caller supplied to RegisterEvent, with references in
                    // the arguments already processed.
                    var eventInvocationResponse = registeredEvent.InvocationHandler(eventInvocationRequest);
                    serviceLogger.LogEventInvocationLeave(registeredEvent.EventName);

                    return eventInvocationResponse;
                }

                return new EventInvocationResponse();
            }
            catch (Exception e)
            {
                serviceLogger.LogEventInvocationError(eventInvocationRequest, e.GetType().FullName, e.Message);
                // Unlike the other entry points, failures are thrown back to whoever fired the
                // callback rather than returned as error data.
                throw new InfrastructureException("Event invocation failed. " + e.Message);
            }
        }

        /// <summary>
        /// Continues the caller's trace when correlation data is present, copying the trace,
        /// transaction, depth and parent IDs, and otherwise starts a new context. Depth is
        /// incremented in both cases; a caller at depth 2 yields depth 3 here.
        /// </summary>
        private void EstablishCallContext(CallRequest callRequest)
        {
            CallContextData data;

            if (callRequest.CorrelationData != null)
            {  
                data = new CallContextData(callRequest.CorrelationData.TraceId, callRequest.CorrelationData.TransactionId, callRequest.CorrelationData.CallstackDepth, callRequest.CorrelationData.CallstackParentId); 
            }
            else
            {
                data = new CallContextData(new PublicCallContextData());
            }

            data.IncrementCallstackDepth();

            Raldano.CallContext.CallContextStore.Instance.Data = data;
        }

        /// <summary>
        /// Finds the registered method for the executing object's type and the method name, then
        /// checks only the parameter count, not the parameter types.
        /// </summary>
        private SpecificMethodData LookupSpecificMethod(CallRequest callRequest)
        {
            var methodKey = $"{callRequest.ExecutingObject.ObjectType}.{callRequest.MethodName}";

            if (!this.specificMethods.TryGetValue(methodKey, out var method))
            {
                throw new InfrastructureException($"Method '{methodKey}' is not available on service.");
            }

            // A signature declaring 2 parameters rejects a request carrying 3 as incompatible.
            if (callRequest.Parameters.Count != method.MethodSignature.NumberOfParameters)
            {
                throw new InfrastructureException($"Method '{methodKey}' signature is not compatible.");
            }

            return method;
        }

        /// <summary>
        /// Finds the provider's event for the executing object's type and the event name, then
        /// requires the subscriber's mode to match.
        /// </summary>
        private SpecificEventData LookupSpecificEvent(EventRegistrationRequest eventRegistrationRequest)
        {
            var eventKey = $"{eventRegistrationRequest.ExecutingObject.ObjectType}.{eventRegistrationRequest.EventName}";

            if (!this.specificEvents.TryGetValue(eventKey, out var eventData))
            {
                throw new InfrastructureException($"Event '{eventKey}' is not available on service.");
            }

            var subscriberEventMode = eventRegistrationRequest.EventMode;
            var providerEventMode = eventData.EventMode;

            // Modes must be identical; a synchronous subscriber cannot attach to an asynchronous
            // provider, or the reverse.
            if (providerEventMode != subscriberEventMode)
            {
                throw new InfrastructureException($"Mode mismatch for '{eventKey}' event. Provider uses '{providerEventMode}', but subscriber requests '{subscriberEventMode}'.");
            }

            return eventData;
        }

        /// <summary>
        /// Lets the three known exception types pass unchanged and wraps any other exception from
        /// business logic as RemoteCallFailedException, so PerformCall sees only known types from
        /// the handler.
        /// </summary>
        private CallResponse InvokeSpecificCallHandler(CallHandler specificCallHandler, CallRequest callRequest)
        {
            try
            {
                return specificCallHandler(callRequest);
            }
            catch (RemoteCallFailedException)
            {
                throw;
            }
            catch (UnknownException)
            {
                throw;
            }
            catch (InfrastructureException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new RemoteCallFailedException("Unhandled exception occurred in business logic. " + e.Message);
            }
            finally
            {
                // Resets the call stack counter on the context PerformCall set up;
                // EstablishCallContext must run first, or Data would be null here.
                Raldano.CallContext.CallContextStore.Instance.Data.CallstackCounter = 0;
            }
        }

        /// <summary>
        /// Builds an error-only response used by PerformCall's catch blocks.
        /// </summary>
        private CallResponse CreateCallResponseWithErrorData(string exceptionType, string message)
        {
            var errorData = new ErrorData() { ExceptionType = exceptionType, Message = message};
            return new CallResponse() { ErrorData = errorData };
        }

        /// <summary>
        /// Resolves the executing object first, then any references inside each parameter value.
        /// </summary>
        private void ResolveCallRequestReferences(CallRequest callRequest, ObjectManagementContext context)
        {
            this.inboundExecutingObjectReferenceResolver.ProcessReference(callRequest.ExecutingObject, context);

            foreach (var param in callRequest.Parameters)
            {
                this.inboundCarriedReferenceResolver.ProcessReferences(param.Value, context);
            }
        }

        private void ResolveCallResponseReferences(CallResponse callResponse, ObjectManagementContext context)
        {
            if (callResponse.ReturnValue != null)
            {
                this.outboundCarriedReferenceResolver.ProcessReferences(callResponse.ReturnValue, context);
            }
        }

        /// <summary>
        /// The entry stored by TryAddSpecificMethod; PerformCall uses its signature for the
        /// parameter count check and its handler to run the call.
        /// </summary>
        private class SpecificMethodData
        {
            public SpecificMethodData(string objectType, MethodSignature methodSignature, CallHandler callHandler)
            {
                this.ObjectType = objectType;
                this.MethodSignature = methodSignature;
                this.CallHandler = callHandler;
            }

            public string ObjectType { get; }
            public MethodSignature MethodSignature { get; }
            public CallHandler CallHandler { get; }
        }

        /// <summary>
        /// The entry stored by TryAddSpecificEvent; LookupSpecificEvent compares its mode, and
        /// RegisterEvent calls its registration method.
        /// </summary>
        private class SpecificEventData
        {
            public string EventName { get; set; }
            public EventMode EventMode { get; set; }
            public SpecificEventRegistrationMethod SpecificRegistrationMethod { get; set; }
        }

        /// <summary>
        /// Bookkeeping for one live registration. SessionId sets the context for invocations,
        /// ExecutingObjectId and EventName appear in logs, and UnregistrationMethod is called once
        /// by UnregisterEvent.
        /// </summary>
        private class RegisteredEventData
        {
            public string SessionId { get; set; }
            public string ExecutingObjectId { get; set; }
            public string EventName { get; set; }
            public int RegistrationId { get; set; }
            public EventInvocationHandler InvocationHandler { get; set; }
            public SpecificEventUnregistrationMethod UnregistrationMethod { get; set; }
        }
    }
}
