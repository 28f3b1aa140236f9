/*
 * Runs one blocking frame grab through an object-model grab-frame action and stops a second grab
 * from starting on the same instance while one is in progress. Start moves a locked state flag
 * from Idle to Acquiring and chooses one of two Execute overloads. It turns COM failures into
 * imaging exceptions and always puts the flag back to Idle in the finally block, so a failed grab
 * does not block the next one.
 */
namespace Rendario.Applications.SAL.Imaging
{
    using System.Runtime.InteropServices;
    using Rendario.Applications.SAL.Infrastructure;

    internal class GrabAction
    {
        private enum State { Idle, Acquiring }

        private OMObjectGrabFrameAction objectModelGrabFrameAction;
        private IImageDataSource imageDataSource;

        /// <summary>
        /// Guarded by stateLock, and only Start reads or writes it.
        /// </summary>
        private State state;
        private object stateLock = new object();

        public GrabAction(IImageDataSource imageDataSource, ISessionInformation sessionInfo, string grabActionObjectModelName)
        {
            this.imageDataSource = imageDataSource;
            this.objectModelGrabFrameAction = new OMObjectGrabFrameAction(
                sessionInfo,
                grabActionObjectModelName);
        }

        public void Start(ImageGrabSettings grabSettings, ScanRasterDefinition? rasterDefinition = null)
        {
            // The check and the set happen under one lock, so of two concurrent callers only one
            // reaches Acquiring and the other throws. The lock is released before Execute, so it
            // is not held during the grab itself.
            lock (stateLock)
            {
                if (state != State.Idle)
                {
                    throw new SALImagingException(
                               "Cannot start image grab action. It is already acquiring an image.");
                }

                state = State.Acquiring;
            }

            try
            {
                // The raster overload is used only when a raster definition is given and the
                // settings ask for continuous scan or drift correction. Otherwise the
                // scan-resolution overload runs and any raster passed in is ignored; for example,
                // a raster with both flags false still takes the resolution path.
                if (rasterDefinition.HasValue && 
                   (grabSettings.RasterDefinitionSettings.ContinuousScan || grabSettings.RasterDefinitionSettings.DriftCorrected))
                {
                    objectModelGrabFrameAction.Execute(
                        rasterDefinition.Value,
                        grabSettings.ColorDepth,
                        (double)grabSettings.DwellTime,
                        grabSettings.NumberOfFrames,
                        grabSettings.LineIntegration,
                        grabSettings.ScanInterlacing,
                        grabSettings.RasterDefinitionSettings.DriftCorrected,
                        grabSettings.RasterDefinitionSettings.ContinuousScan);
                }
                else
                {
                    objectModelGrabFrameAction.Execute(
                        grabSettings.ScanResolution,
                        grabSettings.ColorDepth,
                        (double)grabSettings.DwellTime,
                        grabSettings.NumberOfFrames,
                        grabSettings.LineIntegration,
                        grabSettings.ScanInterlacing);
                }
            }
            catch (COMException error)
            {
                // Only COM failures are wrapped here; any other exception leaves unchanged, still
                // passing through the finally block.
                throw new SALImagingException(
                    "Image grab action failed. The following error occurred: " + error.Message,
                    error);
            }
            finally
            {
                lock (stateLock)
                {
                    state = State.Idle;
                }
            }
        }
    }
}
