// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by GisNeedle, MultiGisNozzle.</summary>
    public interface IGisNeedle
    {
        void Retract();
        NeedleState State { get; }
        void Insert();
    }
}
