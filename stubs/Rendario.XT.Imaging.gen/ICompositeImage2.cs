// Stands in for ICompositeImage2 of the microscope server's Rendario.XT.Imaging.gen type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.XT.Imaging.gen
{
    public interface ICompositeImage2 : ICompositeImage
    {
        int Count { get; }

        object this[int index] { get; }
    }
}
