namespace Raldano.Rpc
{
    /// <summary>
    /// Finds the channel through which an object carried in from a peer can be reached.
    /// </summary>
    internal interface IObjectRouter
    {
        IChannel InterlinkInboundCarriedObject(ObjectReference globalReference, ObjectManagementContext context);

        void InterlinkOutboundCarriedObject(ObjectReference globalReference, ObjectManagementContext context);
    }
}
