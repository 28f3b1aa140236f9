// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>Implemented by BeamsFunctionGroup.</summary>
    public interface IBeams
    {
        IElectronBeam ElectronBeam { get; }
        IIonBeam IonBeam { get; }
        IInfraredBeam InfraredBeam { get; }
        System.Collections.Generic.ICollection<Rendario.Common.Metadata.BeamType> AvailableBeams { get; }
        IBeam this[Rendario.Common.Metadata.BeamType beamType] { get; }
    }
}
