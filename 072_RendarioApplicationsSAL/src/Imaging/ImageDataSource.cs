using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Manages the acquiring of one image for a specific Image Data Source.
    /// </summary>
    internal class ImageDataSource : ImageDataSourceBase
    {
        /// <summary>
        /// Created on first request and then reused for every later call on this data source.
        /// </summary>
        private IRtmPatternAcquisition rtmPatternAcquisition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageDataSource" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="imagingSourceType">Type of the imaging source.</param>
        /// <param name="imageSourceObjectModelObjectName">The image source object model object name. This has meaning only the <paramref name="imagingSourceType"/> is <see cref="BeamType.Medipix"/>.</param>
        /// <param name="dataSourceBeam">The beam.</param>
        /// <param name="dataSourceIndex">The index.</param>
        /// <param name="viewName">Name of the view.</param>
        /// <param name="configuration">The SAL configuration.</param>
        internal ImageDataSource(ISessionInformation sessionInfo, BeamType imagingSourceType, string imageSourceObjectModelObjectName, IBeam dataSourceBeam, int dataSourceIndex, string viewName,
                                 ISALConfiguration configuration)
            : base(sessionInfo, imagingSourceType, imageSourceObjectModelObjectName, dataSourceBeam, viewName, dataSourceIndex, configuration)
        {
        }

        /// <summary>
        /// Gets the rtm pattern acquisition.
        /// </summary>
        /// <returns></returns>
        public override IRtmPatternAcquisition GetRtmPatternAcquisition()
        {
            // Lazily built from the object-model data source so each ImageDataSource hands out a
            // single shared pattern acquisition. The check-then-assign is not synchronized, so two
            // threads calling at once could each create an instance and the last assignment wins.
            rtmPatternAcquisition = rtmPatternAcquisition ?? new RtmPatternAcquisition(objectModelImageDataSource);

            return rtmPatternAcquisition;
        }
    }
}
