/*
 * Picks the exchange tracker implementations. For inbound streams, the recovery flag chooses
 * between a tracking tracker and VoidExchangeTracker.
 */
namespace Raldano.Rpc
{
   internal class ExchangeTrackerFactory
   {
      internal static IInboundExchangeTracker<TRequest, TResponse> CreateInboundExchangeTracker<TRequest, TResponse>(
         bool isRecoverySupported)
      {
         if (isRecoverySupported)
         {
            return new InboundExchangeTracker<TRequest, TResponse>();
         }
         else
         {
            return new VoidExchangeTracker<TRequest, TResponse>();
         }
      }


      internal static IOutboundExchangeTracker<TRequest, TResponse> CreateOutboundExchangeTracker<TRequest, TResponse>(
         OperationType operationType, bool isRecoverySupported)
      {
         // Outbound streams always get a real tracker, because PerformExchange matches every
         // response to its request through it.
         return new OutboundExchangeTracker<TRequest, TResponse>();
      }
   }
}
