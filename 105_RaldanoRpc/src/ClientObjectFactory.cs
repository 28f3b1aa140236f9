/*
 * Holds one factory method per object type name and uses it to turn a global object reference into
 * a local reference to a newly created instance.
 */
using System;
using System.Collections.Concurrent;

namespace Raldano.Rpc
{
    internal class ClientObjectFactory
    {
        private readonly ConcurrentDictionary<string, ObjectFactoryMethod> factoryMethods;

        public ClientObjectFactory()
        {
            factoryMethods = new ConcurrentDictionary<string, ObjectFactoryMethod>();
        }

        /// <summary>
        /// TryAdd keeps the first method registered for a type and returns false for any later one.
        /// </summary>
        public bool TryAddFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
        {
            return factoryMethods.TryAdd(objectType, factoryMethod);
        }

        public ObjectReference CreateLocalObject(ObjectReference globalReference, ObjectBindings objectBindings)
        {
            string objectType = globalReference.ObjectType;
            // The indexer throws KeyNotFoundException when no factory method is registered for the
            // type.
            object instance = factoryMethods[objectType](globalReference, objectBindings.Channel, objectBindings.Scope);

            // Transient objects must implement IClientObject, because their local ID comes from
            // the client object's own local reference.
            if (globalReference.ObjectLifetime == ObjectLifetime.Transient && !(instance is IClientObject))
            {
                throw new InvalidOperationException("Cannot use local object, which does not implement Raldano.Rpc.IClientObject interface, as a transient one.");
            }

            object localObjectId;
            IClientObject clientObject = instance as IClientObject;

            if (clientObject != null)
            {
                localObjectId = clientObject.LocalReference.LocalObjectId;
            }
            else
            {
                // Without IClientObject the instance itself serves as the local ID, so its Equals
                // and GetHashCode decide later dictionary lookups.
                localObjectId = instance;
            }

            return ObjectReferenceFactory.CreateLocalReference(objectType, localObjectId, instance, globalReference.ObjectLifetime);
        }
    }
}
