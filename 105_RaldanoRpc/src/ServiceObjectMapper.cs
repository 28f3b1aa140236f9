/*
 * Keeps the table of objects this service exposes. Each local object maps to a global reference
 * built from the service ID and a sequence-generated object ID. One object can be exposed under
 * several types, each a form with its own global reference. A form may hold a permanent local
 * object, a transient one, or both. Transient uses are counted per session, and objects are
 * indexed by session so that ending a session can drop its counts. Counts that fall to zero
 * release forms and then the whole entry. One lock guards all three dictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using Raldano.Rpc.Internals;


namespace Raldano.Rpc
{
    internal class ServiceObjectMapper
    {
        private readonly string serviceId;
        /// <summary>
        /// Called only when a local object is first seen, so each object gets one ID shared by all
        /// its forms.
        /// </summary>
        private readonly SequenceNumberGenerator objectIdGenerator;
        private readonly object mappingLock;
        private readonly Dictionary<string, ObjectData> objectDataByGlobalId;
        /// <summary>
        /// Keyed by local object ID, so a local object that is sent again reuses its object ID.
        /// </summary>
        private readonly Dictionary<object, ObjectData> objectDataByLocalId;
        /// <summary>
        /// Lists the objects on which a session has transient uses. Entries stay until
        /// CleanupSessionData removes the session.
        /// </summary>
        private readonly Dictionary<string, HashSet<ObjectData>> objectDataBySessionId;


        public ServiceObjectMapper(string serviceId)
        {
            this.serviceId = serviceId;
            objectIdGenerator = new SequenceNumberGenerator();
            mappingLock = new object();
            objectDataByGlobalId = new Dictionary<string, ObjectData>();
            objectDataByLocalId = new Dictionary<object, ObjectData>();
            objectDataBySessionId = new Dictionary<string, HashSet<ObjectData>>();
        }


        /// <summary>
        /// Registers or finds a local object being sent out and returns the global reference of its
        /// form. For example, a local object sent first as type A and then as type B gets one new
        /// object ID, say 7, and two forms, A and B, each with its own global reference carrying ID
        /// 7.
        /// </summary>
        public ObjectReference GetOrCreateGlobalReference(ObjectReference localReference, ObjectManagementContext context)
        {
            lock(mappingLock)
            {
                ObjectData objectData;
                bool dataForObjectFound = objectDataByLocalId.TryGetValue(localReference.LocalObjectId, out objectData);

                if (!dataForObjectFound)
                {
                    int objectId = objectIdGenerator.GenerateSequenceNumber();

                    objectData = new ObjectData(serviceId, objectId);
                    objectDataByLocalId.Add(localReference.LocalObjectId, objectData);
                    objectDataByGlobalId.Add(objectData.FullObjectId, objectData);
                }

                ObjectFormData objectFormData;
                bool formDataFound = objectData.Forms.TryGetValue(localReference.ObjectType, out objectFormData);

                if (!formDataFound)
                {
                    // The form's global reference keeps the lifetime of the reference that created
                    // it; later references of the same type reuse it as is.
                    ObjectReference formGlobalReference = ObjectReferenceFactory.CreateGlobalReference(localReference.ObjectType, serviceId,
                        objectData.ObjectId, localReference.ObjectLifetime);

                    objectFormData = objectData.AddForm(localReference.ObjectType, formGlobalReference);
                }

                // A form stores a permanent or transient local object only while it has none of
                // that kind; a later one of the same type is not stored.
                if (localReference.IsPermanent)
                {
                    if (objectFormData.PermanentLocalObject == null)
                    {
                        objectFormData.PermanentLocalObject = localReference;
                    }
                }
                else if (localReference.IsTransient)
                {
                    if (objectFormData.TransientLocalObject == null)
                    {
                        objectFormData.TransientLocalObjectId = localReference.LocalObjectId;
                        objectFormData.TransientLocalObject = localReference;
                    }

                    // Each outbound transient send counts one use for the exchange session, so
                    // sending the same object twice in session S gives S a count of 2.
                    AssociateObjectDataWithSession(objectData, context.ExchangeSessionId);
                    objectFormData.IncrementTransientUseCount(context.ExchangeSessionId);
                }
                else
                {
                    throw new Exceptions.Infrastructure.InfrastructureException($"Cannot process reference of unknown object lifetime of '{localReference.ObjectLifetime}'.");
                }

                return objectFormData.GlobalReference;
            }
        }


        /// <summary>
        /// Returns the local object for an inbound global reference, chosen by that reference's
        /// lifetime. A transient lookup returns null when the form survives only because of its
        /// permanent object.
        /// </summary>
        public ObjectReference GetLocalObject(ObjectReference globalReference)
        {
            lock (mappingLock)
            {
                ObjectData objectData;
                ObjectFormData objectFormData = null;
                bool foundFormData = objectDataByGlobalId.TryGetValue(globalReference.FullObjectId, out objectData)
                    && objectData.Forms.TryGetValue(globalReference.ObjectType, out objectFormData);

                if (!foundFormData)
                {
                    throw new Exceptions.Infrastructure.InfrastructureException($"Cannot map object with global ID '{globalReference.FullObjectId}' and type '{globalReference.ObjectType}' because no such object is registered.");
                }

                if (globalReference.ObjectLifetime == ObjectLifetime.Permanent)
                {
                    return objectFormData.PermanentLocalObject;
                }
                else if (globalReference.ObjectLifetime == ObjectLifetime.Transient)
                {
                    return objectFormData.TransientLocalObject;
                }
                else
                {
                    throw new Exceptions.Infrastructure.InfrastructureException($"Cannot process reference of unknown object lifetime of '{globalReference.ObjectLifetime}'.");
                }
            }
        }


        /// <summary>
        /// True only when both the global ID and the form for the reference's type exist.
        /// </summary>
        public bool IsGlobalReferenceRegistered(ObjectReference globalReference)
        {
            lock (mappingLock)
            {
                ObjectData objectData;
                if (objectDataByGlobalId.TryGetValue(globalReference.FullObjectId, out objectData))
                {
                    if (objectData.Forms.ContainsKey(globalReference.ObjectType))
                    {
                        return true;
                    }
                }

                return false;
            }
        }


        /// <summary>
        /// Used when a transient object comes back in, adding one use for the exchange session.
        /// Permanent references and unregistered objects throw.
        /// </summary>
        public void IncrementTransientObjectUseCount(ObjectReference globalReference, ObjectManagementContext context)
        {
            if(!globalReference.IsTransient)
            {
                throw new Exceptions.Infrastructure.InfrastructureException($"Cannot increment use count of object with '{globalReference.ObjectLifetime}' lifetime.");
            }

            lock (mappingLock)
            {
                ObjectData objectData;
                ObjectFormData objectFormData = null;
                bool foundFormData = objectDataByGlobalId.TryGetValue(globalReference.FullObjectId, out objectData)
                    && objectData.Forms.TryGetValue(globalReference.ObjectType, out objectFormData);

                if (foundFormData)
                {
                    AssociateObjectDataWithSession(objectData, context.ExchangeSessionId);
                    objectFormData.IncrementTransientUseCount(context.ExchangeSessionId);
                }
                else
                {
                    throw new Exceptions.Infrastructure.InfrastructureException($"Cannot map object with global ID '{globalReference.FullObjectId}' and type '{globalReference.ObjectType}' because no such object is registered.");
                }
            }
        }


        /// <summary>
        /// Subtracts step uses for the exchange session, then lets
        /// ReflectTransientUseCountDecrement remove whatever has reached zero.
        /// </summary>
        public void DecrementTransientObjectUseCount(ObjectReference globalReference, int step, ObjectManagementContext context)
        {
            if (!globalReference.IsTransient)
            {
                throw new Exceptions.Infrastructure.InfrastructureException($"Cannot decrement use count of object with '{globalReference.ObjectLifetime}' lifetime.");
            }

            lock (mappingLock)
            {
                ObjectData objectData;
                ObjectFormData objectFormData = null;
                bool foundFormData = objectDataByGlobalId.TryGetValue(globalReference.FullObjectId, out objectData)
                    && objectData.Forms.TryGetValue(globalReference.ObjectType, out objectFormData);

                if (foundFormData)
                {
                    objectFormData.DecrementTransientUseCount(step, context.ExchangeSessionId);
                    ReflectTransientUseCountDecrement(objectData, objectFormData);
                }
                else
                {
                    throw new Exceptions.Infrastructure.InfrastructureException($"Cannot map object with global ID '{globalReference.FullObjectId}' and type '{globalReference.ObjectType}' because no such object is registered.");
                }
            }
        }


        /// <summary>
        /// Drops every transient use the session holds and releases objects that no other session
        /// or permanent object keeps. An unknown session does nothing.
        /// </summary>
        public void CleanupSessionData(string sessionId)
        {
            lock (mappingLock)
            {
                HashSet<ObjectData> objectDataSet;

                if (objectDataBySessionId.TryGetValue(sessionId, out objectDataSet))
                {
                    foreach (ObjectData objectData in objectDataSet.ToArray())
                    {
                        foreach (ObjectFormData objectFormData in objectData.Forms.Values.ToArray())       // create a copy, as we will modify the collection inside of loop
                        {
                            objectFormData.TryResetTransientUseCountForSession(sessionId);
                            ReflectTransientUseCountDecrement(objectData, objectFormData);
                        }
                    }

                    objectDataBySessionId.Remove(sessionId);
                }
            }
        }


        /// <summary>
        /// Callers hold mappingLock; the set ignores an object already associated with the session.
        /// </summary>
        private void AssociateObjectDataWithSession(ObjectData objectData, string sessionId)
        {
            HashSet<ObjectData> objectDataSet;

            if (!objectDataBySessionId.TryGetValue(sessionId, out objectDataSet))
            {
                objectDataBySessionId[sessionId] = new HashSet<ObjectData>();
                objectDataSet = objectDataBySessionId[sessionId];
            }

            objectDataSet.Add(objectData);
        }


        /// <summary>
        /// Runs after every decrement. At a total of zero, a form without a permanent object is
        /// removed, and the local-ID and global entries go once no forms remain. A
        /// form that has a permanent object only loses its transient object and keeps its global
        /// reference.
        /// </summary>
        private void ReflectTransientUseCountDecrement(ObjectData objectData, ObjectFormData objectFormData)
        {
            // The total spans all sessions: with session A at 1 and B at 2, A falling to 0 leaves
            // a total of 2, and nothing is removed.
            if (objectFormData.TotalTransientUseCount == 0)
            {
                if (objectFormData.PermanentLocalObject == null)
                {
                    objectData.RemoveForm(objectFormData.ObjectType);

                    if (objectData.Forms.Count == 0)
                    {
                        // The local-ID entry is found through the transient local object ID
                        // recorded on the form.
                        objectDataByLocalId.Remove(objectFormData.TransientLocalObjectId);
                        objectDataByGlobalId.Remove(objectData.FullObjectId);
                    }
                }
                else
                {
                    objectFormData.TransientLocalObject = null;
                }
            }
        }
    }
}
