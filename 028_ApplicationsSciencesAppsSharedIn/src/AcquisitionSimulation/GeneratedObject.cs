/*
 * Gathers the mesh data of one generated object and turns it into a HelixToolkit scene node.
 * Callers fill the four collections and may set Material, then call GetGeneratedNode, which puts
 * them into a MeshGeometry3D and places that geometry in a MeshNode whose model matrix is the
 * given transform.
 */
using HelixToolkit.SharpDX.Core;
using HelixToolkit.SharpDX.Core.Model;
using HelixToolkit.SharpDX.Core.Model.Scene;
using SharpDX;
using Vector2Collection = HelixToolkit.SharpDX.Core.Vector2Collection;
using Vector3Collection = HelixToolkit.SharpDX.Core.Vector3Collection;

namespace Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation
{
    public class GeneratedObject
    {
        
        public Vector3Collection Positions { get; } = new();

        public Vector3Collection Normals { get; } = new();

        public IntCollection Indices { get; } = new();

        public Vector2Collection TextureCoordinates { get; } = new();

        /// <summary>
        /// Stays null until a caller sets it, and GetGeneratedNode hands the node whatever value it
        /// holds, null included.
        /// </summary>
        public MaterialCore Material { get; set; } = null;

        /// <summary>
        /// Each call creates new geometry and node objects, so two calls give two separate nodes
        /// built from the same collections.
        /// </summary>
        public MeshNode GetGeneratedNode(Matrix renderTransform)
        {
            MeshGeometry3D geometry = new MeshGeometry3D()
            {
                Positions = this.Positions,
                Normals = Normals,
                Indices = Indices,
                TextureCoordinates = TextureCoordinates,
            };

            MeshNode node = new MeshNode()
            {
                Geometry = geometry,
                Material = Material,
                ModelMatrix = renderTransform,
            };
            return node;
        }
    }
}
