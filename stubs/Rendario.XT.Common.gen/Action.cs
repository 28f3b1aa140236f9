// Stands in for Action of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface Action : IAction
    {
        event System.Action<enActionState> OnStateChanged;

        event System.Action<bool> OnStartableChanged;

        event System.Action<bool> OnCancellableChanged;

        event System.Action<bool> OnAbortableChanged;

        event System.Action<double> OnTimeoutChanged;

        event System.Action<int> OnProgressChanged;

        event System.Action OnFinished;

        event System.Action<int> OnError;

        event System.Action OnCancelled;

        event System.Action OnAborted;

        event System.Action<bool> OnSynchronizedChanged;
    }
}
