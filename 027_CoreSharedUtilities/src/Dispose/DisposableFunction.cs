using System;


namespace Core.Shared.Utilities.Dispose
{
   /// <summary>
   /// A disposable function is a function that is executed and after disposing this object
   /// an undo function is executed, the result of the <see cref="DoResult" />
   /// is passed to the undo function.
   /// </summary>
   /// <typeparam name="TResult">The return type of the do function, this is also the parameter type of the undo function.</typeparam>
   public class DisposableFunction<TResult> : DisposableObjectBase
   {
      private Action<TResult> UndoAction { get; }

      private TResult DoResult { get; }

      /// <summary>
      /// Initializes a new instance of the <see cref="DisposableFunction{TResult}"/> class.
      /// </summary>
      /// <param name="doFunction">The do function.</param>
      /// <param name="undoAction">The undo function.</param>
      public DisposableFunction(Func<TResult> doFunction,
         Action<TResult> undoAction)
      {
         UndoAction = undoAction;
         // If doFunction throws, the undo action never runs. Its result is kept only so it can be
         // passed to the undo.
         DoResult = doFunction();
      }

      protected override void Dispose(bool disposing)
      {
         if(IsDisposed)
         {
            return;
         }

         if(disposing)
         {
            // If the undo throws, the base Dispose is skipped and IsDisposed stays false, so a
            // later Dispose runs the undo again.
            UndoAction(DoResult);
         }

         base.Dispose(disposing);
      }
   }
}
