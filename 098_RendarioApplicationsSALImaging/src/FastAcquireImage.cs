/*
 * Wraps a named object-model object whose fast image acquisition is not supported: acquiring
 * always throws, and availability always reports false.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Encapsulates RENDARIO FastAcquireImage Class
    /// </summary>
    public class FastAcquireImage : ObjectModelObject, IFastAcquireImage, IIsAvailable
    {
        /// <summary>
        /// Passes the session and object name straight to the base constructor.
        /// </summary>
        public FastAcquireImage(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {

        }

        /// <summary>
        /// Ignores every argument and always throws NotSupportedException, so it never returns
        /// images.
        /// </summary>
        public Rendario.Imaging.AdornedImage[] AcquireImages(IList<IImageDataSource> dataSources, ImageGrabSettings grabSettings, bool showImageUpdatesInPipeline, bool unrouteDetectorsAfterAcquisition, bool blankElectronsAfterAcquisition)
        {

            throw new NotSupportedException();
        }

        /// <summary>
        /// Always false, which matches AcquireImages always throwing.
        /// </summary>
        public override bool IsAvailable => false;
    }
}
