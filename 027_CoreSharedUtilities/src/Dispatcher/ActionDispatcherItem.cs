/*
 * Wraps an Action as a dispatcher item. The base Invoke calls InvokeConcrete, which runs the
 * action; any exception it throws is caught and stored by the base rather than thrown.
 */
using System;
using System.Threading;
using Core.Shared.Utilities.Interfaces.Dispatcher;


namespace Core.Shared.Utilities.Dispatcher
{
   public sealed class ActionDispatcherItem : DispatcherItem
   {
      public Action Action { get; }

      public ActionDispatcherItem(Action action,
         DispatcherPriority priority = DispatcherPriority.Normal,
         string context = null,
         bool isPost = false,
         ManualResetEventSlim invokedEvent = null)
         : base(priority, context, isPost, invokedEvent)
      {
         Action = action;
      }

      protected override void InvokeConcrete()
      {
         Action();
      }

      public override string ToString()
      {
         // Target is null for a static method, and string.Format shows that as empty text.
         return string.Format("{0} {1}", Action.Method, Action.Target);
      }
   }
}
