/*
 * Tracks outbound exchanges, removing them one at a time or all at once up to a last id, and
 * accepting any id as a new exchange.
 */
using System.Collections.Generic;

namespace Raldano.Rpc
{
   internal class OutboundExchangeTracker<TRequest, TResponse> : ExchangeTrackerBase<TRequest, TResponse>,
      IOutboundExchangeTracker<TRequest, TResponse>
   {
      public bool StopTrackingExchange(uint exchangeId)
      {
         TrackedExchange exchange;
         return exchanges.TryRemove(exchangeId, out exchange);
      }

      public void StopTrackingExchangesByLastId(uint lastExchangeId)
      {
         // Values are copied into a list first, so entries can be removed while the loop goes
         // through them; for example, last id 4 removes 1 to 4 and keeps 5.
         var exchanges = new List<TrackedExchange>(this.exchanges.Values);

         foreach (var exchange in exchanges)
         {
            if (exchange.ExchangeId <= lastExchangeId)
            {
               TrackedExchange exchangeRemoved;
               this.exchanges.TryRemove(exchange.ExchangeId, out exchangeRemoved);
            }
         }
      }


      protected override bool CanBeNewExchange(uint exchangeId)
      {
         // Any id counts as a new exchange.
         return true;
      }
   }
}
