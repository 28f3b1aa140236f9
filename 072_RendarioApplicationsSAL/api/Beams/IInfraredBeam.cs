// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
namespace Rendario.Applications.SAL.Beams
{
    /// <summary>Implemented by InfraredBeam.</summary>
    public interface IInfraredBeam : IBeam
    {
    }
}
