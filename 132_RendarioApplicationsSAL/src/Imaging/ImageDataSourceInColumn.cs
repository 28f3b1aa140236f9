using System.Linq;

using Rendario.Applications.SAL.Infrastructure;

using Rendario.Common.Diagnostics;
using Rendario.Common.Logging;
using Rendario.Common.Exceptions;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

using Rendario.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Represents a single xT-style ImageDataSource.
    /// </summary>
    internal class ImageDataSourceInColumn : ImageDataSourceBase, IImageDataSourceInColumn
    {
        #region construction

        /// <summary>
        /// Creates a new data source that acquires images from the specified
        /// source beam, using the Acquisition Objects exposed by the object
        /// model object "imageSourceObjectModelObjectName".
        /// </summary>
        /// <param name="sessionInfo">Information about the current session
        /// (connection) with the xT system.</param>
        /// <param name="imagingSourceType">The type of the imaging source.</param>
        /// <param name="imageSourceObjectModelObjectName">The object model name of this
        /// data source.</param>
        /// <param name="dataSourceBeam">The source beam that the specified data
        /// source will acquire images from.</param>
        /// <param name="configuration">The configuration passed on to the acquisitions.</param>
        internal ImageDataSourceInColumn(ISessionInformation sessionInfo,
            Rendario.Common.Metadata.BeamType imagingSourceType, string imageSourceObjectModelObjectName, Rendario.Applications.SAL.Beams.IBeam dataSourceBeam, ISALConfiguration configuration)
        {
            // Store away various useful things about this data source, for simplicity's sake.
            ImagingSourceType = imagingSourceType;
            // Kept so the acquisitions and callers can reach the beam this source images from; it
            // is never reassigned after construction.
            beam = dataSourceBeam;
            SessionInformation = sessionInfo;

            // The remaining business of initializing our life in the object-model-realm
            // is to create the objects that our various on-demand acquisition methods
            // will rely on to do our dirty work.
            this.objectModelImageDataSource = new OMObjectIImageDataSource(sessionInfo, imageSourceObjectModelObjectName);

            // All four acquisition objects share one object-model data source instance, so they
            // observe and drive the same underlying xT object rather than separate handles.
            this.BitmapAcquisition = new ImageAcquisitionBitmap(
                sessionInfo, this, dataSourceBeam, this.objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            // Each acquisition receives this instance as its owner, so it can query the owning
            // data source while acquiring.
            this.AdornedImageAcquisition = new ImageAcquisitionAdornedImage(
                sessionInfo, this, dataSourceBeam, this.objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedBitmapSourceAcquisition = new ImageAcquisitionAdornedBitmapSource(
                sessionInfo, this, dataSourceBeam, this.objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedImageStreamAcquisition = new ImageAcquisitionAdornedImageStreamSource(
                sessionInfo, this, dataSourceBeam, this.objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
        }

        #endregion

        #region public members

        /// <summary>
        /// Gets a value indicating whether the current data source is available
        /// and ready for acquisitions.
        /// </summary>
        /// <value>True if the data source is available, otherwise false.</value>
        public bool IsAvailable
        {
            // Reads the live object-model state on every call; the result can change between two
            // reads, so check it right before acquiring.
            get
            {
                // Just delegate the question to the object model's native method.
                return objectModelImageDataSource.IsAvailable;
            }
        }

        #endregion
    }
}
