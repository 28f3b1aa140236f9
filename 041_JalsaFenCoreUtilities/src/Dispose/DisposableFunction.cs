/*
 * Works like an undo-on-dispose action, except that the constructor calls doFunction, keeps its
 * result in Object, and hands that same result to the undo action on disposal. With disposing set,
 * the undo runs at most once, guarded by IsDisposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispose
{
    public sealed class DisposableFunction<TResult> : DisposableObjectBase, IDisposable<TResult>
        where TResult : class
    {
        private Action<TResult> UndoAction { get; }

        public TResult Object { get; }

        public DisposableFunction(IDisposeStack disposeStack, Func<TResult> doFunction, Action<TResult> undoAction) : base(disposeStack)
        {
            UndoAction = undoAction;

            // Object is get-only, so the undo action receives exactly the value that doFunction
            // returned here.
            Object = doFunction();
        }

        [SuppressMessage("Roslynator", "RCS1163:Unused parameter.", Justification = "PublicAPI")]
        // ReSharper disable once UnusedMember.Global -> PublicAPI
        public DisposableFunction(Func<TResult> doFunction, Action<TResult> undoAction)
        {
            UndoAction = undoAction;

            Object = doFunction();
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                UndoAction.Invoke(Object);
            }

            base.Dispose(disposing);
        }

    }
}
