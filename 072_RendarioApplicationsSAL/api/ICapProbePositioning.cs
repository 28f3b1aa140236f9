// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by CapProbePositioning.</summary>
    public interface ICapProbePositioning
    {
        bool IsAvailable { get; }
        void MoveToTrain();
        ICapProbeMovesEnabled MovesEnabled { get; }
    }
}
