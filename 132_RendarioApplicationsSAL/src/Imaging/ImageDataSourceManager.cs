using System;

using Rendario.Applications.SAL.Beams;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Layer 2 equivalent for Image Data Source Manager.
    /// </summary>
    class ImageDataSourceManager : IImageDataSourceManager
    {
        private FunctionGroup ownerFunctionGroup;
        private IBeams beamsFunctionGroup;
        private ISessionInformation sessionInfo;
        private ISALConfiguration configuration;

        /// <summary>
        /// Each collection is given its beam's default index, from 0 to 3, which matches the order
        /// used by GetImageDataSourceIndex.
        /// </summary>
        private ImageDataSourceCollection electronBeamImageDataSourceCollection = new ImageDataSourceCollection(ElectronBeamDefaultImageDataSourceCollectionIndex);
        private ImageDataSourceCollection ionBeamImageDataSourceCollection = new ImageDataSourceCollection(IonBeamDefaultImageDataSourceCollectionIndex);
        private ImageDataSourceCollection opticalImageDataSourceCollection = new ImageDataSourceCollection(OpticalDefaultImageDataSourceCollectionIndex);
        private ImageDataSourceCollection infraredBeamImageDataSourceCollection = new ImageDataSourceCollection(InfraredBeamDefaultImageDataSourceCollectionIndex);

        // Constants for datasource indexes
        private const string ImageDataSourcesObjectModelName = "Instrument.DataSources";
        private const string ImageDataSourceObjectModelName = "DataSource";

        private const int ElectronBeamImageDataSourceStartIndex = 0;
        /// <summary>
        /// Each beam owns a block of four model slots, one per quadrant, so the starts are 0, 4, 8
        /// and 12. The step of 4 must stay equal to the number of quadrants, or the blocks would
        /// overlap.
        /// </summary>
        private const int IonBeamImageDataSourceStartIndex = ElectronBeamImageDataSourceStartIndex + 4;
        private const int OpticalImageDataSourceStartIndex = IonBeamImageDataSourceStartIndex + 4;
        private const int InfraredBeamImageDataSourceStartIndex = OpticalImageDataSourceStartIndex + 4;

        // Indexes into the collection
        private const int ElectronBeamDefaultImageDataSourceCollectionIndex = 0;
        /// <summary>
        /// These indexes also decide which quadrant a beam's default source uses, since the view
        /// number is this index plus 1.
        /// </summary>
        private const int IonBeamDefaultImageDataSourceCollectionIndex = 1;
        private const int OpticalDefaultImageDataSourceCollectionIndex = 2;
        private const int InfraredBeamDefaultImageDataSourceCollectionIndex = 3;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="functionGroup"></param>
        /// <param name="beamsFunctionGroup"></param>
        /// <param name="sessionInfo"></param>
        /// <param name="configuration"></param>
        public ImageDataSourceManager(FunctionGroup functionGroup, IBeams beamsFunctionGroup, ISessionInformation sessionInfo, ISALConfiguration configuration)
        {
            this.ownerFunctionGroup = functionGroup;
            this.beamsFunctionGroup = beamsFunctionGroup;
            this.sessionInfo = sessionInfo;
            this.configuration = configuration;
        }

        /// <summary>
        /// Get default imaging source. 
        /// Used only for internal purpose to pass the default data source to the ImageSourceManager, so that ImageCollectionManager only needs to work with IImageDataSource 
        /// </summary>
        /// <param name="imagingSourceType"></param>
        IImageDataSource IImageDataSourceManager.GetDefaultImageDataSource(BeamType imagingSourceType)
        {
            // The explicit interface member only forwards the call, so both entry points share the
            // same cache and the same error wrapping.
            return this.GetDefaultImageDataSource(imagingSourceType);
        }

        /// <summary>
        /// Get the Default Image Data Source index
        /// </summary>
        /// <param name="imagingSourceType"></param>
        /// <returns></returns>
        public int GetDefaultImageDataSourceIndex(BeamType imagingSourceType)
        {
            int dataSourceIndex;
            switch (imagingSourceType)
            {
                case BeamType.ElectronBeam:
                    dataSourceIndex = ElectronBeamImageDataSourceStartIndex;
                    break;

                case BeamType.IonBeam:
                    // The default slot is the block start plus the beam's default collection
                    // index, giving 0, 5, 10 and 15 for electron, ion, optical and infrared. These
                    // are zero-based, one less than the number used in the object model name.
                    dataSourceIndex = IonBeamImageDataSourceStartIndex + 1;
                    break;

                case BeamType.Optical:
                    dataSourceIndex = OpticalImageDataSourceStartIndex + 2;
                    break;

                case BeamType.InfraredBeam:
                    dataSourceIndex = InfraredBeamImageDataSourceStartIndex + 3;
                    break;

                default:
                    // The exception is logged before it is thrown, so callers do not need to log
                    // it again.
                    var ex = new SALImagingException("Imaging source type not supported");
                    SalLogger.LogException(ex);
                    throw ex;
            }

            return dataSourceIndex;
        }

        /// <summary>
        /// Get the Default Image Data Source
        /// </summary>
        /// <param name="imagingSourceType"></param>
        /// <returns></returns>
        public IImageDataSource GetDefaultImageDataSource(BeamType imagingSourceType)
        {
            try
            {
                ImageDataSource imageDataSource = this.GetDefaultImageDataSourceFromCollection(imagingSourceType);
                // A default source is created only on the first request for each beam type and
                // reused after that.
                if (imageDataSource == null)
                {
                    imageDataSource = this.CreateDefaultImageDataSource(imagingSourceType);
                }
                return imageDataSource;
            }
            catch
            (
                Exception ex
            )
            {
                // Every failure, including an unsupported beam type, reaches callers as a
                // SALImagingException that wraps the cause and has already been logged.
                SALImagingException salException = new SALImagingException("Cannot get default image data source", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }
        
        
        /// <summary>
        /// Get image data source
        /// </summary>
        /// <param name="imagingSourceType"></param>
        /// <param name="quadIndex"></param>
        /// <returns></returns>
        public IImageDataSource GetImageDataSource(BeamType imagingSourceType, int quadIndex)
        {
            try
            {
                // The data source is returned to the image manager obj in order to invoke the async data acq; getting a new instance of type ImageDataSource
                // is similary to what we do with GetDefaultImageDataSource.
                return this.CreateImageDataSource(imagingSourceType, quadIndex);
            }
            catch (ArgumentException)
            {
                // Argument errors and SAL exceptions are rethrown unwrapped, so an out-of-range
                // quadrant keeps its own exception type and message. Only other failures are
                // wrapped and logged.
                throw;
            }
            catch (Infrastructure.SALException)
            {
                throw;
            }
            catch
            (
                Exception ex
            )
            {
                SALImagingException salException = new SALImagingException(string.Format("Cannot create image data source for beam {0} and index {1}", imagingSourceType, quadIndex), ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        
        /// <summary>
        /// Gets the ICC data source.
        /// </summary>
        /// <returns>Image data source</returns>
        public IImageDataSourceInColumn GetIICDataSource()
        {
            try
            {
                // This source is named directly and does not use the indexed DataSource numbering.
                string imageDataSourceObjectName = "Instrument.DataSources.DataSourceElstarICC";  // data source for the ICC
                // The ICC source is always bound to the electron beam. A new instance is made on
                // each call.
                return new ImageDataSourceInColumn(this.ownerFunctionGroup.SessionInfo, BeamType.ElectronBeam, imageDataSourceObjectName, this.beamsFunctionGroup.ElectronBeam, this.configuration);
            }

            catch
            (
                Exception ex
            )
            {
                SALImagingException salException = new SALImagingException("Cannot get elstar image data source", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Gets the active Image Data Source
        /// </summary>
        /// <returns></returns>
        public IImageDataSource GetActiveImageDataSource()
        {
            try
            {
                // The view server is reached through COM, so each object is cast to its
                // ViewServerLib interface before use. The "DualBeam" data source of the active
                // view says which beam is active there.
                ViewServerLib.IDualBeamDataSource dualBeam = (ViewServerLib.IDualBeamDataSource)((ViewServerLib.IDataSources)((ViewServerLib.IView)((ViewServerLib.IViewServer)this.sessionInfo.ViewServer).ActiveView).Datasources)["DualBeam"];
                string activeViewName = ((ViewServerLib.IView)((ViewServerLib.IViewServer)this.sessionInfo.ViewServer).ActiveView).Name;
                // The quadrant comes from the last character of the active view name, for example
                // "View 3" gives 3. Only a single trailing digit is read, and a name not ending in
                // a digit makes int.Parse throw, which the catch below wraps.
                int quadIndex = int.Parse(activeViewName[activeViewName.Length - 1].ToString());                
                // This goes through GetImageDataSource, so a quadrant outside 1 to 4 is rejected
                // there, and each call builds a new, uncached source.
                return this.GetImageDataSource(BeamTypeHelper.GetSALBeamType(((ViewServerLib.IBeam)dualBeam.ActiveBeam).Type), quadIndex);
            }
            catch
            (
                Exception ex
            )
            {
                SALImagingException salException = new SALImagingException("Cannot get active beam.", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Gets the active image data source on active beam of specified quadrant.
        /// </summary>
        /// <param name="quadIndex"></param>
        /// <returns></returns>
        public IImageDataSource GetActiveImageDataSourceInQuad(int quadIndex)
        {
            //
            // QuadIndex is 1-based index
            //

            try
            {
                string quadName = "View " + quadIndex.ToString();
                // The view is looked up by the name "View n", the same form used for view names
                // when sources are created, so quadIndex must match a view the server has.
                ViewServerLib.IDualBeamDataSource dualBeam = (ViewServerLib.IDualBeamDataSource)((ViewServerLib.IDataSources)((ViewServerLib.IView)((ViewServerLib.IViews)((ViewServerLib.IViewServer)this.sessionInfo.ViewServer).Views)[quadName]).Datasources)["DualBeam"];
                return this.GetImageDataSource(BeamTypeHelper.GetSALBeamType(((ViewServerLib.IBeam)dualBeam.ActiveBeam).Type), quadIndex);
            }
            catch
            (
                Exception ex
            )
            {
                SALImagingException salException = new SALImagingException("Cannot get active beam.", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Gets the active quad index.
        /// </summary>
        /// <returns></returns>
        public int GetActiveQuadIndex()
        {
            try
            {
                string activeViewName = ((ViewServerLib.IView)((ViewServerLib.IViewServer)this.sessionInfo.ViewServer).ActiveView).Name;
                // The same last-character rule as in GetActiveImageDataSource applies, so view
                // names are expected to end in one digit from 1 to 4.
                char quadIndex = activeViewName[activeViewName.Length - 1];
                return int.Parse(quadIndex.ToString());   // quad index is 1-based
            }
            catch
            (
                Exception ex
            )
            {
                SALImagingException salException = new SALImagingException("Cannot get active quad.", ex);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Sets the active quad index.
        /// </summary>
        /// <param name="quadIndex"></param>
        public void SetActiveQuadIndex(int quadIndex)
        {
            //
            // QuadIndex is 1-based index
            //

            string quadName = "View " + quadIndex.ToString();

            // Only COMException is wrapped here. Any other exception from the view server passes
            // through as it is, and quadIndex is not range-checked before the lookup.
            try
            {
                ((ViewServerLib.IViewServer)this.sessionInfo.ViewServer).ActiveView = ((ViewServerLib.IViews)((ViewServerLib.IViewServer)this.sessionInfo.ViewServer).Views)[quadName];
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new Infrastructure.SALException("Cannot set the active view.", comException);
            }
        }

        /// <summary>
        /// Get image data source collection based on beam type.
        /// </summary>
        /// <param name="beamType">Beam type.</param>
        /// <returns>ImageDataSourceCollection that is corresponding to the beam type.</returns>
        ImageDataSourceCollection GetBeamImageDataSourceCollection(BeamType beamType)
        {
            switch (beamType)
            {
                case BeamType.ElectronBeam:
                    return this.electronBeamImageDataSourceCollection;
                case BeamType.IonBeam:
                    return this.ionBeamImageDataSourceCollection;
                case BeamType.Optical:
                    return this.opticalImageDataSourceCollection;
                case BeamType.InfraredBeam:
                    return this.infraredBeamImageDataSourceCollection;
                default:
                    // Every beam switch in this class throws for a beam type it does not list, so
                    // adding a new beam type means extending each of them.
                    throw new SALImagingException("BeamType not supported: " + beamType.ToString());
            }
        }

        /// <summary>
        /// Return the default image source from image source collection.
        /// </summary>
        /// <param name="imagingSourceType">Beam type.</param>
        /// <returns>ImageDataSource which is corresponding to beamType.</returns>
        ImageDataSource GetDefaultImageDataSourceFromCollection(BeamType imagingSourceType)
        {
            return this.GetBeamImageDataSourceCollection(imagingSourceType).DefaultImageDataSource;
        }

        /// <summary>
        /// Set the default image source in image source collection.
        /// </summary>
        /// <param name="imagingSourceType">Beam type.</param>
        /// <param name="imageDataSource">ImageDataSource which is corresponding to beamType.</param>
        void SetDefaultImageDataSourceInCollection(BeamType imagingSourceType, ImageDataSource imageDataSource)
        {
            this.GetBeamImageDataSourceCollection(imagingSourceType).DefaultImageDataSource = imageDataSource;
        }

        /// <summary>
        /// Create the default image source.
        /// </summary>
        /// <param name="imagingSourceType">Beam type.</param>
        /// <returns>ImageDataSource which is corresponding to beamType.</returns>
        ImageDataSource CreateDefaultImageDataSource(BeamType imagingSourceType)
        {
            int collectionIndex = GetImageDataSourceIndex(imagingSourceType);
            int imageDataSourceIndex;

            IBeam imagingBeam = this.GetBeamForImageSource(imagingSourceType);
            // The default source of each beam is tied to its own quadrant: electron to "View 1",
            // ion to "View 2", optical to "View 3" and infrared to "View 4".
            string viewName = "View " + (collectionIndex + 1).ToString();
            string imagingSourceObjectModelName = GetImageDataSourceObjectModelObjectName(imagingSourceType, collectionIndex, out imageDataSourceIndex);
            ImageDataSource imageDataSource = new ImageDataSource(this.ownerFunctionGroup.SessionInfo, imagingSourceType, imagingSourceObjectModelName, imagingBeam, imageDataSourceIndex, viewName, this.configuration);
            // The new source is cached in the beam's collection, so later
            // GetDefaultImageDataSource calls return this same instance instead of creating
            // another.
            SetDefaultImageDataSourceInCollection(imagingSourceType, imageDataSource);

            return imageDataSource;
        }

        /// <summary>
        /// Create the image source for the given quadrant.
        /// </summary>
        /// <param name="imagingSourceType">Beam type.</param>
        /// <param name="quadIndex">Quadrant index, 1-based.</param>
        /// <returns>ImageDataSource which is corresponding to beamType.</returns>
        ImageDataSource CreateImageDataSource(BeamType imagingSourceType, int quadIndex)
        {
            // Check the quad index
            if (quadIndex < 1 || quadIndex > 4)
            {
                throw new ArgumentException(string.Format("Quad index must range from 1 to 4. Actual value was {0}.", quadIndex));
            }

            // Get image datasource collection index number assoicated for the specified beam - internal origial zero
            int collectionIndex = GetImageDataSourceIndex(imagingSourceType);

            //Use the quad index[1/2/3/4] to create the correct detector combination
            collectionIndex = quadIndex - 1;

            int imageDataSourceIndex;

            IBeam imagingBeam = this.GetBeamForImageSource(imagingSourceType);
            string viewName = "View " + quadIndex.ToString();
            string imagingSourceObjectModelName = GetImageDataSourceObjectModelObjectName(imagingSourceType, collectionIndex, out imageDataSourceIndex);
            ImageDataSource imageDataSource = new ImageDataSource(this.ownerFunctionGroup.SessionInfo, 
                                                                  imagingSourceType, 
                                                                  imagingSourceObjectModelName, 
                                                                  imagingBeam, 
                                                                  imageDataSourceIndex, 
                                                                  viewName,
                                                                  this.configuration
                                                                 );

            // Unlike the default source, this instance is not stored in any collection, so every
            // call returns a new object.
            return imageDataSource;
        }

        /// <summary>
        /// Get the image source index in the collection.
        /// </summary>
        /// <param name="beamType">Beam type.</param>
        /// <returns>Index.</returns>
        static int GetImageDataSourceIndex(BeamType beamType)
        {
            switch (beamType)
            {
                case BeamType.ElectronBeam:
                    return ElectronBeamDefaultImageDataSourceCollectionIndex;
                case BeamType.IonBeam:
                    return IonBeamDefaultImageDataSourceCollectionIndex;
                case BeamType.Optical:
                    return OpticalDefaultImageDataSourceCollectionIndex;
                case BeamType.InfraredBeam:
                    return InfraredBeamDefaultImageDataSourceCollectionIndex;
                default:
                    throw new SALImagingException("BeamType not supported: " + beamType.ToString());
            }
        }

        /// <summary>
        /// Gets the beam corresponding to the given image source type
        /// </summary>
        /// <param name="beamType">Image Source type.</param>
        /// <returns>The Beam corresponding to the given image source type</returns>
        IBeam GetBeamForImageSource(BeamType beamType)
        {
            switch (beamType)
            {
                case BeamType.ElectronBeam:
                    return this.beamsFunctionGroup.ElectronBeam;
                case BeamType.InfraredBeam:
                    return this.beamsFunctionGroup.InfraredBeam;
                case BeamType.IonBeam:
                    return this.beamsFunctionGroup.IonBeam;
                case BeamType.Optical:
                    // The optical source has no beam object, so sources built for BeamType.Optical
                    // receive a null beam.
                    return null;
                default:
                    throw new SALImagingException("BeamType not supported: " + beamType.ToString());
            }
        }

        /// <summary>
        /// Get the image source object model name and also return imageDataSourceIndex in the object model.
        /// </summary>
        /// <param name="beamType">Beam type.</param>
        /// <param name="collectionIndex">Index in the image data source collection.</param>
        /// <param name="imageDataSourceIndex">Index in the image data source object model.</param>
        /// <returns>ImageDataSourceObjectModel Name.</returns>
        static string GetImageDataSourceObjectModelObjectName(BeamType beamType, int collectionIndex, out int imageDataSourceIndex)
        {
            switch (beamType)
            {
                case BeamType.ElectronBeam:
                    imageDataSourceIndex = ElectronBeamImageDataSourceStartIndex + collectionIndex;
                    break;
                case BeamType.IonBeam:
                    imageDataSourceIndex = IonBeamImageDataSourceStartIndex + collectionIndex;
                    break;
                case BeamType.Optical:
                    imageDataSourceIndex = OpticalImageDataSourceStartIndex + collectionIndex;
                    break;
                case BeamType.InfraredBeam:
                    imageDataSourceIndex = InfraredBeamImageDataSourceStartIndex + collectionIndex;
                    break;
                default:
                    throw new SALImagingException("BeamType not supported: " + beamType.ToString());
            }

            // Model data source index starts with 1. 
            // So we add the index 1 to get the correct index.
            imageDataSourceIndex = imageDataSourceIndex + 1;

            return string.Format("{0}.{1}{2}", ImageDataSourcesObjectModelName, ImageDataSourceObjectModelName, imageDataSourceIndex);
        }
    }
}
