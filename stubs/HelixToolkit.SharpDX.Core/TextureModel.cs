// Stand-in for TextureModel of the outside HelixToolkit 3D library: a texture given as a width by height grid of colors.
using System;
using global::SharpDX;

namespace HelixToolkit.SharpDX.Core
{
    public class TextureModel
    {
        public TextureModel(Color4[] colors, int width, int height)
        {
            if (colors == null)
                throw new ArgumentNullException(nameof(colors));
            if (colors.Length != width * height)
                throw new ArgumentException("The colors do not fill the texture.", nameof(colors));
            Colors = colors;
            Width = width;
            Height = height;
        }

        public Color4[] Colors { get; }

        public int Width { get; }

        public int Height { get; }
    }
}
