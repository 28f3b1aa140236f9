/*
 * Hands out image data source objects for the electron, ion, optical and infrared beams, each tied
 * to a numbered data source in the object model and to a quad view. Each beam type owns a block of
 * four data source numbers starting at 0, 4, 8 or 12. A slot or quad index inside that block gives
 * a 1-based number used in names such as "Instrument.DataSources.DataSource6". Default sources are
 * created on first use and cached in one collection per beam type, while per-quad and in-column
 * sources are built anew on every call. Active-view queries read the session's view server, take
 * the quad from the view name, and then reuse the per-quad path.
 */
using System;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.ViewServer.gen;
using IBeam = Rendario.Applications.SAL.Beams.IBeam;
using IBeams = Rendario.Applications.SAL.Beams.IBeams;

namespace Rendario.Applications.SAL.Imaging
{

    internal class ImageDataSourceManager : IImageDataSourceManager
    {
        /// <summary>
        /// These two names are joined as "Instrument.DataSources.DataSource&lt;n&gt;", where n is
        /// the 1-based number computed in GetImageDataSourceObjectModelObjectName.
        /// </summary>
        private const string ImageDataSourcesObjectModelName = "Instrument.DataSources";
        private const string ImageDataSourceObjectModelName = "DataSource";

        /// <summary>
        /// First 0-based number of each beam type's block of four consecutive data sources; adding
        /// a slot of 0 to 3 selects one source within the block.
        /// </summary>
        private const int ElectronBeamImageDataSourceStartIndex = 0;
        private const int IonBeamImageDataSourceStartIndex = 4;
        private const int OpticalImageDataSourceStartIndex = 8;
        private const int InfraredBeamImageDataSourceStartIndex = 12;

        /// <summary>
        /// Slot of each beam type's default source within its block; slot plus one is also the
        /// default's view number. So the electron default uses View 1 and DataSource1, ion View 2
        /// and DataSource6, optical View 3 and DataSource11, infrared View 4 and DataSource16.
        /// </summary>
        private const int ElectronBeamDefaultImageDataSourceCollectionIndex = 0;
        private const int IonBeamDefaultImageDataSourceCollectionIndex = 1;
        private const int OpticalDefaultImageDataSourceCollectionIndex = 2;
        private const int InfraredBeamDefaultImageDataSourceCollectionIndex = 3;

        /// <summary>
        /// The owner's SessionInfo is what gets passed into every created data source, while the
        /// separate sessionInfo field is used only for view server queries.
        /// </summary>
        private readonly FunctionGroup ownerFunctionGroup;
        private readonly IBeams beamsFunctionGroup;
        private readonly ISessionInformation sessionInfo;
        private readonly ISALConfiguration configuration;

        /// <summary>
        /// One cache per beam type; each holds that beam's default source once
        /// CreateDefaultImageDataSource has stored it.
        /// </summary>
        private readonly ImageDataSourceCollection electronBeamImageDataSourceCollection =
            new ImageDataSourceCollection(ElectronBeamDefaultImageDataSourceCollectionIndex);
        private readonly ImageDataSourceCollection ionBeamImageDataSourceCollection =
            new ImageDataSourceCollection(IonBeamDefaultImageDataSourceCollectionIndex);
        private readonly ImageDataSourceCollection opticalImageDataSourceCollection =
            new ImageDataSourceCollection(OpticalDefaultImageDataSourceCollectionIndex);
        private readonly ImageDataSourceCollection infraredBeamImageDataSourceCollection =
            new ImageDataSourceCollection(InfraredBeamDefaultImageDataSourceCollectionIndex);

        public ImageDataSourceManager(FunctionGroup functionGroup, IBeams beamsFunctionGroup,
            ISessionInformation sessionInfo, ISALConfiguration configuration)
        {
            ownerFunctionGroup = functionGroup;
            this.beamsFunctionGroup = beamsFunctionGroup;
            this.sessionInfo = sessionInfo;
            this.configuration = configuration;
        }

        /// <summary>
        /// Forwards to the public method so calls through the interface share the same per-beam
        /// cache.
        /// </summary>
        IImageDataSource IImageDataSourceManager.GetDefaultImageDataSource(BeamType imagingSourceType)
        {
            return GetDefaultImageDataSource(imagingSourceType);
        }

        /// <summary>
        /// Returns the 0-based number without the +1 applied to object-model names: electron 0, ion
        /// 4+1=5, optical 8+2=10, infrared 12+3=15, each one less than the default's DataSource
        /// suffix. An unsupported type is logged before the exception is thrown.
        /// </summary>
        public int GetDefaultImageDataSourceIndex(BeamType imagingSourceType)
        {
            int imageDataSourceIndex;
            switch (imagingSourceType)
            {
                case BeamType.ELECTRON:
                    imageDataSourceIndex = ElectronBeamImageDataSourceStartIndex + ElectronBeamDefaultImageDataSourceCollectionIndex;
                    break;
                case BeamType.ION:
                    imageDataSourceIndex = IonBeamImageDataSourceStartIndex + IonBeamDefaultImageDataSourceCollectionIndex;
                    break;
                case BeamType.LIGHT:
                    imageDataSourceIndex = OpticalImageDataSourceStartIndex + OpticalDefaultImageDataSourceCollectionIndex;
                    break;
                case BeamType.INFRARED:
                    imageDataSourceIndex = InfraredBeamImageDataSourceStartIndex + InfraredBeamDefaultImageDataSourceCollectionIndex;
                    break;
                default:
                    SALImagingException exception = new SALImagingException("Imaging source type not supported");
                    SalLogger.LogException(exception);
                    throw exception;
            }
            return imageDataSourceIndex;
        }

        public IImageDataSource GetDefaultImageDataSource(BeamType imagingSourceType)
        {
            try
            {
                ImageDataSource imageDataSource = GetDefaultImageDataSourceFromCollection(imagingSourceType);
                // A null default means none has been built yet for this beam type.
                // CreateDefaultImageDataSource both builds and stores it, so later calls return
                // the same instance, and nothing in this class clears it.
                if (imageDataSource == null)
                {
                    imageDataSource = CreateDefaultImageDataSource(imagingSourceType);
                }
                return imageDataSource;
            }
            catch (Exception e)
            {
                // Every failure is logged and wrapped here, including a SALImagingException
                // already raised for an unsupported beam type.
                SALImagingException exception = new SALImagingException("Cannot get default image data source", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Builds a fresh, uncached instance on each call. ArgumentException for an out-of-range
        /// quad and SALException pass through unchanged; only other exceptions are logged and
        /// wrapped, with the beam and index in the message.
        /// </summary>
        public IImageDataSource GetImageDataSource(BeamType imagingSourceType, int quadIndex)
        {
            try
            {
                return CreateImageDataSource(imagingSourceType, quadIndex);
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception e)
            {
                SALImagingException exception = new SALImagingException(
                    string.Format("Cannot create image data source for beam {0} and index {1}", imagingSourceType, quadIndex), e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        public IImageDataSourceInColumn GetIICDataSource()
        {
            try
            {
                // The electron in-column source uses a fixed object-model name and the electron
                // beam, and a new object is built on each call.
                const string iicDataSourceName = "Instrument.DataSources.DataSourceElstarICC";
                return new ImageDataSourceInColumn(ownerFunctionGroup.SessionInfo, BeamType.ELECTRON, iicDataSourceName, beamsFunctionGroup.ElectronBeam, configuration);
            }
            catch (Exception e)
            {
                SALImagingException exception = new SALImagingException("Cannot get elstar image data source", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        public IImageDataSource GetActiveImageDataSource()
        {
            try
            {
                IDataSources dataSources = sessionInfo.ViewServer.ActiveView.Datasources;
                // The view's "DualBeam" entry must implement IDualBeamDataSource, or the cast
                // throws and is wrapped below. Its active beam decides which beam type's source is
                // returned.
                IDualBeamDataSource dataSource = (IDualBeamDataSource)dataSources["DualBeam"];
                string name = sessionInfo.ViewServer.ActiveView.Name;
                // The quad comes from the last character of the active view name, so "View 3"
                // gives 3. Only one digit is read, and a non-digit throws FormatException. A quad
                // outside 1 to 4 fails in CreateImageDataSource, and the catch below wraps even
                // that ArgumentException.
                int quadIndex = int.Parse(name[name.Length - 1].ToString());
                return GetImageDataSource(BeamTypeHelper.GetSALBeamType(dataSource.ActiveBeam.Type), quadIndex);
            }
            catch (Exception e)
            {
                SALImagingException exception = new SALImagingException("Cannot get active beam.", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        public IImageDataSource GetActiveImageDataSourceInQuad(int quadIndex)
        {
            try
            {
                // The view is looked up by the name "View N" before quadIndex is range-checked, so
                // an unknown view fails inside the view server and is wrapped below.
                string quadViewName = "View " + quadIndex;
                IDataSources dataSources = sessionInfo.ViewServer.Views[quadViewName].Datasources;
                IDualBeamDataSource dataSource = (IDualBeamDataSource)dataSources["DualBeam"];
                return GetImageDataSource(BeamTypeHelper.GetSALBeamType(dataSource.ActiveBeam.Type), quadIndex);
            }
            catch (Exception e)
            {
                SALImagingException exception = new SALImagingException("Cannot get active beam.", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        public int GetActiveQuadIndex()
        {
            try
            {
                string quadViewName = sessionInfo.ViewServer.ActiveView.Name;
                // Same last-character parse as GetActiveImageDataSource, so only single-digit view
                // suffixes give a result.
                return int.Parse(quadViewName[quadViewName.Length - 1].ToString());
            }
            catch (Exception e)
            {
                SALImagingException exception = new SALImagingException("Cannot get active quad.", e);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        public void SetActiveQuadIndex(int quadIndex)
        {
            string quadViewName = "View " + quadIndex;
            try
            {
                sessionInfo.ViewServer.ActiveView = sessionInfo.ViewServer.Views[quadViewName];
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw new SALException("Cannot set the active view.", e);
            }
        }

        /// <summary>
        /// Picks the cache field for a beam type. An unsupported type throws here without logging,
        /// and the public callers log it when they wrap it.
        /// </summary>
        private ImageDataSourceCollection GetBeamImageDataSourceCollection(BeamType beamType)
        {
            ImageDataSourceCollection collection;
            switch (beamType)
            {
                case BeamType.ELECTRON:
                    collection = electronBeamImageDataSourceCollection;
                    break;
                case BeamType.ION:
                    collection = ionBeamImageDataSourceCollection;
                    break;
                case BeamType.LIGHT:
                    collection = opticalImageDataSourceCollection;
                    break;
                case BeamType.INFRARED:
                    collection = infraredBeamImageDataSourceCollection;
                    break;
                default:
                    throw new SALImagingException("BeamType not supported: " + beamType);
            }
            return collection;
        }

        private ImageDataSource GetDefaultImageDataSourceFromCollection(BeamType imagingSourceType)
        {
            return GetBeamImageDataSourceCollection(imagingSourceType).DefaultImageDataSource;
        }

        private void SetDefaultImageDataSourceInCollection(BeamType imagingSourceType, ImageDataSource imageDataSource)
        {
            GetBeamImageDataSourceCollection(imagingSourceType).DefaultImageDataSource = imageDataSource;
        }

        private ImageDataSource CreateDefaultImageDataSource(BeamType imagingSourceType)
        {
            // For defaults the slot is the beam's default slot and the view is slot plus one. For
            // example, ion gives slot 1, "View 2", and name DataSource6 with array index 6.
            int imageDataSourceIndex = GetImageDataSourceIndex(imagingSourceType);
            int imageDataSourceArrayIndex;
            IBeam beam = GetBeamForImageSource(imagingSourceType);
            string viewName = "View " + (imageDataSourceIndex + 1);
            string dataSourceObjectModelName = GetImageDataSourceObjectModelObjectName(imagingSourceType, imageDataSourceIndex, out imageDataSourceArrayIndex);
            ImageDataSource imageDataSource = new ImageDataSource(ownerFunctionGroup.SessionInfo, imagingSourceType, dataSourceObjectModelName, beam,
                imageDataSourceArrayIndex, viewName, configuration);
            // Storing the new instance before returning it is what lets GetDefaultImageDataSource
            // reuse it on later calls.
            SetDefaultImageDataSourceInCollection(imagingSourceType, imageDataSource);
            return imageDataSource;
        }

        private ImageDataSource CreateImageDataSource(BeamType imagingSourceType, int quadIndex)
        {
            // The accepted range of 1 to 4 matches the four slots in each beam type's block.
            if (quadIndex < 1 || quadIndex > 4)
            {
                throw new ArgumentException(string.Format("Quad index must range from 1 to 4. Actual value was {0}.", quadIndex));
            }
            int imageDataSourceIndex = GetImageDataSourceIndex(imagingSourceType);
            // The quad alone picks the slot. For example, ion with quad 3 gives slot 2, then
            // 4+2+1=7, so the name is DataSource7 and the view is "View 3".
            imageDataSourceIndex = quadIndex - 1;

            int imageDataSourceArrayIndex;
            IBeam beam = GetBeamForImageSource(imagingSourceType);
            string viewName = "View " + quadIndex;
            string dataSourceObjectModelName = GetImageDataSourceObjectModelObjectName(imagingSourceType, imageDataSourceIndex, out imageDataSourceArrayIndex);
            return new ImageDataSource(ownerFunctionGroup.SessionInfo, imagingSourceType, dataSourceObjectModelName, beam,
                imageDataSourceArrayIndex, viewName, configuration);
        }

        private static int GetImageDataSourceIndex(BeamType beamType)
        {
            int imageDataSourceIndex;
            switch (beamType)
            {
                case BeamType.ELECTRON:
                    imageDataSourceIndex = ElectronBeamDefaultImageDataSourceCollectionIndex;
                    break;
                case BeamType.ION:
                    imageDataSourceIndex = IonBeamDefaultImageDataSourceCollectionIndex;
                    break;
                case BeamType.LIGHT:
                    imageDataSourceIndex = OpticalDefaultImageDataSourceCollectionIndex;
                    break;
                case BeamType.INFRARED:
                    imageDataSourceIndex = InfraredBeamDefaultImageDataSourceCollectionIndex;
                    break;
                default:
                    throw new SALImagingException("BeamType not supported: " + beamType);
            }
            return imageDataSourceIndex;
        }

        /// <summary>
        /// LIGHT has no beam object, so optical data sources are constructed with a null beam.
        /// </summary>
        private IBeam GetBeamForImageSource(BeamType beamType)
        {
            IBeam beam;
            switch (beamType)
            {
                case BeamType.ELECTRON:
                    beam = beamsFunctionGroup.ElectronBeam;
                    break;
                case BeamType.INFRARED:
                    beam = beamsFunctionGroup.InfraredBeam;
                    break;
                case BeamType.ION:
                    beam = beamsFunctionGroup.IonBeam;
                    break;
                case BeamType.LIGHT:
                    beam = null;
                    break;
                default:
                    throw new SALImagingException("BeamType not supported: " + beamType);
            }
            return beam;
        }
        /// <summary>
        /// Callers pass a slot of 0 to 3. The out parameter receives the same 1-based number that
        /// is appended to the name, so the array index given to ImageDataSource always equals the
        /// name's suffix; for example, infrared slot 3 gives 12+3+1=16 and
        /// "Instrument.DataSources.DataSource16".
        /// </summary>
        private static string GetImageDataSourceObjectModelObjectName(BeamType beamType, int collectionIndex, out int imageDataSourceIndex)
        {
            switch (beamType)
            {
                case BeamType.ELECTRON:
                    imageDataSourceIndex = ElectronBeamImageDataSourceStartIndex + collectionIndex;
                    break;
                case BeamType.ION:
                    imageDataSourceIndex = IonBeamImageDataSourceStartIndex + collectionIndex;
                    break;
                case BeamType.LIGHT:
                    imageDataSourceIndex = OpticalImageDataSourceStartIndex + collectionIndex;
                    break;
                case BeamType.INFRARED:
                    imageDataSourceIndex = InfraredBeamImageDataSourceStartIndex + collectionIndex;
                    break;
                default:
                    throw new SALImagingException("BeamType not supported: " + beamType);
            }
            imageDataSourceIndex++; // object model index start from 1

            return string.Format("{0}.{1}{2}", ImageDataSourcesObjectModelName, ImageDataSourceObjectModelName,
                imageDataSourceIndex);
        }
    }

}
