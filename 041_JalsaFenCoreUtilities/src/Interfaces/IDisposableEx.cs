using System;
using System.Diagnostics;

namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// A disposable that can tell where it was created, for the AllDisposables report.
    /// </summary>
    public interface IDisposableEx : IDisposable
    {
        StackTrace StackTrace { get; }
    }
}
