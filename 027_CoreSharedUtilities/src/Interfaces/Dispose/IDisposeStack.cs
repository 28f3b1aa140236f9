using System;

namespace Core.Shared.Utilities.Interfaces.Dispose
{
    /// <summary>
    /// Owns disposables and disposes them, last pushed first, when it is disposed.
    /// </summary>
    public interface IDisposeStack : IDisposable
    {
        T Push<T>(T disposable) where T : class, IDisposable;

        void DisposeItem(IDisposable disposable);
    }
}
