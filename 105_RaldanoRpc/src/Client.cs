/*
 * Runs client-side remote operations over an IChannel for a scope that must also be an
 * IClientAdapter. Before a call is sent, object references in the request are rewritten by the
 * outbound reference processors, and correlation data is taken from the ambient call context.
 * After the call, references in the reply are rewritten by the inbound processors, the exchange is
 * logged, and error data is turned into exceptions. Event registration stores the handler under
 * the registration ID the channel returns, and the channel later calls back
 * HandleEventInvocationRequest, which looks the handler up by that ID. Object destruction removes
 * the local object and queues a destruction request under a private lock.
 */
using System;
using System.Collections.Generic;
using Nito.AsyncEx;
using Raldano.CallContext;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc.Internals;

namespace Raldano.Rpc
{
    /// <summary>
    /// Each public operation builds a fresh ObjectManagementContext from the channel's current
    /// session ID, so no context is shared between calls.
    /// </summary>
    internal class Client : IClient
    {
        /// <summary>
        /// Represents information about a successfully registered event.
        /// </summary>
        private class RegisteredEventData
        {
            /// <summary>
            /// Registration ID.
            /// </summary>
            public int RegistrationId { get; set; }
        
            /// <summary>
            /// Executing object ID of the event.
            /// </summary>
            public ObjectReference ExecutingObject { get; set; }

            /// <summary>
            /// The invocation handler of the event.
            /// </summary>
            public EventInvocationHandler InvocationHandler { get; set; }
        }
        
        private readonly IChannel channel;
        private readonly IScope scope;
        private readonly IClientAdapter clientAdapter;
        private readonly Logger clientLogger;
        /// <summary>
        /// Maps event registration IDs returned by the channel to their stored handler data. It is
        /// filled by RegisterEvent, emptied by UnregisterEvent and read by
        /// HandleEventInvocationRequest.
        /// </summary>
        private readonly Dictionary<int, RegisteredEventData> registeredEvents;
        
        /// <summary>
        /// Each processor wraps one resolver method of the client adapter. The inbound ones handle
        /// event executing objects, return values and event arguments; the outbound ones handle the
        /// request's executing object and the carried values in parameters.
        /// </summary>
        private readonly ObjectReferenceProcessor<ObjectManagementContext> inboundExecutingObjectReferenceResolver;
        private readonly ObjectReferenceProcessor<ObjectManagementContext> inboundCarriedObjectReferenceResolver;
        private readonly ObjectReferenceProcessor<ObjectManagementContext> outboundExecutingObjectReferenceResolver;
        private readonly ObjectReferenceProcessor<ObjectManagementContext> outboundCarriedObjectReferenceResolver;
        
        /// <summary>
        /// Guards only DestroyObject, so removal and queuing for one object cannot interleave with
        /// another destruction.
        /// </summary>
        private readonly object destructionLock;
        
        public Client(IChannel channel, IScope scope)
        {
            // Only the channel is checked explicitly. A null scope reaches QueryClientAdapter,
            // where `null is IClientAdapter` is false, so it fails there with an
            // ArgumentException.
            if (channel == null)
                throw new ArgumentNullException(nameof(channel), "No channel was provided to the client.");

            this.channel = channel;
            this.scope = scope;
            // The adapter is fetched first because the four processors below are built from its
            // ObjectReferenceResolver.
            this.clientAdapter = QueryClientAdapter(scope);
            this.clientLogger = new Logger(scope.Logger, scope.ApplicationName, CommunicationSide.Client);
            this.registeredEvents = new Dictionary<int, RegisteredEventData>();

            this.inboundExecutingObjectReferenceResolver = new ObjectReferenceProcessor<ObjectManagementContext>(
                clientAdapter.ObjectReferenceResolver.ResolveInboundExecutingObjectReference);
            this.inboundCarriedObjectReferenceResolver = new ObjectReferenceProcessor<ObjectManagementContext>(
                clientAdapter.ObjectReferenceResolver.ResolveInboundCarriedObjectReference);
            this.outboundExecutingObjectReferenceResolver = new ObjectReferenceProcessor<ObjectManagementContext>(
                clientAdapter.ObjectReferenceResolver.ResolveOutboundExecutingObjectReference);
            this.outboundCarriedObjectReferenceResolver = new ObjectReferenceProcessor<ObjectManagementContext>(
                clientAdapter.ObjectReferenceResolver.ResolveOutboundCarriedObjectReference);
            
            this.destructionLock = new object();
        }

        /// <summary>
        /// The scope must implement IClientAdapter itself; there is no other way to obtain the
        /// adapter.
        /// </summary>
        private IClientAdapter QueryClientAdapter(IScope scope)
        {
            if (scope is IClientAdapter clientAdapter)
                return clientAdapter;
            
            throw new ArgumentException("Cannot access client adapter on the scope given to the client.");
        }
        
        public bool TryAddEnumerationToStringMethod(string enumerationType, 
            EnumerationToStringMethod toStringMethod)
        {
            // Forwards to the logger, so the registered method affects only how enumeration values
            // are written to the log.
            return clientLogger.TryAddEnumerationToStringMethod(enumerationType, toStringMethod);
        }
        
        public void DestroyObject(ObjectReference localReference)
        {
            if (!localReference.IsTransient)
                // Transient references cared for in this component are local only.
                return;

            // The local removal, queuing and logging run under one lock, so concurrent callers
            // cannot both remove the object. An object no longer registered was already destroyed,
            // so this block sends at most one request per object.
            lock (destructionLock)
            {
                // If removal throws an InfrastructureException, nothing is queued or logged and
                // the method returns quietly.
                ObjectRemovalResult removalResult;
                try
                {
                    removalResult = clientAdapter.RemoveLocalObject(localReference);
                }
                catch (InfrastructureException)
                {
                    // Both destruction and finalization leads destruction of objects twice
                    // after reset of the session ID. A session can never be reset because it
                    // would lead creating a totally decorrelated client-server connection.
                    return;
                }
                // The request names the global reference and the use count that was removed
                // locally, so the remote side can release that many uses.
                var destructionRequest = new ObjectDestructionRequest
                {
                    TargetObject = removalResult.GlobalReference,
                    UseCount = removalResult.RemovedUseCount
                };

                channel.EnqueueObjectDestructionRequest(destructionRequest);
                clientLogger.LogObjectDestruction(destructionRequest);
            }
        }

        public CallResponse PerformCall(CallRequest callRequest)
        {
            // Both the executing object and a non-empty method name are required before any
            // reference processing or logging takes place.
            if (callRequest.ExecutingObject == null)
                throw new ArgumentException("Cannot process call request without executing object.", nameof(callRequest));
            
            if (string.IsNullOrEmpty(callRequest.MethodName))
                throw new ArgumentException("Cannot process call request without method name.", nameof(callRequest));

            var objectManagementContext = new ObjectManagementContext(channel.SessionId, Component.GenericClient)
            {
                ExchangeChannel = channel
            };

            // The executing object is processed before TargetServiceId is read, so the service ID
            // comes from the reference after processing.
            outboundExecutingObjectReferenceResolver.ProcessReference(callRequest.ExecutingObject, objectManagementContext);
            objectManagementContext.TargetServiceId = callRequest.ExecutingObject.ServiceId;
            // Correlation data is filled here, overwriting whatever the caller set.
            callRequest.CorrelationData = ProcessCallContext();

            foreach (var callParameter in callRequest.Parameters)
            {
                // Each parameter value is processed with the same context, so every carried
                // reference is resolved against the same session and target service.
                outboundCarriedObjectReferenceResolver.ProcessReferences(callParameter.Value, objectManagementContext);
            }
            
            // DateTime.Now is captured before sending. The duration logged on success is the
            // wall-clock difference, including the time spent in channel.PerformCall.
            var callEnterTime = DateTime.Now;
            clientLogger.LogCallEnter(callRequest, callEnterTime);
            CallResponse callResponse;
            try
            {
                callResponse = channel.PerformCall(callRequest);
            }
            catch (InfrastructureException e)
            {
                // Transport-level InfrastructureExceptions are logged and rethrown unchanged;
                // CleanupCallContext is not reached on this path.
                clientLogger.LogCallError(callRequest, e.GetType().FullName, e.Message);
                throw;
            }
            
            // A reply must carry either a return value or error data. A reply with neither is
            // rejected before IsSuccess is consulted, since IsSuccess alone would call it a
            // success.
            if (callResponse.ReturnValue == null && callResponse.ErrorData == null)
                throw new InfrastructureException("Cannot process call response which does not contain neither return value or error data.");

            if (callResponse.IsSuccess)
            {
                // Only successful replies have their returned references resolved, and this
                // happens before the leave log entry.
                inboundCarriedObjectReferenceResolver.ProcessReferences(callResponse.ReturnValue, objectManagementContext);
                
                var callLeaveTime = DateTime.Now;
                var callDuration = callLeaveTime - callEnterTime;
                clientLogger.LogCallLeave(callRequest, callResponse, callEnterTime, callDuration);
            }

            if (callResponse.IsFailure)
            {
                clientLogger.LogCallError(callRequest, callResponse.ErrorData.ExceptionType,
                    callResponse.ErrorData.Message);
                // This throws only for the three known exception type names. For any other name it
                // returns, and the failed response then goes through cleanup and is returned to
                // the caller.
                SpecializeAndThrowInfrastructureException(callResponse.ErrorData);
            }
            
            // Clears the CallstackId that ProcessCallContext assigned. This runs only when no
            // exception was thrown earlier in the method.
            CleanupCallContext();
            
            return callResponse;
        }

        public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest, 
            EventInvocationHandler eventInvocationHandler)
        {
            var objectManagementContext = new ObjectManagementContext(channel.SessionId, Component.GenericClient)
            {
                ExchangeChannel = channel
            };
            // Only the executing object is processed on the way out; the registration request
            // carries no other references.
            outboundExecutingObjectReferenceResolver.ProcessReference(
                eventRegistrationRequest.ExecutingObject, objectManagementContext);
            
            EventRegistrationResponse eventRegistrationResponse;
            try
            {
                // HandleEventInvocationRequest is passed as the channel's callback. The caller's
                // handler is kept in registeredEvents, not given to the channel.
                eventRegistrationResponse = channel.RegisterEvent(eventRegistrationRequest, 
                    HandleEventInvocationRequest);
            }
            catch (InfrastructureException e)
            {
                clientLogger.LogEventRegistrationError(eventRegistrationRequest, e.GetType().FullName, e.Message);
                throw;
            }

            if (eventRegistrationResponse.IsSuccess)
            {
                // A global copy of the executing object is stored, and each invocation later
                // copies it again.
                var executingObject =
                    ObjectReferenceFactory.CreateGlobalReference(eventRegistrationRequest.ExecutingObject);

                var registeredEventData = new RegisteredEventData
                {
                    RegistrationId = eventRegistrationResponse.EventRegistrationId,
                    ExecutingObject = executingObject,
                    InvocationHandler = eventInvocationHandler
                };

                // Dictionary.Add throws an ArgumentException if the channel returns a registration
                // ID that is already stored.
                registeredEvents.Add(eventRegistrationResponse.EventRegistrationId, registeredEventData);
                clientLogger.LogEventRegistration(eventRegistrationRequest, eventRegistrationResponse);
            }

            if (eventRegistrationResponse.IsFailure)
            {
                clientLogger.LogEventRegistrationError(eventRegistrationRequest, 
                    eventRegistrationResponse.ErrorData.ExceptionType, eventRegistrationResponse.ErrorData.Message);
                // The second call always throws, so a failed registration never returns, whatever
                // the exception type name is.
                SpecializeAndThrowInfrastructureException(eventRegistrationResponse.ErrorData);
                SpecializeAndThrowUnknownException(eventRegistrationResponse.ErrorData);
            }

            return eventRegistrationResponse;
        }
        
        public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
        {
            // The local entry is removed before the remote request. From this point, invocations
            // with this ID get an empty response, even if the remote unregistration then fails.
            registeredEvents.Remove(eventUnregistrationRequest.EventRegistrationId);
            
            EventUnregistrationResponse eventUnregistrationResponse;
            try
            {
                eventUnregistrationResponse = channel.UnregisterEvent(eventUnregistrationRequest);
            }
            catch (InfrastructureException e)
            {
                clientLogger.LogEventUnregistrationError(eventUnregistrationRequest,
                    e.GetType().FullName, e.Message);
                throw;
            }
            
            if (eventUnregistrationResponse.IsSuccess)
            {
                clientLogger.LogEventUnregistration(eventUnregistrationRequest);
            }

            if (eventUnregistrationResponse.IsFailure)
            {
                clientLogger.LogEventUnregistrationError(eventUnregistrationRequest,
                    eventUnregistrationResponse.ErrorData.ExceptionType, eventUnregistrationResponse.ErrorData.Message);
                SpecializeAndThrowInfrastructureException(eventUnregistrationResponse.ErrorData);
                // As in RegisterEvent, this always throws, so failure never returns a response.
                SpecializeAndThrowUnknownException(eventUnregistrationResponse.ErrorData);
            }

            return eventUnregistrationResponse;
        }

        private EventInvocationResponse HandleEventInvocationRequest(EventInvocationRequest eventInvocationRequest)
        {
            var objectManagementContext = new ObjectManagementContext(channel.SessionId, Component.GenericClient)
            {
                ExchangeChannel = channel
            };
            
            // An ID that is not registered yields an empty response, which has no error data and
            // so counts as a success.
            if (registeredEvents.TryGetValue(eventInvocationRequest.EventRegistrationId, 
                out var registeredEventData))
            {
                try
                {
                    // The request's executing object is replaced by a fresh global copy of the
                    // stored one before inbound processing, so whatever reference arrived with the
                    // request is not used.
                    eventInvocationRequest.ExecutingObject =
                        ObjectReferenceFactory.CreateGlobalReference(registeredEventData.ExecutingObject);
                    
                    inboundExecutingObjectReferenceResolver.ProcessReference(
                        eventInvocationRequest.ExecutingObject, objectManagementContext);
                    foreach (var eventArgument in eventInvocationRequest.Arguments)
                    {
                        inboundCarriedObjectReferenceResolver.ProcessReferences(eventArgument.Value, 
                            objectManagementContext);
                    }
                    
                    return registeredEventData.InvocationHandler.Invoke(eventInvocationRequest);
                }
                catch (Exception e)
                {
                    clientLogger.LogEventInvocationError(eventInvocationRequest, 
                        ExceptionTypeName.InfrastructureException, e.Message);
                    var errorData = 
                        new ErrorData
                        {
                            ExceptionType = ExceptionTypeName.InfrastructureException,
                            Message = "Event invocation failed. " + e.Message
                        };
                    return new EventInvocationResponse { ErrorData = errorData };
                }
            }
            else
            {
                // We return with an empty response if the event is not registered to process the event without
                // throwing exception.
                return new EventInvocationResponse();
            }
        }

        private CorrelationData ProcessCallContext()
        {
            // Without an ambient call context, the request carries null correlation data.
            if (CallContextStore.Instance.Data == null)
            {
                // No call context was provided to the call.
                return null;
            }
            else
            {
                var clientCallContext = CallContextStore.Instance.Data;
                // The context itself is mutated: for example, a counter of 3 becomes 4 and is sent
                // as 4, together with a new GUID as CallstackId.
                clientCallContext.IncrementCallstackCounter(); // During serialization we use our child's call stack data.
                // The new CallstackId is sent as CallstackParentId, so the remote side sees this
                // call as its parent; CleanupCallContext later resets it to null.
                clientCallContext.CallstackId = Guid.NewGuid().ToString();
                return new CorrelationData
                {
                    TraceId = clientCallContext.TraceId,
                    TransactionId = clientCallContext.TransactionId,
                    CallstackDepth = clientCallContext.CallstackDepth,
                    CallstackCounter = clientCallContext.CallstackCounter,
                    // In the context of the remote side, its parent will be the client
                    CallstackParentId = clientCallContext.CallstackId
                };
            }
        }

        private void CleanupCallContext()
        {
            if (CallContextStore.Instance.Data == null)
            {
                // No call context was provided to the call.
            }
            else
            {
                // After the call is finished on the client side, the call stack ID should be serialized again,
                // since it is cleaned after client call's serialization.
                CallContextStore.Instance.Data.CallstackId = null;
            }
        }
        
        /// <summary>
        /// Maps the three known names to their exception types. Any other name, including null,
        /// falls through the switch without throwing.
        /// </summary>
        private void SpecializeAndThrowInfrastructureException(ErrorData errorData)
        {
            if (errorData == null)
                throw new ArgumentNullException(nameof(errorData));
            
            var message = errorData.Message;
            switch (errorData.ExceptionType)
            {
                case ExceptionTypeName.RemoteCallFailedException:
                    throw new RemoteCallFailedException(message);
                case ExceptionTypeName.UnknownException:
                    throw new UnknownException(message);
                case ExceptionTypeName.InfrastructureException:
                    throw new InfrastructureException(message);
            }
        }

        /// <summary>
        /// Throws unconditionally; it serves as the fallback after
        /// SpecializeAndThrowInfrastructureException for names it does not recognise.
        /// </summary>
        private void SpecializeAndThrowUnknownException(ErrorData errorData)
        {
            throw new UnknownException(errorData.Message);
        }
    }
}
