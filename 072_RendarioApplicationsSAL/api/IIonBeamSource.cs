// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by IonBeamSource.</summary>
    public interface IIonBeamSource : IBeamSource
    {
        ILensC1Voltage LensC1Voltage { get; }
        ILensC2Voltage LensC2Voltage { get; }
        IIonBeamSourceAutoStartup AutoStartup { get; }
        IonSourceState IonSourceState { get; }
    }
}
