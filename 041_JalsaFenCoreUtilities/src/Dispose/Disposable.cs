/*
 * Wraps an object so that disposing the wrapper tries to dispose the wrapped object and then lets
 * the base class finish its own disposal. The IsDisposed check makes any later Dispose call do
 * nothing further.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Dispose
{
    public class Disposable<T> : DisposableObjectBase, IDisposable<T> where T : class
    {
        public T Object { get; }

        [SuppressMessage("Roslynator", "RCS1163:Unused parameter.", Justification = "ParentDispose")]
        // ReSharper disable once UnusedMember.Global -> ParentDispose
        public Disposable(T instance)
        {
            Object = instance;
        }

        public Disposable(IDisposeStack disposeStack, T instance) : base(disposeStack)
        {
            Object = instance;
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Runs only on explicit disposal, so the wrapped object is left alone when
                // disposing is false.
                Object.TryDispose();
            }

            base.Dispose(disposing);
        }
    }
}
