/*
 * Mutable message carrying a target reference with a use count, tagged with session and exchange
 * IDs.
 */
namespace Raldano.Rpc
{
    public class ObjectDestructionRequest
    {
        public string SessionId { get; set; }

        public ObjectReference TargetObject { get; set; }

        public int UseCount { get; set; }

        public int ExchangeId { get; set; }
    }
}
