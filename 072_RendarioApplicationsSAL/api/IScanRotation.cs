// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Quantities;
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ScanRotation.</summary>
    public interface IScanRotation
    {
        Angle TargetValue { get; set; }
        Rendario.Common.Quantities.Angle ActualValue { get; }
    }
}
