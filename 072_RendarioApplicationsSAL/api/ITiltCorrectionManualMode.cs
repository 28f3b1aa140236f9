// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by TiltCorrectionManualMode.</summary>
    public interface ITiltCorrectionManualMode
    {
        bool ActualValue { get; set; }
    }
}
