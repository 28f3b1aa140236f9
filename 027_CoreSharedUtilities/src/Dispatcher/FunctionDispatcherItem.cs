/*
 * Wraps a Func as a dispatcher item and keeps its return value in Result for Dispatcher.Invoke to
 * hand back.
 */
using System;
using System.Threading;
using Core.Shared.Utilities.Interfaces.Dispatcher;


namespace Core.Shared.Utilities.Dispatcher
{
   public class FunctionDispatcherItem<TResult> : DispatcherItem
   {
      public Func<TResult> Function { get; }

      /// <summary>
      /// Stays default(TResult) if the item is cancelled, has not run yet, or the function throws.
      /// </summary>
      public TResult Result { get; private set; }

      public FunctionDispatcherItem(Func<TResult> function,
         DispatcherPriority priority = DispatcherPriority.Normal,
         string context = null,
         bool isPost = false,
         ManualResetEventSlim invokedEvent = null)
         : base(priority, context, isPost, invokedEvent)
      {
         Function = function;
      }

      protected override void InvokeConcrete()
      {
         Result = Function();
      }

      public override string ToString()
      {
         return string.Format("{0} {1}", Function.Method, Function.Target);
      }
   }
}
