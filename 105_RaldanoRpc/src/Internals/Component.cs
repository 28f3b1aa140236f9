namespace Raldano.Rpc.Internals
{
    /// <summary>
    /// The component on whose behalf an object reference is resolved.
    /// </summary>
    public enum Component
    {
        GenericService,
        GenericClient,
        Scope,
        ServiceClientAdapter
    }
}
