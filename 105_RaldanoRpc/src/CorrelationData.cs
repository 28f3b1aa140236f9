/*
 * Mutable holder for trace, transaction and call-stack correlation values; it has no logic and
 * validates nothing.
 */
namespace Raldano.Rpc
{
    public class CorrelationData
    {
        public string TraceId { get; set; }
        public string TransactionId { get; set; }
        public int CallstackDepth { get; set; }
        public int CallstackCounter { get; set; }
        public string CallstackParentId { get; set; }
    }
}
