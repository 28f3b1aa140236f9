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
        ICollection<Rendario.Common.Metadata.BeamType> AvailableBeams { get; }
    }
}
