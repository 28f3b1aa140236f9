/*
 * In-process scope that both calls remote objects as a client and hosts local objects, all under
 * one service ID. The constructor wires the service mapper, client factory and mapper, a router
 * over a new ReverseGate, and the reference resolver. It then starts the generic service at once,
 * so a scope serves as soon as it exists. Client objects it creates are bound to the scope itself,
 * which the resolver also receives as its scope adapter. Dispose marks the scope disposed,
 * destroys its transient client objects and stops the service.
 */
using System;
using Raldano.Logging;
using Raldano.Rpc.Internals;


namespace Raldano.Rpc
{
    internal class Scope : IScope, IClientAdapter
    {
        private readonly string serviceId;
        private readonly ServiceObjectMapper serviceObjectMapper;
        private readonly ClientObjectFactory clientObjectFactory;
        private readonly ClientObjectMapper clientObjectMapper;
        private readonly ReverseGate reverseGate;
        private readonly ScopeObjectRouter scopeObjectRouter;
        private readonly ObjectReferenceResolver objectReferenceResolver;
        private readonly GenericService genericService;


        internal Scope(string applicationName, ILogger logger, string serviceId)
        {
            ApplicationName = applicationName;
            this.serviceId = serviceId;
            Logger = logger;
            reverseGate = new ReverseGate();
            serviceObjectMapper = new ServiceObjectMapper(serviceId);
            clientObjectFactory = new ClientObjectFactory();
            clientObjectMapper = new ClientObjectMapper(clientObjectFactory);
            scopeObjectRouter = new ScopeObjectRouter(reverseGate, serviceId);
            // Passing this binds proxies created during reference resolution back to this scope.
            objectReferenceResolver = new ObjectReferenceResolver(serviceObjectMapper, clientObjectMapper, scopeObjectRouter, this, serviceId);
            genericService = new GenericService(reverseGate, applicationName, Logger, serviceObjectMapper, ObjectReferenceResolver);
            genericService.Start();
        }


        public string ApplicationName { get; }
        public ILogger Logger { get; }
        public IObjectReferenceResolver ObjectReferenceResolver { get { return objectReferenceResolver; } }
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// IsDisposed is set before cleanup, so DefaultScope treats the scope as gone from the
        /// start. Transient client objects are destroyed before the service stops.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;

            foreach(IClientObject clientObject in clientObjectMapper.GetAllTransientLocalObjects())
            {
                clientObject.Destroy();
            }

            genericService.Stop();
        }


        public bool TryAddSpecificService(string objectType, ISpecificService specificService)
        {
            return genericService.TryAddSpecificService(objectType, specificService);
        }


        public bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
        {
            return clientObjectFactory.TryAddFactoryMethod(objectType, factoryMethod);
        }


        /// <summary>
        /// Asks the channel to create an object remotely, then wraps the returned global reference
        /// in a local object bound to the channel and this scope. An existing local object for that
        /// reference is returned instead of a new one.
        /// </summary>
        public ObjectReference CreatePrimaryObject(string objectType, IChannel channel)
        {
            ObjectCreationRequest objectCreationRequest = new ObjectCreationRequest { ObjectType = objectType };
            ObjectCreationResponse objectCreationResponse = channel.CreateObject(objectCreationRequest);
            ObjectManagementContext context = new ObjectManagementContext(channel.SessionId, Internals.Component.Scope);

            ObjectBindings bindings = new ObjectBindings(channel, this);
            return clientObjectMapper.GetOrCreateLocalObject(objectCreationResponse.CreatedObject, bindings, context);
        }


        public void SetObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
        {
            clientObjectFactory.TryAddFactoryMethod(objectType, factoryMethod);
        }


        /// <summary>
        /// Both this method and the next build a Scope-component context from the session of the
        /// bindings' channel.
        /// </summary>
        public ObjectReference CreateLocalObject(ObjectReference globalReference, ObjectBindings bindings)
        {
            ObjectManagementContext context = new ObjectManagementContext(bindings.Channel.SessionId, Internals.Component.Scope);
            return clientObjectMapper.CreateLocalObject(globalReference, bindings, context);
        }


        public ObjectReference GetOrCreateLocalObject(ObjectReference globalReference, ObjectBindings bindings)
        {
            ObjectManagementContext context = new ObjectManagementContext(bindings.Channel.SessionId, Internals.Component.Scope);
            return clientObjectMapper.GetOrCreateLocalObject(globalReference, bindings, context);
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
        /// Returns whatever the client mapper reports as removed.
        /// </summary>
        public ObjectRemovalResult RemoveLocalObject(ObjectReference localReference)
        {
            return clientObjectMapper.RemoveLocalObject(localReference);
        }
    }
}
