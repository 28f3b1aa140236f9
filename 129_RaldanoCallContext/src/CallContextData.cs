/*
 * Holds the tracing state for one call: trace and transaction ids, plus a place in a call tree
 * given by depth, a counter within that depth, this node's id and its parent's id. Built from
 * public data, it starts a root at depth 0 with a fresh Guid id and an empty parent. The other
 * constructor takes depth and parent and leaves the id empty for the caller to set.
 */
using System;

namespace Raldano.CallContext
{
    public class CallContextData
    {
      public string TraceId { get; private set; }
        public string TransactionId { get; private set; }
        public int CallstackDepth { get; private set; }
      public int CallstackCounter { get; set; }
        public string CallstackId { get; set; }
        public string CallstackParentId { get; private set; }

        public CallContextData(PublicCallContextData publicData)
      {
        this.TraceId = publicData.TraceId;
            this.TransactionId = publicData.TransactionId;
            this.CallstackDepth = 0;
            this.CallstackCounter = 0;
            this.CallstackId = Guid.NewGuid().ToString();
            this.CallstackParentId = string.Empty;
      }
      
      public CallContextData(string traceId, string transactionId, int callstackDepth, string callstackParentId)
      {
        this.TraceId = traceId;
            this.TransactionId = transactionId;
        this.CallstackDepth = callstackDepth;
        this.CallstackCounter = 0;
        this.CallstackId = string.Empty;
        this.CallstackParentId = callstackParentId;
      }

      /// <summary>Increments the depth counter and resets the callstack counter to 0 for the new depth</summary>
      public CallContextData IncrementCallstackDepth()
      {
        this.CallstackDepth++;
                this.CallstackCounter = 0;
        // Returns the same instance, so holders of this object see the change and calls can be
        // chained.
        return this;
      }

      public CallContextData IncrementCallstackCounter()
      {
        // Counts steps at the current depth; from 0, three calls give 3, until
        // IncrementCallstackDepth resets it.
        this.CallstackCounter++;
        return this;
      }
    }
}
