/*
 * Static entry points for building ObjectReference instances, whose constructors are internal.
 * Global overloads take service and object IDs, and local overloads take a local ID and an
 * accessor. The copy overloads put one extent of an existing reference into a new instance.
 */
using System;

namespace Raldano.Rpc
{
    public class ObjectReferenceFactory
    {
        /// <summary>
        /// Defaults the lifetime to Permanent.
        /// </summary>
        public static ObjectReference CreateGlobalReference(string objectType, string serviceId, int objectId)
        {
            return CreateGlobalReference(objectType, serviceId, objectId, ObjectLifetime.Permanent);
        }

        public static ObjectReference CreateGlobalReference(string objectType, string serviceId, int objectId, ObjectLifetime objectLifetime)
        {
            return new ObjectReference(objectType, serviceId, objectId, objectLifetime);
        }

        /// <summary>
        /// Copies only the global half, so local data on a reference holding both extents is not
        /// carried over; a source without global extent throws ArgumentException.
        /// </summary>
        public static ObjectReference CreateGlobalReference(ObjectReference globalReference)
        {
            if (!globalReference.IsGlobal)
            {
                throw new ArgumentException("Source object reference needs to have global extent.", nameof(globalReference));
            }

            return new ObjectReference(globalReference.ObjectType, globalReference.ServiceId, globalReference.ObjectId, globalReference.ObjectLifetime);
        }

        /// <summary>
        /// Uses the accessor as the local ID as well, with a Permanent lifetime by default through
        /// the overload below.
        /// </summary>
        [Obsolete("Use factory method accepting local object ID and object accessor separately.")]
        public static ObjectReference CreateLocalReference(string objectType, object objectAccessor)
        {
            return CreateLocalReference(objectType, objectAccessor, ObjectLifetime.Permanent);
        }

        [Obsolete("Use factory method accepting local object ID and object accessor separately.")]
        public static ObjectReference CreateLocalReference(string objectType, object objectAccessor, ObjectLifetime objectLifetime)
        {
            return new ObjectReference(objectType, objectAccessor, objectAccessor, objectLifetime);
        }

        public static ObjectReference CreateLocalReference(string objectType, object localObjectId, object objectAccessor, ObjectLifetime objectLifetime)
        {
            return new ObjectReference(objectType, localObjectId, objectAccessor, objectLifetime);
        }

        /// <summary>
        /// Copies only the local half, referring to the same ID and accessor objects; a source
        /// without local extent throws ArgumentException.
        /// </summary>
        public static ObjectReference CreateLocalReference(ObjectReference localReference)
        {
            if (!localReference.IsLocal)
            {
                throw new ArgumentException("Source object reference needs to have local extent.", nameof(localReference));
            }

            return new ObjectReference(localReference.ObjectType, localReference.LocalObjectId, localReference.ObjectAccessor, localReference.ObjectLifetime);
        }
    }
}
