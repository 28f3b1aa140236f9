using System;

namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// A disposable that holds an object and releases it when disposed.
    /// </summary>
    public interface IDisposable<out T> : IDisposable
    {
        T Object { get; }
    }
}
