/*
 * Maps global object references received from remote services to local client objects and back,
 * keyed both by full global ID and by local object ID. Each global ID has one ObjectData whose
 * forms, one per object type, hold an optional permanent local reference and a weakly held
 * transient one with per-session use counts. GetOrCreateLocalObject creates or reuses local
 * objects through ClientObjectFactory, RemoveLocalObject drops them, and the lookup methods turn
 * local references back into global ones. All state sits in two plain dictionaries guarded by one
 * lock, which nested calls re-enter because C# locks are reentrant.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    internal class ClientObjectMapper
    {
        private readonly ClientObjectFactory objectFactory;
        private readonly object mappingLock;
        /// <summary>
        /// Keyed by FullObjectId in the form serviceId:objectId, with at most one live ObjectData
        /// per global object.
        /// </summary>
        private readonly Dictionary<string, ObjectData> objectDataByGlobalId;
        /// <summary>
        /// Keyed by local object ID. Several IDs can point at the same ObjectData, and a stale
        /// transient ID may point at a standalone ObjectData that is absent from
        /// objectDataByGlobalId.
        /// </summary>
        private readonly Dictionary<object, ObjectData> objectDataByLocalId;

        public ClientObjectMapper(ClientObjectFactory objectFactory)
        {
            this.objectFactory = objectFactory;
            this.mappingLock = new object();
            this.objectDataByGlobalId = new Dictionary<string, ObjectData>();
            this.objectDataByLocalId = new Dictionary<object, ObjectData>();
        }

        /// <summary>
        /// Strict variant of GetOrCreateLocalObject that refuses, rather than returns, an existing
        /// permanent local object for this global ID and type. The nested call re-enters the same
        /// lock, so the check and the creation happen as one step.
        /// </summary>
        public ObjectReference CreateLocalObject(ObjectReference globalReference, ObjectBindings bindings,
            ObjectManagementContext context)
        {
            lock (mappingLock)
            {
                ObjectData objectData;
                ObjectFormData objectFormData;
                if (objectDataByGlobalId.TryGetValue(globalReference.FullObjectId, out objectData) &&
                    objectData.Forms.TryGetValue(globalReference.ObjectType, out objectFormData) &&
                    objectFormData.PermanentLocalObject != null)
                {
                    throw new InfrastructureException(string.Format("Cannot create local object because another permanent local object has already been registered for global object ID '{0}' and type '{1}'.",
                        globalReference.FullObjectId, globalReference.ObjectType));
                }

                return GetOrCreateLocalObject(globalReference, bindings, context);
            }
        }

        /// <summary>
        /// Returns the local reference for a global one, creating the ObjectData, the form and the
        /// local object as needed. Permanent references reuse the form's stored reference.
        /// Transient references reuse the client object while its weak reference is alive,
        /// returning a new local reference with the same local ID. Every transient call adds one
        /// use for the context's exchange session, so two calls in session A give a count of 2.
        /// </summary>
        public ObjectReference GetOrCreateLocalObject(ObjectReference globalReference, ObjectBindings bindings,
            ObjectManagementContext context)
        {
            lock (mappingLock)
            {
                ObjectData objectData;
                if (!objectDataByGlobalId.TryGetValue(globalReference.FullObjectId, out objectData))
                {
                    // CreateObjectData registers the new entry in objectDataByGlobalId at once.
                    objectData = CreateObjectData(globalReference.ServiceId, globalReference.ObjectId);
                }
                
                // Set by TryGetTarget below when the transient object is still alive. It stays
                // null otherwise, which makes the transient branch create a new object.
                IClientObject clientObject = null;
                ObjectFormData objectFormData;
                if (objectData.Forms.TryGetValue(globalReference.ObjectType, out objectFormData))
                {
                    // The transient proxy was never created or has been collected, and the form
                    // holds no permanent object. The old local
                    // ID is moved to a standalone ObjectData so a later removal by that ID still
                    // resolves. The global entry then gets a fresh form whose use counts start at
                    // zero.
                    if (globalReference.IsTransient &&
                        (objectFormData.TransientLocalObjectFactory == null ||
                        !objectFormData.TransientLocalObjectFactory.TryGetTarget(out clientObject)) &&
                        objectFormData.PermanentLocalObject == null)
                    {
                        ObjectData tempObjectData = new ObjectData(globalReference.ServiceId, globalReference.ObjectId);
                        ObjectFormData tempObjectFormData = tempObjectData.AddForm(globalReference.ObjectType, globalReference);
                        tempObjectFormData.TransientLocalObjectId = objectFormData.TransientLocalObjectId;
                        objectDataByLocalId[objectFormData.TransientLocalObjectId] = tempObjectData;

                        objectData.RemoveForm(globalReference.ObjectType);
                        objectFormData = objectData.AddForm(globalReference.ObjectType, globalReference);
                    }
                }
                else
                {
                    // First time this type is seen for the global object; the form's global
                    // reference is a copy made by AddForm.
                    objectFormData = objectData.AddForm(globalReference.ObjectType, globalReference);
                }

                ObjectReference localReference = null;
                if (globalReference.IsPermanent)
                {
                    if (objectFormData.PermanentLocalObject == null)
                    {
                        localReference = objectFactory.CreateLocalObject(globalReference, bindings);
                        objectFormData.PermanentLocalObject = localReference;
                        // Maps the new local ID back to the shared ObjectData so RemoveLocalObject
                        // and TryGetGlobalReference can find it; Add throws on a duplicate ID.
                        objectDataByLocalId.Add(localReference.LocalObjectId, objectData);
                    }
                    else
                    {
                        localReference = objectFormData.PermanentLocalObject;
                    }
                }
                else if (globalReference.IsTransient)
                {
                    if (clientObject != null)
                    {
                        object localObjectId = clientObject.LocalReference.LocalObjectId;
                        // Fresh local reference around the surviving instance. No new mapping is
                        // added because its local ID was registered when the object was created.
                        localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, localObjectId, clientObject, ObjectLifetime.Transient);
                    }
                    else
                    {
                        localReference = objectFactory.CreateLocalObject(globalReference, bindings);
                        // Held weakly so the mapper does not keep the transient object alive. The
                        // cast holds because ClientObjectFactory rejects transient instances that
                        // lack IClientObject.
                        objectFormData.TransientLocalObjectFactory = new WeakReference<IClientObject>((IClientObject)localReference.ObjectAccessor);
                        objectFormData.TransientLocalObjectId = localReference.LocalObjectId;
                        objectDataByLocalId.Add(localReference.LocalObjectId, objectData);
                    }

                    // Counts this use against the exchange session; ObjectFormData throws for a
                    // null or empty session ID.
                    objectFormData.IncrementTransientUseCount(context.ExchangeSessionId);
                }
                else
                {
                    // Reached for any lifetime other than Permanent or Transient.
                    throw new InfrastructureException(string.Format("Cannot process reference of unknown object lifetime of '{0}'.", globalReference.ObjectLifetime));
                }

                return localReference;
            }
        }

        /// <summary>
        /// Unregisters a local object by local ID and type. It returns the object's global
        /// reference together with the total transient use count, taken before any state is
        /// cleared. Without a permanent object the whole form is dropped; with one, only the
        /// transient state is reset and the permanent mapping stays.
        /// </summary>
        public ObjectRemovalResult RemoveLocalObject(ObjectReference localReference)
        {
            lock(mappingLock)
            {
                ObjectData objectData;
                ObjectFormData objectFormData;
                if (objectDataByLocalId.TryGetValue(localReference.LocalObjectId, out objectData) &&
                    objectData.Forms.TryGetValue(localReference.ObjectType, out objectFormData))
                {
                    // Built first so the reported count reflects the uses gathered before the
                    // reset below.
                    ObjectRemovalResult removalResult = new ObjectRemovalResult(objectFormData.GlobalReference, objectFormData.TotalTransientUseCount);
                    if (objectFormData.PermanentLocalObject == null)
                    {
                        objectData.RemoveForm(objectFormData.ObjectType);
                        objectDataByLocalId.Remove(localReference.LocalObjectId);
                        ObjectData globalObjectData;
                        // The ReferenceEquals check matters for the standalone ObjectData made
                        // when a collected transient was replaced. It shares FullObjectId with the
                        // live entry, and removing it must not evict that newer entry.
                        if (objectData.Forms.Count == 0 &&
                            objectDataByGlobalId.TryGetValue(objectData.FullObjectId, out globalObjectData) &&
                            ReferenceEquals(globalObjectData, objectData))
                        {
                            objectDataByGlobalId.Remove(objectData.FullObjectId);
                        }
                    }
                    else
                    {
                        objectFormData.TransientLocalObjectFactory = null;
                        objectFormData.ResetTransientUseCount();
                        // Keeps the permanent object's own ID mapped and removes only a separate
                        // transient ID.
                        if (!Equals(localReference.LocalObjectId, objectFormData.PermanentLocalObject.LocalObjectId))
                        {
                            objectDataByLocalId.Remove(localReference.LocalObjectId);
                        }
                    }

                    return removalResult;
                }

                // The message shows the ID's hash code in hex rather than the ID itself.
                throw new InfrastructureException(string.Format("Cannot remove local transient object with the given local ID (hash code '{0:X}') and type '{1}' because no such object is registered.",
                    localReference.LocalObjectId.GetHashCode(), localReference.ObjectType));
            }
        }

        /// <summary>
        /// Throwing variant of TryGetGlobalReference; the lock is taken inside that call.
        /// </summary>
        public ObjectReference GetGlobalReference(ObjectReference localReference)
        {
            ObjectReference globalReference;
            if (TryGetGlobalReference(localReference, out globalReference))
            {
                return globalReference;
            }

            throw new InfrastructureException(string.Format("Cannot map local object with the given local ID (hash code '{0:X}') and type '{1}' because no such object is registered.",
                    localReference.LocalObjectId.GetHashCode(), localReference.ObjectType));
        }

        /// <summary>
        /// Both the local ID and the object type must match. The returned reference is the form's
        /// stored copy, shared among all callers.
        /// </summary>
        public bool TryGetGlobalReference(ObjectReference localReference, out ObjectReference globalReference)
        {
            lock(mappingLock)
            {
                ObjectData objectData;
                ObjectFormData objectFormData;
                if (objectDataByLocalId.TryGetValue(localReference.LocalObjectId, out objectData) &&
                    objectData.Forms.TryGetValue(localReference.ObjectType, out objectFormData))
                {
                    globalReference = objectFormData.GlobalReference;
                    return true;
                }
                else
                {
                    globalReference = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Collects the still-alive transient objects into a new list under the lock, so callers
        /// can enumerate the result after the lock is released. Collected objects are skipped.
        /// </summary>
        public IEnumerable<IClientObject> GetAllTransientLocalObjects()
        {
            lock(mappingLock)
            {
                List<IClientObject> transientLocalObjects = new List<IClientObject>();
                foreach (ObjectFormData objectFormData in objectDataByLocalId.Values.SelectMany(d => d.Forms.Values))
                {
                    IClientObject clientObject;
                    if (objectFormData.TransientLocalObjectFactory != null && objectFormData.TransientLocalObjectFactory.TryGetTarget(out clientObject))
                    {
                        transientLocalObjects.Add(clientObject);
                    }
                }

                return transientLocalObjects;
            }
        }

        /// <summary>
        /// Only called after a failed lookup under the lock, so the Add cannot meet an existing
        /// key.
        /// </summary>
        private ObjectData CreateObjectData(string serviceId, int objectId)
        {
            ObjectData objectData = new ObjectData(serviceId, objectId);
            objectDataByGlobalId.Add(objectData.FullObjectId, objectData);
            return objectData;
        }
    }
}
