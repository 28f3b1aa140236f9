namespace Raldano.Rpc
{
    public class CorrelationData
    {
        /// <summary>
        /// Identification of a trace, used for error logging.
        /// </summary>
        public string TraceId { get; set; }
        /// <summary>
        /// Identification of a transaction, used for distributed transactions.
        /// </summary>
        public string TransactionId { get; set; }
        /// <summary>
        /// Current call stack depth. Zero for initial call.
        /// </summary>
        public int CallstackDepth { get; set; }
        /// <summary>
        /// Call creation counter. Counts up by 1 for any call within the callstack.
        /// Allows to restore the callstack order.
        /// </summary>
        public int CallstackCounter { get; set; }
        /// <summary>
        /// Optional identification of the previous call in the callstack.
        /// </summary>
        public string CallstackParentId { get; set; }
    }
}
