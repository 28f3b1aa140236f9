/*
 * Grabs one image from each of several data sources together, optionally cut to a reduced area,
 * and returns an adorned image for each source. Start saves each source's scan settings and sets
 * up their scan engines. It then either triggers one grab and waits for a multi-frame image, or,
 * for the Dcfi strategy, grabs frames one at a time into temporary TIFF files and merges them per
 * source with drift correction, through CVL or the image-processing library depending on
 * configuration. Results then go through optional histogram stretching and a bit-depth recode to
 * the requested colour depth. The saved settings are reapplied at 8 bits, and each source's
 * acquisition object wraps its image with metadata; a dictionary keyed by data source carries each
 * image through every stage.
 */
namespace Rendario.Applications.SAL.Imaging
{
    using ComputerVisionLibrary;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Imaging;

    using System.Collections.Generic;
    using System.Dynamic;
    using System.IO;
    using System.Linq;

    using DrawingRectangle = System.Drawing.Rectangle;
    using RawImageProcessing = Rendario.ImageProcessing.Interface.Raw.IRawImageProcessing;
    using RawImage = Rendario.Imaging.RawImage;
    using AdornedImage = Rendario.Imaging.AdornedImage;
    using IDataSource = Rendario.Imaging.DisplayClient.Interfaces.IDataSource;
    using DrawColor = System.Drawing.Color;
	internal class GrabMultipleImagesWithReducedAreaAction
    {
        private readonly ISALConfiguration configuration;

        private IFrameAction CompleteFrameAction { get; set; }
        public GrabMultipleImagesWithReducedAreaAction(ISessionInformation sessionInfo, ISALConfiguration configuration)
        {
            this.configuration = configuration;
            // The facade is bound once to the multiple-complete-frame object-model name, and each
            // trigger in Start fires all given sources together through it.
            this.CompleteFrameAction = new OMObjectMultipleCompleteFrameActionFacade(
               sessionInfo,
               "Instrument.DataSources.MultipleCompleteFrame");
        }

        public IDictionary<IImageDataSource, AdornedImage> Start(
           IList<IImageDataSource> dataSources,
            ImageGrabSettings grabSettings)
        {
            // Every source gets a null placeholder first so that later stages can assign by key; a
            // source listed twice makes Add throw. Every source must also be an
            // ImageDataSourceBase, because later steps cast to it.
            var rawImages = new Dictionary<IImageDataSource, RawImage>();
            foreach (var dataSources1 in dataSources)
            {
               rawImages.Add(dataSources1, null);
            }

            RawImageProcessing imgProc = Rendario.ImageProcessing.ImgProc.GetIRawImageProcessing();

            // Allow twice the full grab time plus 30s
            var grabTimeout = new Rendario.Common.Quantities.Time((double)(
                (grabSettings.ScanResolution.Height * grabSettings.ScanResolution.Width) * grabSettings.DwellTime * grabSettings.LineIntegration * 2) + 30);

            // Save original scan setting so they can be overwritten and then restored.
            var originalScanSettings = dataSources.Select(i => i.ReadCurrentScanSettings()).ToList();

            // Init scan engine with no filter in parallel since it is a property setting action.
            dataSources.AsParallel().ForAll(i => ((ImageDataSourceBase)i).InitScanEngineWithNoFilter(grabSettings));

            DrawingRectangle reducedArea = DrawingRectangle.Empty;
            // An empty region leaves reducedArea empty, which reads as the full frame; it is
            // replaced by the full scan rectangle only at the end.
            if (!grabSettings.ReducedAreaRegion.IsEmpty)
            {
                reducedArea = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution, grabSettings.ReducedAreaRegion);
            }

            if (grabSettings.DciStrategy == DciStrategy.Dcfi)
            {
                // Grab a series of images
                string drive = Path.GetTempPath();
                var allTiffNames = new Dictionary<IImageDataSource, List<string>>();
                foreach (IImageDataSource dataSource in dataSources)
                {
                    allTiffNames.Add(dataSource, new List<string>());
                }

                // Each pass triggers one frame on all sources, then reads that frame from every
                // source before the next trigger, so N frames give N triggers and N TIFF files per
                // source.
                for (int i = 0; i < grabSettings.NumberOfFrames; i++)
                {
                    this.CompleteFrameAction.Execute(dataSources, 1);
                    foreach (var dataSource in dataSources)
                    {
                        // Waits for any valid image with a frame count of 1 and the unscaled
                        // timeout. For example, a 1024 × 768 scan with dwell time 0.000001 and
                        // line integration 1 gives 786432 × 0.000001 × 1 × 2 + 30 ≈ 31.6.
                        using (var workingImage = GetImageWithoutContext(
                            (ImageDataSourceBase)dataSource,
                            new ImageGetSettings(GetImageValidation.AnyValidImage, 1, grabTimeout, reducedArea)))
                        {
                            // The name joins the source index and frame number as text, so index 2
                            // and frame 3 give DcfiImage_23.tif in the temp folder. An existing
                            // file with that name is removed before saving.
                            string tifName = Path.Combine(drive, "DcfiImage_" + ((ImageDataSource)dataSource).DataSourceIndex + i + ".tif");
                            if (File.Exists(tifName))
                            {
                                File.Delete(tifName);
                            }

                            workingImage.ToIAdornedBitmapSource().Save(tifName);
                            allTiffNames[dataSource].Add(tifName);
                        }
                    }
                }

                SalLogger.Log($"EnableDCFIWithCVL = [{this.configuration.EnableDCFIWithCVL}]");
                SalLogger.Log($"Note multithreading is not implemented here");

                // Process the images with the DFCI
                foreach (var dataSource in dataSources)
                {
                    List<string> tifNames = allTiffNames[dataSource];
                    // The configuration flag chooses between folding frames in one by one with CVL
                    // and feeding them to the drift-corrected imaging object from the
                    // image-processing library.
                    if (this.configuration.EnableDCFIWithCVL)
                    {
                        // The first saved frame is the starting sum; with one frame it is also the
                        // result.
                        rawImages[dataSource] = new AdornedBitmapSource(tifNames[0]).ToRawImage();

                        // The ROI rectangle is computed from the drift-correction region of
                        // interest against the first image's actual width and height, not the
                        // requested scan resolution.
                        if (grabSettings.NumberOfFrames > 1)
                        {
                            // use the first image to define the ROI rectangle
                            DrawingRectangle roiRect = ReducedAreaHelper.GetPixelReducedArea(
                                new ScanResolution(
                                    rawImages[dataSource].Descriptor.Width,
                                    rawImages[dataSource].Descriptor.Height),
                                grabSettings.DriftCorrectionSettings.RegionOfInterest);

                            IAdornedBitmapSource sumImageAbs = rawImages[dataSource].ToAdornedBitmapSource();

                            // Loop over the remaining images
                            for (var frameIndex = 1; frameIndex < grabSettings.NumberOfFrames; frameIndex++)
                            {
                                IAdornedBitmapSource newImageAbs = null;
                                using (RawImage rawImage = new AdornedBitmapSource(tifNames[frameIndex]).ToRawImage())
                                {
                                    newImageAbs = rawImage.ToAdornedBitmapSource();
                                }

                                // Each call merges the next frame into the running sum with the
                                // shared ROI and returns the new sum, receiving frameIndex, which
                                // runs from 1 to N−1. Each merged frame's TIFF is deleted right
                                // after.
                                sumImageAbs = CVL.Operators.DriftCorrectedFrameIntegrationRealTime(
                                    sumImageAbs, newImageAbs, roiRect, frameIndex);

                                if (File.Exists(tifNames[frameIndex]))
                                {
                                    File.Delete(tifNames[frameIndex]);
                                }
                            }
                            rawImages[dataSource] = sumImageAbs.ToRawImage();
                        }
                    }
                    else
                    {
                        // Reversing puts the last grabbed frame first, so it becomes the reference
                        // image that defines the ROI, and the older frames are added from newest
                        // to oldest.
                        tifNames.Reverse();

                        rawImages[dataSource] = new AdornedBitmapSource(tifNames[0]).ToRawImage();
                        DrawingRectangle roiRect = ReducedAreaHelper.GetPixelReducedArea(new ScanResolution(rawImages[dataSource].Descriptor.Width, rawImages[dataSource].Descriptor.Height), grabSettings.DriftCorrectionSettings.RegionOfInterest);

                        // The drift-corrected imaging object starts from the reference image, and
                        // the using block disposes it after its DCImage is taken as the source's
                        // result. With one frame, no image is added.
                        using (Rendario.ImageProcessing.Interface.Raw.IDriftCorrectedImaging dcfi = imgProc.FeatureAlignment.GetDriftCorrectedImaging(rawImages[dataSource], roiRect))
                        {
                            for (var frameIndex = 1; frameIndex < grabSettings.NumberOfFrames; frameIndex++)
                            {
                                using (RawImage rawImage = new AdornedBitmapSource(tifNames[frameIndex]).ToRawImage())
                                {
                                    dcfi.AddImage(rawImage);
                                }

                                if (File.Exists(tifNames[frameIndex]))
                                {
                                    File.Delete(tifNames[frameIndex]);
                                }
                            }

                            rawImages[dataSource] = dcfi.DCImage;
                        }
                    }
                }
            }
            else
            {
                // Normal single grab.
                this.CompleteFrameAction.Execute(dataSources, 1);
                foreach (var dataSource in dataSources)
                {
                    // One trigger is followed by a single read that waits for NumberOfFrames
                    // frames, so the timeout is multiplied by the frame count; with 4 frames and a
                    // base of 31.6 it waits up to 126.4.
                    rawImages[dataSource] = GetImageWithoutContext(dataSource, new ImageGetSettings(GetImageValidation.WaitForNewEndDirectionalEnergyImage, grabSettings.NumberOfFrames, grabTimeout * (double)grabSettings.NumberOfFrames, reducedArea));
                }
            }

            // Stretching uses the tail fractions and gray levels from the drift-correction
            // settings whichever strategy produced the image, and it runs before the bit-depth
            // step.
            if (grabSettings.StretchHistogram)
            {
                foreach (var dataSource in dataSources)
                {
                    rawImages[dataSource] = imgProc.ContrastBrightness.StretchHistogram(
                        rawImages[dataSource],
                        grabSettings.DriftCorrectionSettings.BottomTailFraction,
                        grabSettings.DriftCorrectionSettings.TopTailFraction,
                        grabSettings.DriftCorrectionSettings.BottomGrayLevel,
                        grabSettings.DriftCorrectionSettings.TopGrayLevel);
                }
            }

            foreach (var dataSource in dataSources)
            {
                // Recoding happens only when the image's bit depth differs from the requested
                // colour depth; an 8-bit image with ColorDepth 8 is left as it is.
                if (rawImages[dataSource].Descriptor.Bits != grabSettings.ColorDepth)
                {
                    rawImages[dataSource] = imgProc.Conversions.Recode(
                        rawImages[dataSource],
                        Rendario.ImageProcessing.Interface.Raw.Enums.Reformat_Layout.Resize,
                        grabSettings.ColorDepth,
                        Rendario.ImageProcessing.Interface.Raw.Enums.RawImageEncoding.Raw);
                }
            }

            // Restore scan settings.
            dataSources.Zip(
                originalScanSettings, (first, second) => System.Tuple.Create(first, second))
                 .AsParallel().ForAll(i =>
                 {
                     // Image processing functionality has no option to work with other than 8 bit images so output only 8 bits.
                     i.Item2.ColorDepth = 8;
                     ((ImageDataSourceBase)i.Item1).ApplyCurrentScanSettings(i.Item2);
                 });

            // The full-frame rectangle comes from the requested scan resolution, so a 1024 × 768
            // grab gives (0, 0, 1024, 768), and every source's image gets the same rectangle.
            if (reducedArea.IsEmpty)
            {
                reducedArea = new DrawingRectangle(
                    0, 0, grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);
            }

            var adornedImages = new Dictionary<IImageDataSource, AdornedImage>();
            foreach (var pair in rawImages)
            {
                // Each source's acquisition object must be an ImageAcquisitionAdornedImage; it
                // builds the final image from the raw image, the area and the settings.
                var acquisition = (ImageAcquisitionAdornedImage)((ImageDataSourceBase)pair.Key).AdornedImageAcquisition;
                adornedImages.Add(pair.Key, acquisition.CreateAdornedImage(pair.Value, reducedArea, grabSettings));
            }
            return adornedImages;
        }

        /// <summary>
        /// Copies the current raw image through the source's acquisition object under the given
        /// settings. It recodes to Bits only when Bits is set, is not -1 and differs from the
        /// image's depth; null or -1 returns the copy as it came.
        /// </summary>
        private static RawImage GetImageWithoutContext(IImageDataSource dataSource, ImageGetSettings imageSettings)
        {
            var image = ((ImageAcquisitionAdornedImage)dataSource.AdornedImageAcquisition).GetRawImageCopy(imageSettings);

            // Bit depth conversion.
            if (imageSettings.Bits != null && imageSettings.Bits != -1)
            {
                if (image.Descriptor.Bits != imageSettings.Bits)
                {
                    image = Rendario.ImageProcessing.ImgProc.GetIRawImageProcessing().Conversions.Recode(image, Rendario.ImageProcessing.Interface.Raw.Enums.Reformat_Layout.Resize, imageSettings.Bits.Value, Rendario.ImageProcessing.Interface.Raw.Enums.RawImageEncoding.Raw);
                }
            }

            return image;
        }
    }
}
