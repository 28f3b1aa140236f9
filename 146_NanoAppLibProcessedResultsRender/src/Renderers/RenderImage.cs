/*
 * Pairs a bitmap with the render type that marks which role it plays in a render.
 */
using System.Drawing;
using Rendario.Applications.NanoMineral.Utils;
using Nano.Utils.Common;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public class RenderImage
    {
        public Bitmap Image;
        public ImageRenderType ImageType;

        public RenderImage(Bitmap image, ImageRenderType imageType)
        {
            this.Image = image;
            this.ImageType = imageType;
        }
    }
}
