/*
 * Carries per-exchange settings for object management. The session ID and processing component are
 * fixed at construction, while the channel and target service ID can be set later.
 * ClientObjectMapper counts transient uses under ExchangeSessionId.
 */
using Raldano.Rpc.Internals;

namespace Raldano.Rpc
{
    public class ObjectManagementContext
    {
        public ObjectManagementContext(string exchangeSessionId, Component processingComponent)
        {
            ExchangeSessionId = exchangeSessionId;
            ProcessingComponent = processingComponent;
        }

        public string ExchangeSessionId { get; }

        public Component ProcessingComponent { get; }

        public IChannel ExchangeChannel { get; set; }

        public string TargetServiceId { get; set; }
    }
}
