/*
 * Hosts local objects for remote clients behind a gate and can also act as a client of objects it
 * receives. Almost every public member forwards to the GenericService built in the constructor.
 * Factory methods go to a ClientObjectFactory that feeds the client mapper. Unlike Scope,
 * construction does not start serving, so Start and Stop must be called. The nested ClientAdapter
 * gives the resolver an IScope view of the service, so client objects created during resolution
 * use the service's mappers and name.
 */
using System;
using Raldano.Logging;


namespace Raldano.Rpc
{
    internal class Service : IService
    {
        private readonly ILogger logger;
        private readonly ServiceObjectMapper serviceObjectMapper;
        private readonly ClientObjectFactory clientObjectFactory;
        private readonly ClientObjectMapper clientObjectMapper;
        private readonly ServiceObjectRouter serviceObjectRouter;
        private readonly ClientAdapter clientAdapter;
        private readonly ObjectReferenceResolver objectReferenceResolver;
        private readonly GenericService genericService;


        /// <summary>
        /// The resolver and the generic service share one service mapper, so objects handed out and
        /// objects called resolve against the same table.
        /// </summary>
        public Service(IGate gate, string serviceId, string serviceName, ILogger logger)
        {
            ServiceId = serviceId;
            ServiceName = serviceName;
            this.logger = logger;
            serviceObjectMapper = new ServiceObjectMapper(serviceId);
            clientObjectFactory = new ClientObjectFactory();
            clientObjectMapper = new ClientObjectMapper(clientObjectFactory);
            serviceObjectRouter = new ServiceObjectRouter(gate, serviceId);
            // Created before the resolver because the resolver takes it as its scope adapter.
            clientAdapter = new ClientAdapter(this);
            objectReferenceResolver = new ObjectReferenceResolver(serviceObjectMapper, clientObjectMapper, serviceObjectRouter, clientAdapter, serviceId);
            genericService = new GenericService(gate, serviceName, logger, serviceObjectMapper, objectReferenceResolver);
        }


        public string ServiceId { get; }
        public string ServiceName { get; }


        public bool TryAddSpecificService(string objectType, ISpecificService specificService)
        {
            return genericService.TryAddSpecificService(objectType, specificService);
        }


        public bool TryAddSpecificMethod(string objectType, MethodSignature methodSignature, CallHandler callHandler)
        {
            return genericService.TryAddSpecificMethod(objectType, methodSignature, callHandler);
        }


        public bool TryAddSpecificEvent(string objectType, string eventName, EventMode eventMode, SpecificEventRegistrationMethod eventRegistrationMethod)
        {
            return genericService.TryAddSpecificEvent(objectType, eventName, eventMode, eventRegistrationMethod);
        }


        public bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
        {
            return clientObjectFactory.TryAddFactoryMethod(objectType, factoryMethod);
        }


        public bool TryAddEnumerationToStringMethod(string enumerationType, EnumerationToStringMethod toStringMethod)
        {
            return genericService.TryAddEnumerationToStringMethod(enumerationType, toStringMethod);
        }


        public void SetClientObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
        {
            clientObjectFactory.TryAddFactoryMethod(objectType, factoryMethod);
        }


        public void RegisterPrimaryObject(ObjectReference localReference)
        {
            genericService.RegisterPrimaryObject(localReference);
        }


        public void Start()
        {
            genericService.Start();
        }


        public void Stop()
        {
            genericService.Stop();
        }


        public void CleanupSessionData(string sessionId)
        {
            genericService.CleanupSessionData(sessionId);
        }


        /// <summary>
        /// These request handlers forward unchanged to GenericService.
        /// </summary>
        public ObjectCreationResponse CreateObject(ObjectCreationRequest objectCreationRequest)
        {
            return genericService.CreateObject(objectCreationRequest);
        }


        public ObjectDestructionResponse DestroyObject(ObjectDestructionRequest objectDestructionRequest)
        {
            return genericService.DestroyObject(objectDestructionRequest);
        }


        public CallResponse PerformCall(CallRequest callRequest)
        {
            return genericService.PerformCall(callRequest);
        }


        public EventRegistrationResponse RegisterEvent(EventRegistrationRequest eventRegistrationRequest,
            EventInvocationHandler eventInvocationHandler)
        {
            return genericService.RegisterEvent(eventRegistrationRequest, eventInvocationHandler);
        }


        public EventUnregistrationResponse UnregisterEvent(EventUnregistrationRequest eventUnregistrationRequest)
        {
            return genericService.UnregisterEvent(eventUnregistrationRequest);
        }


        /// <summary>
        /// Scope view of the owning service. ApplicationName is the service name, the logger and
        /// resolver are the service's own, and the adapter is never disposed, so its lifetime
        /// follows the service.
        /// </summary>
        private class ClientAdapter : IScope, IClientAdapter
        {
            private readonly Service service;


            public ClientAdapter(Service service)
            {
                this.service = service;
            }


            public string ApplicationName => service.ServiceName;
            public ILogger Logger => service.logger;
            public bool IsDisposed => false;
            public IObjectReferenceResolver ObjectReferenceResolver => service.objectReferenceResolver;

            public void Dispose()
            {
            }


            public bool TryAddSpecificService(string objectType, ISpecificService specificService)
            {
                return service.genericService.TryAddSpecificService(objectType, specificService);
            }


            public bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
            {
                return service.clientObjectFactory.TryAddFactoryMethod(objectType, factoryMethod);
            }


            /// <summary>
            /// Creates an object through the channel and wraps its global reference in a local
            /// object bound to the channel and this adapter, in a ServiceClientAdapter-component
            /// context.
            /// </summary>
            public ObjectReference CreatePrimaryObject(string objectType, IChannel channel)
            {
                ObjectCreationRequest objectCreationRequest = new ObjectCreationRequest { ObjectType = objectType };
                ObjectCreationResponse objectCreationResponse = channel.CreateObject(objectCreationRequest);
                ObjectManagementContext context = new ObjectManagementContext(channel.SessionId, Internals.Component.ServiceClientAdapter);

                ObjectBindings bindings = new ObjectBindings(channel, this);
                return service.clientObjectMapper.GetOrCreateLocalObject(objectCreationResponse.CreatedObject, bindings, context);
            }


            public void SetObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
            {
                service.clientObjectFactory.TryAddFactoryMethod(objectType, factoryMethod);
            }


            public ObjectReference CreateLocalObject(ObjectReference globalReference, ObjectBindings bindings)
            {
                throw new InvalidOperationException("This internal method is not implemented anymore.");
            }


            /// <summary>
            /// Uses a GenericClient-component context built from the session of the bindings'
            /// channel.
            /// </summary>
            public ObjectReference GetOrCreateLocalObject(ObjectReference globalReference, ObjectBindings bindings)
            {
                ObjectManagementContext context = new ObjectManagementContext(bindings.Channel.SessionId, Internals.Component.GenericClient);
                return service.clientObjectMapper.GetOrCreateLocalObject(globalReference, bindings, context);
            }


            public ObjectReference GetGlobalReference(ObjectReference localReference)
            {
                throw new InvalidOperationException("This internal method is not implemented anymore.");
            }


            public ObjectReference GetOrCreateGlobalReference(ObjectReference localReference, ObjectBindings bindings, ObjectManagementContext context)
            {
                throw new InvalidOperationException("This internal method is not implemented anymore.");
            }


            /// <summary>
            /// Removal goes to the service's client mapper, the same one the resolver uses.
            /// </summary>
            public ObjectRemovalResult RemoveLocalObject(ObjectReference localReference)
            {
                return service.clientObjectMapper.RemoveLocalObject(localReference);
            }
        }
    }
}
