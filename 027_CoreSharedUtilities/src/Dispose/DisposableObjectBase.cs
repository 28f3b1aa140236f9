/*
 * Implements the dispose pattern. Dispose(true) disposes a lazily created owned DisposeStack and
 * marks the object disposed; the finalizer only marks it. Subclasses check IsDisposed first and
 * call base last, because base sets the flag.
 */
using System;
using Core.Shared.Utilities.Interfaces.Dispose;


namespace Core.Shared.Utilities.Dispose
{
   public class DisposableObjectBase : IDisposable
   {
      private DisposeStack _disposeStack;

      /// <summary>
      /// Created on first use, so objects that never push anything allocate no stack.
      /// </summary>
      protected IDisposeStack DisposeStack => _disposeStack ?? (_disposeStack = new DisposeStack());

      protected bool IsDisposed { get; private set; }

      protected DisposableObjectBase()
      {
      }

      protected DisposableObjectBase(IDisposeStack disposeStack) : this()
      {
         if(disposeStack == null)
         {
            throw new ArgumentNullException(nameof(disposeStack));
         }

         // Registers this object with an outer stack, so it is disposed when that stack is.
         disposeStack.Push(this);
      }

      ~DisposableObjectBase()
      {
         Dispose(false);
      }

      protected virtual void Dispose(bool disposing)
      {
         if(IsDisposed)
         {
            return;
         }

         if(disposing)
         {
            _disposeStack?.Dispose();
            _disposeStack = null;
         }

         IsDisposed = true;
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
