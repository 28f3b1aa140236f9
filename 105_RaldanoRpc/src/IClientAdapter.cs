namespace Raldano.Rpc
{
    /// <summary>
    /// What a client needs of its scope to map object references between their local and global forms.
    /// </summary>
    public interface IClientAdapter
    {
        IObjectReferenceResolver ObjectReferenceResolver { get; }

        ObjectReference CreateLocalObject(ObjectReference globalReference, ObjectBindings bindings);

        ObjectReference GetOrCreateLocalObject(ObjectReference globalReference, ObjectBindings bindings);

        ObjectReference GetGlobalReference(ObjectReference localReference);

        ObjectReference GetOrCreateGlobalReference(ObjectReference localReference, ObjectBindings bindings, ObjectManagementContext context);

        ObjectRemovalResult RemoveLocalObject(ObjectReference localReference);
    }
}
