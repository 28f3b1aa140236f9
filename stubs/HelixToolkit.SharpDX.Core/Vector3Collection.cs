// Stand-in for Vector3Collection of the outside HelixToolkit 3D library: the list of positions and normals of a mesh.
namespace HelixToolkit.SharpDX.Core
{
    public class Vector3Collection : ExposedArrayList<global::SharpDX.Vector3>
    {
    }
}
