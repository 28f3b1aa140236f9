using System.Drawing;

namespace Rendario.Applications.NanoMineral.Utils
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// A copy with every pixel of one colour in another.
        /// </summary>
        public static Bitmap ReplaceColor(this Bitmap source, Color from, Color to)
        {
            var result = new Bitmap(source);
            for (var y = 0; y < result.Height; y++)
                for (var x = 0; x < result.Width; x++)
                    if (result.GetPixel(x, y).ToArgb() == from.ToArgb())
                        result.SetPixel(x, y, to);
            return result;
        }

        /// <summary>
        /// Draws the bitmap over the target, blending by its alpha.
        /// </summary>
        public static void DrawInto(this Bitmap source, Bitmap target)
        {
            using (var graphics = Graphics.FromImage(target))
            {
                graphics.DrawImage(source, new Rectangle(0, 0, target.Width, target.Height));
            }
        }
    }
}
