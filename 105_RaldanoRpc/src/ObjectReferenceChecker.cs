/*
 * Checks only a reference's lifetime. A mismatch throws InfrastructureException naming both
 * lifetimes, for example expected Transient but Permanent provided; extent and type are not
 * checked.
 */
using Raldano.Exceptions.Infrastructure;

namespace  Raldano.Rpc
{
    public static class ObjectReferenceChecker
    {
        public static void Check(ObjectReference objectReference, ObjectLifetime expectedObjectLifetime)
        {
            ObjectLifetime objectLifetime = objectReference.ObjectLifetime;

            if (objectLifetime != expectedObjectLifetime)
            {
                throw new InfrastructureException(string.Format("Reference mismatch. Expected '{0}' lifetime, but '{1}' was provided.",
                    expectedObjectLifetime, objectLifetime));
            }
        }
    }
}
