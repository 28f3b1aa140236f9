using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Overview for the Fast acquire image
    /// </summary>
    public class FastAcquireImage : ObjectModelObject, IFastAcquireImage
    {
        /// <summary>
        /// The object name is the path under the data sources root, as built by
        /// ImagingFunctionGroup.
        /// </summary>
        public FastAcquireImage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public AdornedImage[] AcquireImages(IList<IImageDataSource> dataSources, ImageGrabSettings grabSettings, bool showImageUpdatesInPipeline, bool unrouteDetectorsAfterAcquisition, bool blankElectronsAfterAcquisition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This function is used to determine if the service is available.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                return false;
            }
        }
    }
}
