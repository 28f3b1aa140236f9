// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL;
using Rendario.Common.Quantities;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>Implemented by ElectronBeam.</summary>
    public interface IElectronBeam : IBeam
    {
        IMagnificationCorrectionIsOn MagnificationCorrectionIsOn { get; }
        IElectronBeamLensModeControl LensModeControl { get; }
        ITiltCorrection TiltCorrection { get; }
        Current GetExpectedBeamCurrent(Voltage voltage, double spot, Length apertureDiameter);
    }
}
