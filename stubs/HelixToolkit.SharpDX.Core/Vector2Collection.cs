// Stand-in for Vector2Collection of the outside HelixToolkit 3D library: the list of texture coordinates of a mesh.
namespace HelixToolkit.SharpDX.Core
{
    public class Vector2Collection : ExposedArrayList<global::SharpDX.Vector2>
    {
    }
}
