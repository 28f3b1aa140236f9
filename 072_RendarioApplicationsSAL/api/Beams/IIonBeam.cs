// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the access layer's namespace, so that the object model's interface of the same name wins where a file of the beams imports the type library inside its namespace.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by IonBeam.</summary>
    public interface IIonBeam : Beams.IBeam
    {
        IIonTiltCorrection TiltCorrection { get; }
    }
}
