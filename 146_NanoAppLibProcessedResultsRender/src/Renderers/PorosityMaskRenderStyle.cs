/*
 * Draws the generated texture image, then overlays the porosity phase map as a mask. Black pixels
 * become transparent and white pixels become half-transparent black, which darkens porous areas
 * over the texture.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.NanoMineral.Utils;
using NanoMineralModel;
using Nano.Utils.Common.Collections;
using PyramidRenderer.Various;
using Image = System.Drawing.Image;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public class PorosityMaskRenderStyle : BaseRenderStyle
    {
        private readonly IReadOnlyList<LayerToShow> _layersToShow;

        public PorosityMaskRenderStyle(RenderManager renderManager, IReadOnlyList<LayerToShow> layersToShow) : base(renderManager)
        {
            _layersToShow = layersToShow;
        }

        public override void Render(Bitmap output)
        {
            // Both inputs are copied into new bitmaps, so MakeTransparent and the colour swap
            // change the copies rather than the manager's images; the using blocks dispose the
            // copies.
            using (var texture = new Bitmap(_renderManager.GetRenderInputImage(ImageRenderType.Texture,
                RenderManager.ResourceType.Generated)))
            using (var porosityMask = new Bitmap(GetPorosityMask()))
            {
                porosityMask.MakeTransparent(Color.Black);
                using (var porosityMaskRedOpacity = porosityMask.ReplaceColor(Color.White, Color.FromArgb(128, Color.Black)))
                {
                    texture.DrawInto(output);
                    porosityMaskRedOpacity.DrawInto(output);
                }
            }
        }


        /// <summary>
        /// Returns the phase image paired with the first layer flagged as porosity; First throws if
        /// no layer is flagged, so this style needs one.
        /// </summary>
        private Bitmap GetPorosityMask()
        {
            var inputPhaseMaps = _renderManager.GetRenderInputImages(ImageRenderType.Phase,
            RenderManager.ResourceType.Input);

            var porosityLayer = _layersToShow.EquiZip(inputPhaseMaps,
                (l, image) => new {LayerToShow = l, Image = image }).ToList().Where(t => t.LayerToShow.IsPorosity).First();

            return porosityLayer.Image;
        }
    }
}
