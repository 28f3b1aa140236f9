namespace Raldano.Rpc
{
    /// <summary>
    /// Routes the objects that a scope exchanges: objects carried in are reached through the channel
    /// they came by; the scope's own objects carried out are served back on that channel.
    /// </summary>
    internal class ScopeObjectRouter : IObjectRouter
    {
        private readonly ReverseGate reverseGate;
        private readonly string serviceId;

        public ScopeObjectRouter(ReverseGate reverseGate, string serviceId)
        {
            this.reverseGate = reverseGate;
            this.serviceId = serviceId;
        }

        public IChannel InterlinkInboundCarriedObject(ObjectReference globalReference, ObjectManagementContext context)
        {
            return context.ExchangeChannel;
        }

        public void InterlinkOutboundCarriedObject(ObjectReference globalReference, ObjectManagementContext context)
        {
            if (globalReference.ServiceId == serviceId && context.ExchangeChannel != null)
            {
                reverseGate.AttachChannel(context.ExchangeChannel);
            }
        }
    }
}
