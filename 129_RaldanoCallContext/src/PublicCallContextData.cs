/*
 * Holds fixed trace and transaction ids; the parameterless constructor makes a new Guid string for
 * each.
 */
using System;

namespace Raldano.CallContext
{
  public class PublicCallContextData
  {
    public string TraceId { get; }
        public string TransactionId { get; }

        public PublicCallContextData() : this(Guid.NewGuid().ToString(), Guid.NewGuid().ToString())
    {
    }

        public PublicCallContextData(string traceId, string transactionId)
    {
      this.TraceId = traceId;
            this.TransactionId = transactionId;
    }
  }
}
