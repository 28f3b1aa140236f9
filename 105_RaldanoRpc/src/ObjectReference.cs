/*
 * Identifies a remote object globally by service ID and numeric object ID, locally by a local
 * object ID and an accessor object, or both. Extent records which halves are filled. Each half's
 * getters throw InvalidOperationException when that extent is missing, so callers must check
 * IsGlobal or IsLocal first. The constructors are internal and set exactly one extent, and
 * FillInLocalData and FillInGlobalData add the other half later, each at most once. Type and
 * lifetime are fixed at construction.
 */
using System;

namespace Raldano.Rpc
{
    public class ObjectReference
    {
        /// <summary>
        /// Backing fields are read only through the extent-checked getters. The private setters
        /// write them without checks, so the fill methods can fill them in before the extent flag
        /// is raised.
        /// </summary>
        private string serviceId;
        private int objectId;
        private object localObjectId;
        private object objectAccessor;

        internal ObjectReference(string objectType, string serviceId, int objectId, ObjectLifetime objectLifetime)
        {
            Extent = ObjectReferenceExtent.Global;
            ObjectType = objectType;
            ServiceId = serviceId;
            ObjectId = objectId;
            ObjectLifetime = objectLifetime;
        }

        internal ObjectReference(string objectType, object localObjectId, object objectAccessor,
            ObjectLifetime objectLifetime)
        {
            Extent = ObjectReferenceExtent.Local;
            ObjectType = objectType;
            LocalObjectId = localObjectId;
            ObjectAccessor = objectAccessor;
            ObjectLifetime = objectLifetime;
        }

        /// <summary>
        /// The fill methods combine values with bitwise OR, and HasFlag lets a reference holding
        /// both extents report true for both IsGlobal and IsLocal.
        /// </summary>
        public ObjectReferenceExtent Extent { get; private set; }

        public bool IsGlobal => Extent.HasFlag(ObjectReferenceExtent.Global);

        public bool IsLocal => Extent.HasFlag(ObjectReferenceExtent.Local);

        public string ObjectType { get; }

        /// <summary>
        /// Formatted as serviceId:objectId, for example svc:7, the same form
        /// ObjectData.FullObjectId builds. ClientObjectMapper uses both as keys into the same
        /// dictionary.
        /// </summary>
        public string FullObjectId
        {
            get
            {
                if (!IsGlobal)
                {
                    throw new InvalidOperationException(string.Format("Cannot provide full object ID for object reference of '{0}' extent.", Extent));
                }

                return $"{ServiceId}:{ObjectId}";
            }
        }

        public string ServiceId
        {
            get
            {
                if (!IsGlobal)
                {
                    throw new InvalidOperationException(string.Format("Cannot provide service ID for object reference of '{0}' extent.", Extent));
                }

                return serviceId;
            }
            private set { serviceId = value; }
        }

        public int ObjectId
        {
            get
            {
                if (!IsGlobal)
                {
                    throw new InvalidOperationException(string.Format("Cannot provide object ID for object reference of '{0}' extent.", Extent));
                }

                return objectId;
            }
            private set { objectId = value; }
        }

        public ObjectLifetime ObjectLifetime { get; }

        public bool IsPermanent => ObjectLifetime == ObjectLifetime.Permanent;

        public bool IsTransient => ObjectLifetime == ObjectLifetime.Transient;

        /// <summary>
        /// May be the accessor itself when the client object supplies no ID of its own, so the
        /// equality and hashing of this value decide lookups in ClientObjectMapper.
        /// </summary>
        public object LocalObjectId
        {
            get
            {
                if (!IsLocal)
                {
                    throw new InvalidOperationException(string.Format("Cannot provide local object ID for object reference of '{0}' extent.", Extent));
                } 

                return localObjectId;
            }
            private set { localObjectId = value; }
        }

        public object ObjectAccessor
        {
            get
            {
                if (!IsLocal)
                {
                    throw new InvalidOperationException(string.Format("Cannot provide object accessor for object reference of '{0}' extent.", Extent));
                }

                return objectAccessor;
            }
            private set { objectAccessor = value; }
        }

        /// <summary>
        /// Copies the local ID and accessor from a local source onto a reference without local
        /// extent, then adds the Local flag. It throws InvalidOperationException if this reference
        /// is already local and ArgumentException if the source is not. This reference keeps its
        /// own type, lifetime and global data.
        /// </summary>
        public void FillInLocalData(ObjectReference localReference)
        {
            if (Extent.HasFlag(ObjectReferenceExtent.Local))
            {
                throw new InvalidOperationException("Destination object reference already has local extent.");
            }

            if (!localReference.IsLocal)
            {
                throw new ArgumentException("Source object reference needs to have local extent.", nameof(localReference));
            }

            this.LocalObjectId = localReference.LocalObjectId;
            this.ObjectAccessor = localReference.ObjectAccessor;
            this.Extent = this.Extent | ObjectReferenceExtent.Local;
        }

        /// <summary>
        /// Mirror of FillInLocalData for the global half: service ID and object ID are copied,
        /// while the source's object type and lifetime are ignored.
        /// </summary>
        public void FillInGlobalData(ObjectReference globalReference)
        {
            if (Extent.HasFlag(ObjectReferenceExtent.Global))
            {
                throw new InvalidOperationException("Destination object reference already has global extent.");
            }

            if (!globalReference.IsGlobal)
            {
                throw new ArgumentException("Source object reference needs to have global extent.", nameof(globalReference));
            }

            this.ServiceId = globalReference.ServiceId;
            this.ObjectId = globalReference.ObjectId;
            this.Extent = this.Extent | ObjectReferenceExtent.Global;
        }
    }
}
