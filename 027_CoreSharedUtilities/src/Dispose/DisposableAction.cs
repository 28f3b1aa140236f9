/*
 * Runs an undo action once when disposed. The two-argument constructor also runs a do action at
 * construction, pairing setup with teardown in a using block.
 */
using System;


namespace Core.Shared.Utilities.Dispose
{
   public sealed class DisposableAction : DisposableObjectBase
   {
      private Action UndoAction { get; }

      public DisposableAction(Action doAction, Action undoAction)
      {
         UndoAction = undoAction;
         doAction();
      }

      public DisposableAction(Action undoAction)
      {
         UndoAction = undoAction;
      }

      protected override void Dispose(bool disposing)
      {
         if(IsDisposed)
         {
            return;
         }

         if(disposing)
         {
            // Only explicit disposal runs the undo; the finalizer path does not.
            UndoAction();
         }

         base.Dispose(disposing);
      }
   }
}
