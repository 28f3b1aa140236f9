using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Common.Imaging;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Metadata;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents a SAL Imaging FunctionGroup.
    /// </summary>
    public class ImagingFunctionGroup : FunctionGroup, IImaging
    {
        private IImageDataSourceManager imageDataSourceManager;
        private IDetectorManager detectorManager;
        private IFastAcquireImage fastAcquireImage;
        private IDataSourceCombinationCheck dataSourceCombinationCheck;

        /// <summary>
        /// Creates a new Imaging FunctionGroup in an implementation fashion.
        /// </summary>
        /// <param name="configuration">A Session Configuration</param>
        /// <param name="sessionInfo">Information about the current session.</param>
        /// <param name="beams">Beams.</param>
        public ImagingFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
            : base(configuration, sessionInfo)
        {

            InitializeImagingFunctionGroup(configuration, sessionInfo, beams);
        }

        /// <summary>
        /// Initializes all specific values for the Imaging FunctionGroup. Called
        /// once during the creation of the Imaging FunctionGroup.
        /// </summary>
        /// <param name="configuration">A Session Configuration</param>
        /// <param name="sessionInfo">A SessionInformation object</param>
        /// <param name="beams">Beams</param>
        public void InitializeImagingFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
        {
            
            // Passing this as the owner means the manager reads SessionInfo from this function
            // group, so the base constructor must already have run.
            imageDataSourceManager = SalLogger.Create<ImageDataSourceManager,IImageDataSourceManager>(this, beams, sessionInfo);
            dataSourceCombinationCheck = SalLogger.Create<DataSourceCombinationCheck, IDataSourceCombinationCheck>(configuration,sessionInfo);
            detectorManager = SalLogger.Create<DetectorManager, IDetectorManager>(configuration, sessionInfo, beams);
            // The object name is the data sources root path with ".FastAcquireImage" appended.
            fastAcquireImage = SalLogger.Create<FastAcquireImage, IFastAcquireImage>(sessionInfo, "Instrument.DataSources" + ".FastAcquireImage");
        }

        /// <summary>
        /// Left empty on purpose, so databar is returned unchanged.
        /// </summary>
        public void GetxTUIConsiguredDatabarInfo(ref Object databar, BeamType beam)
        {
        }

        public void SetXTUIDatabarLabel(BeamType beam, String label)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the DetectorManager.
        /// </summary>
        public IDetectorManager DetectorManager { get { return detectorManager; } }

        /// <summary>
        /// Gets the ImageDataSourceManager.
        /// </summary>
        public IImageDataSourceManager ImageDataSourceManager { get { return imageDataSourceManager; } }

        /// <summary>
        /// Class to perform checks of whether certain combinations of data sources are possible.
        /// </summary>
        public IDataSourceCombinationCheck DataSourceCombinationCheck { get { return dataSourceCombinationCheck; } }

        /// <summary>
        /// Acquires and returns a single image from the specified data source.
        /// </summary>
        /// <param name="grabSettings">Instructions on how and what to acquire.</param>
        /// <param name="imagingSourceType">Source to acquire from.</param>
        /// <returns>Resulting image.</returns>
        public AdornedImage GrabImage(BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {

            return this.ImageDataSourceManager.GetDefaultImageDataSource(imagingSourceType).GrabImage(grabSettings);
        }

        /// <summary>
        /// Acquires and returns a single image from the specified data source and the specified detectors.
        /// </summary>
        /// <param name="grabSettings">Instructions on how and what to acquire.</param>
        /// <param name="imagingSourceType">Source to acquire from.</param>
        /// <param name="detector">Used detectors to acquire image.</param>
        /// <returns>Image.</returns>
        public AdornedImage GrabImage(BeamType imagingSourceType, ImageGrabSettings grabSettings, Detector detector)
        {
            this.DetectorManager.SetDetector(imagingSourceType, detector);
            return this.ImageDataSourceManager.GetDefaultImageDataSource(imagingSourceType).GrabImage(grabSettings);
        }

        IImageDataSourceManager IImaging.ImageDataSourceManager
        {
            get { return this.ImageDataSourceManager; }
        }

        /// <summary>
        /// Always reports mixing as available, whatever the configuration.
        /// </summary>
        bool IImaging.IsPiaMixingAvailable
        {
            get { return true; }
        }

        public IFastAcquireImage FastAcquireImage
        {
            get { return fastAcquireImage; }
        }

        /// <summary>
        /// Takes 1 to 4 detectors. One image is grabbed and the same instance is stored under each
        /// detector type. Two detectors with the same DetType make Dictionary.Add throw.
        /// </summary>
        public IDictionary<DetectorType, AdornedImage> GrabImage(BeamType imagingSourceType,
            ImageGrabSettings grabSettings, IList<Detector> detectors)
        {
            if (detectors.Count > 4)
            {
                throw new ArgumentOutOfRangeException("detectors", "Cannot provide more then 4 detectors.");
            }
            if (detectors.Count == 0)
            {
                throw new ArgumentOutOfRangeException("detectors", "No detectors provided.");
            }

            // BigSnapshot is checked only after the count checks, so a count error takes
            // precedence.
            if (IsBigSnapshot(grabSettings))
            {
                throw new ArgumentException("BigSnapshot is not supported for multi-image acquisitions.", "grabSettings");
            }

            AdornedImage adornedImage = ImageDataSourceManager.GetDefaultImageDataSource(imagingSourceType).GrabImage(grabSettings);
            var images = new Dictionary<DetectorType, AdornedImage>();
            foreach (Detector detector in detectors)
            {
                images.Add(detector.DetType, adornedImage);
            }

            return images;
        }

        /// <summary>
        /// Takes 1 to 4 sources, each grabbed in order. Passing the same source twice makes Add
        /// throw after the first grab has already run.
        /// </summary>
        public IDictionary<IImageDataSource, AdornedImage> GrabImage(
            ImageGrabSettings grabSettings,
            IList<IImageDataSource> dataSources)
        {
            if (dataSources.Count > 4)
            {
                throw new ArgumentOutOfRangeException("dataSources", "Cannot provide more then 4 data sources.");
            }
            if (dataSources.Count == 0)
            {
                throw new ArgumentOutOfRangeException("dataSources", "No data sources provided.");
            }

            if (IsBigSnapshot(grabSettings))
            {
                throw new ArgumentException("BigSnapshot is not supported for multi-image acquisitions.", "grabSettings");
            }

            var images = new Dictionary<IImageDataSource, AdornedImage>();
            foreach (IImageDataSource dataSource in dataSources)
            {
                images.Add(dataSource, dataSource.GrabImage(grabSettings));
            }

            return images;
        }

        /// <summary>
        /// Creates a new image acquisition represented by the image release object. This image
        /// release object is used to control and monitor the image acquisition.
        /// </summary>
        /// <param name="imagingSourceType">Source on to acquire an image from.</param>
        /// <param name="grabSettings">Acquisition settings.</param>
        /// <returns>AdornedBitmapSource that represents the running acquisition.</returns>
        public IAdornedBitmapSource GrabAdornedBitmapSource(BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {
            IAdornedBitmapSource adornedBitmap = ImageDataSourceManager.GetDefaultImageDataSource(imagingSourceType).AdornedBitmapSourceAcquisition.AcquireImage(grabSettings);
            return adornedBitmap;
        }

        /// <summary>
        /// Equal width and height count as a big snapshot. Example: 1024x1024 is rejected by the
        /// multi-grab methods, 1536x1024 is not.
        /// </summary>
        internal static bool IsBigSnapshot(ImageGrabSettings grabSettings)
        {
            return grabSettings.ScanResolution.Width == grabSettings.ScanResolution.Height;
        }

        public IAdornedImageStream GrabAdornedImageStream(
          BeamType imagingSourceType, 
          ImageGrabSettings grabSettings)
        {
            throw new NotImplementedException();
        }

        public void GrabDiskImage(BeamType imagingSourceType, ImageGrabSettingsFile grabSettings)
        {
            ImageDataSourceManager.GetDefaultImageDataSource(imagingSourceType).GrabDiskImage(grabSettings);
        }
    }
}
