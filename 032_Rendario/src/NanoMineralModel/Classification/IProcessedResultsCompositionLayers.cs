/*
 * Contract for the composition layers of processed results. Data loads asynchronously through a
 * Task. Callers can then query mineral concentrations over a rectangle at a given pyramid detail
 * reduction, with progress reporting and cancellation. They can also list the available base-layer
 * element images, get a BSE histogram for a region, and recache a low-resolution fallback for
 * display options.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.ProcessedResultsRendering;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;


namespace NanoMineralModel.Classification
{
    public interface IProcessedResultsCompositionLayers
    {
        Task LoadData();
        /// <summary>
        /// The result is keyed by solid-solution compositional range id, and each value holds
        /// region statistics for that range within the rectangle.
        /// </summary>
        IReadOnlyDictionary<SolidSolutionCompositionalRangeId, RENDARIO.Applications.NanoMineral.BasicTypes.Classification.Pyramids.RawAccess.ImageRegionStatistics> GetMineralConcentrations(Rectangle coordinate, int pyramidDetailLevelReduction, IProgressDisplay progressDisplay, CancellationToken cancellationToken);
        void RecacheLowResFallback(DisplayOptions displayOptions);
        IEnumerable<int> BaseLayerElementImagesAvailable();
        Histogram8Bit GetBseHistogram(IImageRegion region);
        int NumPyramidLevels { get; }
    }
}
