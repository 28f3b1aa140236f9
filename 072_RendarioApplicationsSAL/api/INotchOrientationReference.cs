// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.DimensionDescriptors;
using Rendario.XT.Common.gen;
using System;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by NotchOrientationReference.</summary>
    public interface INotchOrientationReference
    {
        Angle ActualValue { get; }
        bool IsAvailable { get; }
    }
}
