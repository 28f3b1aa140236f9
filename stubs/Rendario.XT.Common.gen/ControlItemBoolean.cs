// Stands in for ControlItemBoolean of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface ControlItemBoolean : IControlItemBoolean
    {
        bool Value { get; }

        bool TargetValue { get; }

        bool IsControllable { get; }

        event System.Action<bool> OnValueChanged;

        event System.Action<bool> OnTargetValueChanged;

        event System.Action<bool> OnAbortableChanged;

        event System.Action<bool> OnControllableChanged;

        event System.Action<int> OnError;

        event System.Action OnFinished;
    }
}
