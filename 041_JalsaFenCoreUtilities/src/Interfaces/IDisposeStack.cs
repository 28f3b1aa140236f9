using System;

namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// Holds disposables and disposes them, last pushed first, when it is disposed.
    /// </summary>
    public interface IDisposeStack : IDisposable
    {
        T Push<T>(T disposable) where T : class, IDisposable;

        void DisposeItem(IDisposable disposable);
    }
}
