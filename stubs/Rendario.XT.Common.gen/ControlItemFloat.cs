// Stands in for ControlItemFloat of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface ControlItemFloat : IControlItemFloat
    {
        event System.Action<double> OnValueChanged;

        event System.Action<double> OnTargetValueChanged;

        event System.Action<double> OnMeasuredValueChanged;

        event System.Action<double, double> OnLogicalLimitsChanged;

        event System.Action<bool> OnAbortableChanged;

        event System.Action<bool> OnControllableChanged;

        event System.Action<int> OnError;

        event System.Action OnFinished;
    }
}
