using System;
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using O = System.Object;
using Raw = Rendario.Imaging.RawImage;
using Rendario.Imaging;


namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Multi-detector fast acquisition that always reports itself as unavailable and does not
    /// implement acquisition.
    /// </summary>
    public class FastAcquireImage : ObjectModelObject, IFastAcquireImage, IIsAvailable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FastAcquireImage"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public FastAcquireImage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { }

        /// <summary>
        /// Acquires images using multiple detectors.
        /// </summary>
        /// <param name="dataSources">The data sources.</param>
        /// <param name="grabSettings"></param>
        /// <param name="showImageUpdatesInPipeline"></param>
        /// <param name="unrouteDetectorsAfterAcquisition"></param>
        /// <param name="blankElectronsAfterAcquisition"></param>
        /// <returns></returns>
        public AdornedImage[] AcquireImages(IList<IImageDataSource> dataSources, ImageGrabSettings grabSettings, bool showImageUpdatesInPipeline, bool unrouteDetectorsAfterAcquisition, bool blankElectronsAfterAcquisition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always false, so callers can detect that AcquireImages cannot be used.
        /// </summary>
        public override bool IsAvailable { get { return false; } }
    }
}
