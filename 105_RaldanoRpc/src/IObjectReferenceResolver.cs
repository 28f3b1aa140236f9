namespace Raldano.Rpc
{
    /// <summary>
    /// Resolves the object references that a call, an event or a return value carries in or out.
    /// </summary>
    public interface IObjectReferenceResolver
    {
        void ResolveInboundExecutingObjectReference(ObjectReference globalReference, ObjectManagementContext context);

        void ResolveInboundCarriedObjectReference(ObjectReference globalReference, ObjectManagementContext context);

        void ResolveOutboundExecutingObjectReference(ObjectReference reference, ObjectManagementContext context);

        void ResolveOutboundCarriedObjectReference(ObjectReference reference, ObjectManagementContext context);
    }
}
