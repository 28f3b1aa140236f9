/*
 * Base for one unit of dispatcher work. It records priority, context and whether the item was
 * posted. Invoke runs the subclass delegate, stores any exception instead of throwing it, and
 * signals an optional event that Invoke callers wait on.
 */
using System;
using System.Threading;
using Core.Shared.Utilities.Interfaces.Dispatcher;


namespace Core.Shared.Utilities.Dispatcher
{
   public abstract class DispatcherItem
   {
      protected abstract void InvokeConcrete();

      private ManualResetEventSlim InvokedEvent { get; }

      public DispatcherPriority Priority { get; }

      public string Context { get; }

      public bool IsPost { get; }

      public bool IsCancelled { get; private set; }

      public bool HasError { get; private set; }

      public Exception Exception { get; private set; }

      protected DispatcherItem(
         DispatcherPriority priority,
         string context,
         bool isPost,
         ManualResetEventSlim invokedEvent)
      {
         Priority = priority;
         Context = context;
         IsPost = isPost;
         InvokedEvent = invokedEvent;
      }

      /// <summary>
      /// With no event, as for posted items, this returns false at once instead of waiting.
      /// </summary>
      public bool WaitForInvoked(int timeOutInMs = System.Threading.Timeout.Infinite)
      {
         return InvokedEvent != null && InvokedEvent.Wait(timeOutInMs);
      }

      public void Cancel()
      {
         // An item whose event is already set has run, so cancelling it changes nothing.
         if(IsCancelled || (InvokedEvent != null && InvokedEvent.IsSet))
         {
            return;
         }

         IsCancelled = true;
      }

      public void Invoke()
      {
         // A cancelled item returns before the try, but still sets its event so a waiting caller wakes.
         if(IsCancelled)
         {
            InvokedEvent?.Set();
            return;
         }

         try
         {
            InvokeConcrete();
         }
         catch(Exception ex)
         {
            // These are set before the finally block sets the event, so a waiter sees them once
            // WaitForInvoked returns.
            HasError = true;
            Exception = ex;
         }
         finally
         {
            InvokedEvent?.Set();
         }
      }
   }
}
