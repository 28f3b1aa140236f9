/*
 * Declares how classification results reach the result images: whole classified points, element
 * concentrations per image region, single values into the unclassified pyramid, and a call that
 * unlocks the element images.
 */
using System.Collections.Generic;
using Rendario.Applications.NanoMineral.BasicTypes;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults.Measurements;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// Takes classification results point by point into the result images.
    /// </summary>
    public interface IResultImagesUpdater
    {
        /// <summary>
        /// Takes the whole classified point, so its pixel region, normalised and raw
        /// concentrations, spectral match and count rate arrive in one call.
        /// </summary>
        void UpdateSpatialData(IClassifiedPoint classification);
        void UpdateElementData(IImageRegion imageRegion, IEnumerable<ElementConcentration> elementValues);
        void UpdateUnclassifiedPyramid(IImageRegion region, double value);
        void UnlockElementImagesAfterUpdatesComplete();
    }
}
