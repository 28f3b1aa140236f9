/*
 * Contracts for acquiring one atlas tile: a factory builds a strategy from an atlas, a STEM flag
 * and a description. The strategy's Execute returns the image paired with its stage position.
 */
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using System.Drawing;
using System.Drawing.Imaging;

namespace Applications.SciencesAppsShared.GridAtlas.BussinessLogic
{
    public interface IAcquireTileImageFactory
    {
        IAcquireTileStrategy Create(Datamodel.IAtlas atlas, bool isStem, string acquisitionDescription);
    }

    public interface IAcquireTileStrategy
    {
        IFeedbackSource GetFeedbackSource();

        (MicroscopeImage, StagePosition) Execute();
    }

    public interface IAcquisitionSettings
    {
        /// <summary>
        /// Binning is a Point, so the X and Y factors can differ.
        /// </summary>
        Point Binning { get; set; }
        string DetectorName { get; set; }
        Size ReadoutSize { get; set; }
    }
}
