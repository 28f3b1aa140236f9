/*
 * Groups the per-type forms of one global object, identified by service ID and object ID, for the
 * client object mapper. FullObjectId uses the same serviceId:objectId format as ObjectReference.
 */
using System.Collections.Generic;

namespace Raldano.Rpc
{
    internal class ObjectData
    {
        private readonly Dictionary<string, ObjectFormData> forms;

        public ObjectData(string serviceId, int objectId)
        {
            ServiceId = serviceId;
            ObjectId = objectId;
            forms = new Dictionary<string, ObjectFormData>();
        }

        public string FullObjectId => $"{ServiceId}:{ObjectId}";

        public string ServiceId { get; }

        public int ObjectId { get; }

        public IReadOnlyDictionary<string, ObjectFormData> Forms => forms;

        /// <summary>
        /// Keys the form by objectType while copying the reference's own type, service, ID and
        /// lifetime into a new global reference. Dictionary.Add throws for a type already present,
        /// so ClientObjectMapper removes the old form first.
        /// </summary>
        public ObjectFormData AddForm(string objectType, ObjectReference globalReference)
        {
            ObjectReference objectGlobalReference = ObjectReferenceFactory.CreateGlobalReference(globalReference.ObjectType,
                globalReference.ServiceId, globalReference.ObjectId, globalReference.ObjectLifetime);

            ObjectFormData objectFormData = new ObjectFormData(objectType, objectGlobalReference);
            forms.Add(objectType, objectFormData);
            return objectFormData;
        }

        public void RemoveForm(string objectType)
        {
            forms.Remove(objectType);
        }
    }
}
