/*
 * Collects disposables and disposes them in reverse push order when the stack itself is disposed.
 * DisposeItem disposes one item early and drops it from the list.
 */
using System;
using System.Collections.Generic;
using Core.Shared.Utilities.Interfaces.Dispose;


namespace Core.Shared.Utilities.Dispose
{
   public sealed class DisposeStack : DisposableObjectBase, IDisposeStack
   {
      private List<IDisposable> Disposables { get; } = new List<IDisposable>();

      protected override void Dispose(bool disposing)
      {
         if(IsDisposed)
         {
            return;
         }

         if(disposing)
         {
            InternalDispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Returns its argument, so creating and registering fit in one expression, for example var s
      /// = Push(new MemoryStream()).
      /// </summary>
      public T Push<T>(T disposable) where T : class, IDisposable
      {
         if(disposable == null)
         {
            throw new ArgumentNullException(nameof(disposable));
         }

         if(ReferenceEquals(this, disposable))
         {
            throw new InvalidOperationException("You are pushing the DisposeStack");
         }

         lock(Disposables)
         {
            Disposables.Add(disposable);
         }

         return disposable;
      }

      public void DisposeItem(IDisposable disposable)
      {
         if(disposable == null)
         {
            return;
         }

         lock(Disposables)
         {
            // Removes only the first matching entry, and disposes the item even if it was never
            // pushed.
            Disposables.Remove(disposable);
         }
         disposable.Dispose();
      }

      private void InternalDispose()
      {
         var disposeList = new List<IDisposable>();
         lock(Disposables)
         {
            disposeList.AddRange(Disposables);
            Disposables.Clear();
         }
         // Pushing A, B, C disposes C, then B, then A. The list was copied and cleared under the
         // lock, so a Dispose that calls Push or DisposeItem changes the emptied list, not the
         // copy being walked.
         disposeList.Reverse();
         foreach(var dispose in disposeList)
         {
            dispose.Dispose();
         }
      }
   }
}
