/*
 * Translates object references in both directions between their local form, the object inside this
 * process, and their global form, the ID that crosses channels. Each method chooses the
 * service-side or the client-side mapper from the processing component in the context. It then
 * copies the result into the reference it was given through FillInLocalData or FillInGlobalData.
 * References carried as parameters also go through the object router: inbound first, so its
 * returned channel can be bound to the local object, and outbound last. The class has no mutable
 * state beyond its five collaborators.
 */
using System;


namespace Raldano.Rpc
{
    internal class ObjectReferenceResolver : IObjectReferenceResolver
    {
        private readonly ServiceObjectMapper serviceObjectMapper;
        private readonly ClientObjectMapper clientObjectMapper;
        private readonly IObjectRouter objectRouter;
        private readonly IScope scopeAdapter;
        /// <summary>
        /// Compared with an inbound reference's ServiceId to tell whether this service created the
        /// object.
        /// </summary>
        private readonly string serviceId;


        public ObjectReferenceResolver(ServiceObjectMapper serviceObjectMapper, ClientObjectMapper clientObjectMapper, IObjectRouter objectRouter,
            IScope scopeAdapter, string serviceId)
        {
            this.serviceObjectMapper = serviceObjectMapper;
            this.clientObjectMapper = clientObjectMapper;
            this.objectRouter = objectRouter;
            this.scopeAdapter = scopeAdapter;
            this.serviceId = serviceId;
        }


        /// <summary>
        /// Resolves the object a call targets. A service looks up its own registered object and
        /// throws if it is missing. A client gets or creates a local proxy bound to the exchange
        /// channel and the scope adapter. Any other component gets ArgumentException.
        /// </summary>
        public void ResolveInboundExecutingObjectReference(ObjectReference globalReference, ObjectManagementContext context)
        {
            ObjectReference localReference = null;

            if (context.ProcessingComponent == Internals.Component.GenericService)
            {
                localReference = serviceObjectMapper.GetLocalObject(globalReference);
            }
            else if (context.ProcessingComponent == Internals.Component.GenericClient)
            {
                ObjectBindings bindings = new ObjectBindings(context.ExchangeChannel, scopeAdapter);
                localReference = clientObjectMapper.GetOrCreateLocalObject(globalReference, bindings, context);
            }
            else
            {
                throw new ArgumentException(string.Format("Cannot resolve outbound carried object reference in the context " +
                    "of '{0}' processing component.", context.ProcessingComponent));
            }

            globalReference.FillInLocalData(localReference);
        }


        /// <summary>
        /// Resolves an object that arrives as a parameter or result. Interlinking runs first
        /// because the channel it returns is the one the local object is bound to below.
        /// </summary>
        public void ResolveInboundCarriedObjectReference(ObjectReference globalReference, ObjectManagementContext context)
        {
            IChannel channel = objectRouter.InterlinkInboundCarriedObject(globalReference, context);

            bool objectIsOriginatedLocally = globalReference.ServiceId == serviceId;
            bool inboundResolvingOnService = context.ProcessingComponent == Internals.Component.GenericService;

            // A service that receives back an object it created must already know it. A transient
            // object gets one more use for the exchange session. Any other lifetime must still be
            // registered, or the call fails before any local object is made.
            if (objectIsOriginatedLocally && inboundResolvingOnService)
            {
                if (globalReference.ObjectLifetime == ObjectLifetime.Transient)
                {
                    serviceObjectMapper.IncrementTransientObjectUseCount(globalReference, context);
                }
                else
                {
                    if (!serviceObjectMapper.IsGlobalReferenceRegistered(globalReference))
                    {
                        throw new Exceptions.Infrastructure.InfrastructureException($"Cannot accept object " +
                            $"with global ID '{globalReference.FullObjectId}' and type {globalReference.ObjectType} " +
                            $"because no such object is registered.");
                    }
                }
            }

            // Every path, including the one for objects this service created, ends with a
            // client-side local object bound to the router's channel.
            ObjectBindings bindings = new ObjectBindings(channel, scopeAdapter);
            ObjectReference localReference = clientObjectMapper.GetOrCreateLocalObject(globalReference, bindings, context);
            globalReference.FillInLocalData(localReference);
        }


        /// <summary>
        /// The target of an outgoing call comes from the client mapper's record of the proxy's
        /// global reference.
        /// </summary>
        public void ResolveOutboundExecutingObjectReference(ObjectReference localReference, ObjectManagementContext context)
        {
            ObjectReference globalReference = clientObjectMapper.GetGlobalReference(localReference);
            localReference.FillInGlobalData(globalReference);
        }


        public void ResolveOutboundCarriedObjectReference(ObjectReference localReference, ObjectManagementContext context)
        {
            ObjectReference globalReference = null;

            if (context.ProcessingComponent == Internals.Component.GenericService)
            {
                globalReference = serviceObjectMapper.GetOrCreateGlobalReference(localReference, context);
            }
            else if (context.ProcessingComponent == Internals.Component.GenericClient)
            {
                // A proxy passed back to the service that created it reuses its existing global
                // reference, for example an object from service S sent in a call whose target is
                // S.
                ObjectReference preCachedGlobalReference;
                bool preCachedGlobalReferenceFound = clientObjectMapper.TryGetGlobalReference(localReference, out preCachedGlobalReference);

                bool targetServiceIsOriginator = preCachedGlobalReferenceFound &&
                    preCachedGlobalReference.ServiceId == context.TargetServiceId;

                if (targetServiceIsOriginator)
                {
                    globalReference = preCachedGlobalReference;
                }

                // This check applies even when the reference was reused above: without a
                // reverse-capable exchange channel, the whole call fails.
                bool carriedObjectPassingFromReverseChannelToForward =
                    context.ExchangeChannel != null && context.ExchangeChannel is IReverseCapableChannel;

                if (!carriedObjectPassingFromReverseChannelToForward)
                {
                    throw new Exceptions.Infrastructure.InfrastructureException("Object cannot be passed via method parameter on a " +
                        "callback interface.");
                }

                // Otherwise the client object is registered with the service mapper, so this
                // process now serves it under the mapper's service ID.
                if (globalReference == null)
                {
                    globalReference = serviceObjectMapper.GetOrCreateGlobalReference(localReference, context);
                }
            }
            else
            {
                throw new ArgumentException(string.Format("Cannot resolve outbound carried object reference in the context " +
                    "of '{0}' processing component.", context.ProcessingComponent));
            }

            localReference.FillInGlobalData(globalReference);
            objectRouter.InterlinkOutboundCarriedObject(globalReference, context);
        }
    }
}
