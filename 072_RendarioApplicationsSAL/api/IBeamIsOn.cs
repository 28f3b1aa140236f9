// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by BeamIsOn, BeamIsOnIonBeam.</summary>
    public interface IBeamIsOn
    {
        bool TargetValue { get; set; }
        bool ActualValue { get; }
    }
}
