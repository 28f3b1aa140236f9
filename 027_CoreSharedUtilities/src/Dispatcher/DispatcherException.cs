/*
 * Passed to UnhandledException handlers. A handler sets Handled to stop later handlers and the
 * rethrow.
 */
using System;


namespace Core.Shared.Utilities.Dispatcher
{
   public sealed class DispatcherException
   {
      public bool DuringPost { get; set; }

      public Exception Exception { get; set; }

      public bool Handled { get; set; }
   }
}
