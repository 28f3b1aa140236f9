// Stand-in for MeshGeometry3D of the outside HelixToolkit 3D library: the vertex data of one triangle mesh.
namespace HelixToolkit.SharpDX.Core
{
    public class MeshGeometry3D
    {
        public Vector3Collection Positions { get; set; }

        public Vector3Collection Normals { get; set; }

        public IntCollection Indices { get; set; }

        public Vector2Collection TextureCoordinates { get; set; }
    }
}
