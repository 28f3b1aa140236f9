// Stands in for ControlItemFloatPair of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface ControlItemFloatPair : IControlItemFloatPair
    {
        void SetTargetValue(double firstValue, double secondValue, enCallType callType);
        void GetTargetValue(out double firstValue, out double secondValue);
    }
}
