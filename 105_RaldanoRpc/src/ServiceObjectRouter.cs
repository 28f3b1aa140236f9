namespace Raldano.Rpc
{
    /// <summary>
    /// Routes the objects that a service exchanges: its own objects are reached through the gate's
    /// loopback channel, a client's objects through the reverse channel of the client's session.
    /// </summary>
    internal class ServiceObjectRouter : IObjectRouter
    {
        private readonly IGate gate;
        private readonly string serviceId;

        public ServiceObjectRouter(IGate gate, string serviceId)
        {
            this.gate = gate;
            this.serviceId = serviceId;
        }

        public IChannel InterlinkInboundCarriedObject(ObjectReference globalReference, ObjectManagementContext context)
        {
            if (globalReference.ServiceId == serviceId)
            {
                return gate.GetLoopbackChannel();
            }
            return ((IReverseCapableGate)gate).GetReverseChannel(context.ExchangeSessionId);
        }

        public void InterlinkOutboundCarriedObject(ObjectReference globalReference, ObjectManagementContext context)
        {
        }
    }
}
