using System;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispose
{
    /// <summary>
    /// Base for disposables that own a lazily created stack of child disposables.
    /// </summary>
    public class DisposableObjectBase : IDisposable
    {
        private DisposeStack _disposeStack;

        protected IDisposeStack DisposeStack => _disposeStack ?? (_disposeStack = new DisposeStack());

        protected bool IsDisposed { get; private set; }

        protected DisposableObjectBase()
        {
        }

        /// <summary>
        /// Registers this object with an outer stack, so it is disposed when that stack is disposed.
        /// </summary>
        protected DisposableObjectBase(IDisposeStack disposeStack)
        {
            if (disposeStack == null)
            {
                throw new ArgumentNullException(nameof(disposeStack));
            }

            disposeStack.Push(this);
        }

        /// <summary>
        /// Runs the do action now and the undo action when this object is disposed.
        /// </summary>
        protected void DisposableAction(Action doAction, Action undoAction)
        {
            DisposeStack.Push(new DisposableAction(doAction, undoAction));
        }

        /// <summary>
        /// Runs the do action on the target now and the undo action on it when this object is disposed.
        /// </summary>
        protected void DisposableAction<TTarget>(TTarget target, Action<TTarget> doAction, Action<TTarget> undoAction)
        {
            DisposableAction(() => doAction(target), () => undoAction(target));
        }

        /// <summary>
        /// Disposes the given object with this one; returns it, so it can be assigned in one step.
        /// </summary>
        protected T Disposable<T>(T disposable) where T : class, IDisposable
        {
            return DisposeStack.Push(disposable);
        }

        /// <summary>
        /// Runs the action when this object is disposed.
        /// </summary>
        protected void OnDispose(Action action)
        {
            DisposeStack.Push(new DisposableAction(() => { }, action));
        }

        ~DisposableObjectBase()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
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
