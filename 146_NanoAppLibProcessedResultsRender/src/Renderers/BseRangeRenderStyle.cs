/*
 * Holds the BSE threshold preview settings and draws them. Render takes a generated filter image
 * and the generated reference image from the render manager, then runs the range filter shader
 * with two ranges and two colours into the output. GetRequiredFiles asks for the filter pyramid's
 * tile as the reference input only when filtering is on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PyramidRenderer.Shaders;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    /// <summary>
    /// Settings filled by NanoTileRenderer.ConfigureRenderFilter; unused slots hold range (0, 0)
    /// and a transparent colour.
    /// </summary>
    public class BseRangeRenderOptions
    {
        public Tuple<int, int> FilterRange1;
        public Tuple<int, int> FilterRange2;
        public Color RangeColor1;
        public Color RangeColor2;
        public Rendario.Applications.NanoMineral.ProcessingTypes.IPyramidInfo FilterPyramidInfo;
        public bool FilterEnabled;
        public bool TextureFilterEnabled;

    }

    public class BseRangeRenderStyle : BaseRenderStyle
    {
        private readonly ImageRenderType _filterImageType;
        private readonly BseRangeRenderOptions _bseRangeRenderOptions;
        private readonly RangeFilterShader _rangeFilterShader;

        /// <summary>
        /// One per thread, so parallel tile renders never share it. It is copied from the output
        /// bitmap the first time a thread finds no filter image, then reused as-is on later calls
        /// on that thread.
        /// </summary>
        [ThreadStatic]private static Bitmap _tempImage;
        public BseRangeRenderStyle(RenderManager renderManager, ImageRenderType filterImageType, BseRangeRenderOptions bseRangeRenderOptions, RangeFilterShader rangeFilterShader) : base(renderManager)
        {
            _filterImageType = filterImageType;
            _bseRangeRenderOptions = bseRangeRenderOptions;
            _rangeFilterShader = rangeFilterShader;
        }

        public override void Render(Bitmap output)
        {
            var input = _renderManager.GetRenderInputImage(_filterImageType,
                RenderManager.ResourceType.Generated);
            if (input == null)
            {
                if (_tempImage == null)
                    _tempImage = new Bitmap(output);
                input = _tempImage;
            }
                
            var inputSource = _renderManager.GetRenderInputImage(ImageRenderType.Reference,
                RenderManager.ResourceType.Generated);
            // The shader takes WPF colours, so each System.Drawing colour is copied channel by
            // channel, alpha included.
            var c = System.Windows.Media.Color.FromArgb(_bseRangeRenderOptions.RangeColor1.A, _bseRangeRenderOptions.RangeColor1.R, _bseRangeRenderOptions.RangeColor1.G, _bseRangeRenderOptions.RangeColor1.B);
            var c2 = System.Windows.Media.Color.FromArgb(_bseRangeRenderOptions.RangeColor2.A, _bseRangeRenderOptions.RangeColor2.R, _bseRangeRenderOptions.RangeColor2.G, _bseRangeRenderOptions.RangeColor2.B);
            _rangeFilterShader.Run(input, inputSource, _bseRangeRenderOptions.FilterRange1, _bseRangeRenderOptions.FilterRange2,c,c2,output);
        }

        public static IEnumerable<Tuple<string, ImageRenderType>> GetRequiredFiles(BseRangeRenderOptions bseRangeRenderOptions, int level, int column, int row)
        {
            var files = new List<Tuple<string, ImageRenderType>>();

            // FilterPyramidInfo must be set whenever FilterEnabled is true, since its tile path is
            // read here.
            if (bseRangeRenderOptions!=null && bseRangeRenderOptions.FilterEnabled)
                files.Add(new Tuple<string, ImageRenderType>(
                    bseRangeRenderOptions.FilterPyramidInfo.PathToTile(level, column, row),
                    ImageRenderType.Reference));

            return files;
        }
    }
}
