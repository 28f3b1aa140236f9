// Stand-in for IntCollection of the outside HelixToolkit 3D library: the list of triangle indices of a mesh.
namespace HelixToolkit.SharpDX.Core
{
    public class IntCollection : ExposedArrayList<int>
    {
    }
}
