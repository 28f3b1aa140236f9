// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>Implemented by Beam.</summary>
    public interface IBeam
    {
        IBeamDiameter BeamDiameter { get; }
        Angle BeamTiltAngle { get; }
        IHorizontalFieldWidth HorizontalFieldWidth { get; }
        IBeamScanning Scanning { get; }
        IBeamSource Source { get; }
        IApertures Apertures { get; }
        IScanRotation ScanRotation { get; }
        IBeamCurrent BeamCurrent { get; }
        IBeamCurrentIndex BeamCurrentIndex { get; }
        IBeamBlanking BeamBlanker { get; }
        IBeamIsOn BeamIsOn { get; }
        IHighVoltage HighVoltage { get; }
        IWorkingDistance WorkingDistance { get; }
        IBeamSpot BeamSpot { get; }
    }
}
