// Stands in for IControlItemFloat of the microscope server's Rendario.XT.Common.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Common.gen
{
    public interface IControlItemFloat
    {
        void SetTargetValue(double value, enCallType callType = enCallType.enCallType_Normal);

        void GetLogicalLimits(out double min, out double max);

        double Value { get; set; }

        double TargetValue { get; }

        double MeasuredValue { get; }

        double Sensitivity { get; }

        bool IsControllable { get; }
    }
}
