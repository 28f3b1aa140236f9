// Stand-in for DiffuseMaterialCore of the outside HelixToolkit 3D library: a material that takes its color from a texture.
namespace HelixToolkit.SharpDX.Core.Model
{
    public class DiffuseMaterialCore : MaterialCore
    {
        public TextureModel DiffuseMap { get; set; }

        public bool EnableFlatShading { get; set; }

        public bool RenderDiffuseMap { get; set; } = true;
    }
}
