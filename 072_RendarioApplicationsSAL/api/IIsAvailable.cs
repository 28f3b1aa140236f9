// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ActualValueImpl, BeamScanModeBase, CapProbeAlignments, CrossoverSettings, DutyCycle, ElectronBeamModeControlOffline.</summary>
    public interface IIsAvailable
    {
        bool IsAvailable { get; }
    }
}
