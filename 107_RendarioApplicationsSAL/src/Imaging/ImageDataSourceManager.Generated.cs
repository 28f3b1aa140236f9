/*
 * Hands out image data sources for the electron, ion, IR and optical beam types, each an
 * ImageDataSource built from the owning function group's session, the beam type and the beams
 * group. Default sources for electron, ion and IR are created on first request and cached; every
 * other getter builds a new instance per call. Quad indices 1 to 4 are checked, and the active
 * quad is stored here, starting at 1. Creation failures are wrapped in SALImagingException, logged
 * and rethrown.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Common.InterfaceMethodLogger;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using Rendario.Common.Metadata;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    internal class ImageDataSourceManager : IImageDataSourceManager
    {
        private const String ImageDataSourcesObjectModelName = "Instrument.DataSources";
        private const String ImageDataSourceObjectModelName = "DataSource";
        /// <summary>
        /// Starting slot of each beam type's block in a flat source numbering, four slots apart;
        /// GetDefaultImageDataSourceIndex adds the matching default position below.
        /// </summary>
        private const int ElectronBeamImageDataSourceStartIndex = 0;
        private const int IonBeamImageDataSourceStartIndex = 4;
        private const int OpticalImageDataSourceStartIndex = 8;
        private const int InfraredBeamImageDataSourceStartIndex = 12;
        /// <summary>
        /// Default position inside each beam's block, also passed to the matching collection
        /// constructor.
        /// </summary>
        private const int ElectronBeamDefaultImageDataSourceCollectionIndex = 0;
        private const int IonBeamDefaultImageDataSourceCollectionIndex = 1;
        private const int OpticalDefaultImageDataSourceCollectionIndex = 2;
        private const int InfraredBeamDefaultImageDataSourceCollectionIndex = 3;
        private readonly FunctionGroup ownerFunctionGroup;
        private readonly IBeams beamsFunctionGroup;
        private readonly ISessionInformation sessionInfo;

        /// <summary>
        /// Cached default sources, null until GetDefaultImageDataSource first succeeds for that
        /// beam type; optical has no cache.
        /// </summary>
        private IImageDataSource electronBeam, ionBeam, infraredBeam;

        private readonly ImageDataSourceCollection electronBeamImageDataSourceCollection =
            new ImageDataSourceCollection(ElectronBeamDefaultImageDataSourceCollectionIndex);

        private readonly ImageDataSourceCollection ionBeamImageDataSourceCollection =
            new ImageDataSourceCollection(IonBeamDefaultImageDataSourceCollectionIndex);

        private readonly ImageDataSourceCollection opticalImageDataSourceCollection =
            new ImageDataSourceCollection(OpticalDefaultImageDataSourceCollectionIndex);

        private readonly ImageDataSourceCollection infraredBeamImageDataSourceCollection =
            new ImageDataSourceCollection(InfraredBeamDefaultImageDataSourceCollectionIndex);

        /// <summary>
        /// Kept within 1 to 4 by SetActiveQuadIndex.
        /// </summary>
        private int activeQuadIndex;

        public ImageDataSourceManager(FunctionGroup functionGroup, IBeams beamsFunctionGroup, ISessionInformation sessionInfo)
        {
            ownerFunctionGroup = functionGroup;
            this.beamsFunctionGroup = beamsFunctionGroup;
            this.sessionInfo = sessionInfo;
            // Runs after the fields are assigned because creation reads ownerFunctionGroup and
            // beamsFunctionGroup; the result is discarded, so a creation failure aborts
            // construction with a SALImagingException.
            GetActiveImageDataSource();
            activeQuadIndex = 1;
        }

        /// <summary>
        /// Explicit interface member forwarding to the public method, so both routes share the
        /// cache.
        /// </summary>
        [InterfaceMethodLogger(IgnoreParameters = true, IgnoreReturnValue = true)]
        IImageDataSource IImageDataSourceManager.GetDefaultImageDataSource(BeamType imagingSourceType)
        {
            return GetDefaultImageDataSource(imagingSourceType);
        }

        [InterfaceMethodLogger(IsDisabled = true)]
        public int GetDefaultImageDataSourceIndex(BeamType imagingSourceType)
        {
            // Example: Ion gives 4 + 1 = 5, IR gives 12 + 3 = 15.
            switch (imagingSourceType)
            {
                case BeamType.Electron:
                    return  ElectronBeamImageDataSourceStartIndex + ElectronBeamDefaultImageDataSourceCollectionIndex;
                case BeamType.Ion:
                    return  IonBeamImageDataSourceStartIndex + IonBeamDefaultImageDataSourceCollectionIndex;
                case BeamType.Optical:
                    return  OpticalImageDataSourceStartIndex + OpticalDefaultImageDataSourceCollectionIndex;
                case BeamType.IR:
                    return  InfraredBeamImageDataSourceStartIndex + InfraredBeamDefaultImageDataSourceCollectionIndex;
                // Any other BeamType value is logged and thrown here.
                default:
                    var ex = new SALImagingException("Imaging source type not supported");
                    SalLogger.LogException(ex);

                    throw ex;
            }
        }

        /// <summary>
        /// Optical and unknown types hit the default branch, whose ArgumentOutOfRangeException
        /// becomes the inner exception of the logged SALImagingException.
        /// </summary>
        public IImageDataSource GetDefaultImageDataSource(BeamType imagingSourceType)
        {
            try
            {
                switch (imagingSourceType)
                {
                    case BeamType.Electron:
                        // The ?? assignment creates and stores on the first call and returns the
                        // same instance afterwards; if creation throws, the field stays null and
                        // the next call tries again.
                        return electronBeam ?? (electronBeam = CreateDefaultImageDataSource(imagingSourceType));
                    case BeamType.Ion:
                        return ionBeam ?? (ionBeam = CreateDefaultImageDataSource(imagingSourceType));
                    case BeamType.IR:
                        return infraredBeam ?? (infraredBeam = CreateDefaultImageDataSource(imagingSourceType));
                    default:
                        throw new ArgumentOutOfRangeException("imagingSourceType");
                }
            }
            catch (Exception ex)
            {
                var exception = new SALImagingException("Cannot get default image data source", ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        [InterfaceMethodLogger(IgnoreParameters = true, IgnoreReturnValue = true)]
        public IImageDataSource GetImageDataSource(BeamType imagingSourceType, int quadIndex)
        {
            // Checked outside the try, so this ArgumentException reaches the caller unwrapped and
            // unlogged.
            if ((quadIndex < 1) || (quadIndex > 4))
            {
                throw new ArgumentException(String.Format("Quad index must range from 1 to 4. Actual value was {0}.", quadIndex));
            }

            try
            {
                // Result depends only on the beam type and is a new instance, not the cached
                // default.
                return CreateDefaultImageDataSource(imagingSourceType);
            }
            catch (Exception ex)
            {
                var exception = new SALImagingException(String.Format("Cannot create image data source for beam {0} and index {1}", imagingSourceType, quadIndex), ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        public IImageDataSource GetActiveImageDataSource()
        {
            try
            {
                // Electron on every call, as a new instance.
                return CreateDefaultImageDataSource(BeamType.Electron);
            }
            catch (Exception ex)
            {
                var exception = new SALImagingException("Cannot get active beam.", ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        [InterfaceMethodLogger(IgnoreReturnValue = true)]
        public IImageDataSourceInColumn GetIICDataSource()
        {
            try
            {
                // Returned through IImageDataSourceInColumn, which ImageDataSource must implement
                // for this to compile.
                return CreateDefaultImageDataSource(BeamType.Electron);
            }
            catch (Exception ex)
            {
                var exception = new SALImagingException("Cannot get active beam.", ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        [InterfaceMethodLogger(IgnoreParameters = true, IgnoreReturnValue = true)]
        public IImageDataSource GetActiveImageDataSourceInQuad(int quadIndex)
        {
            try
            {
                // Quads 1 and 4 map to electron, 2 to ion and 3 to IR. Other values throw inside
                // the try, so the caller gets an outer "Cannot get active beam." exception with
                // the index message as its inner exception.
                switch (quadIndex)
                {
                    case 1:
                        return CreateDefaultImageDataSource(BeamType.Electron);
                    case 2:
                        return CreateDefaultImageDataSource(BeamType.Ion);
                    case 3:
                        return CreateDefaultImageDataSource(BeamType.IR);
                    case 4:
                        return CreateDefaultImageDataSource(BeamType.Electron);
                    default:
                        throw new SALImagingException("Cannot get active image data source for unsupported quad index: " +
                                                      quadIndex);
                }
            }
            catch (Exception ex)
            {
                var exception = new SALImagingException("Cannot get active beam.", ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        [InterfaceMethodLogger(IgnoreParameters = true, IgnoreReturnValue = true)]
        public IImageDataSource GetActiveImageDataSource(BeamType imagingSourceType)
        {
            try
            {
                // A new instance per call, unlike the cached GetDefaultImageDataSource.
                return CreateDefaultImageDataSource(imagingSourceType);
            }
            catch (Exception ex)
            {
                var exception = new SALImagingException("Cannot get active beam.", ex);
                SalLogger.LogException(exception);
                throw exception;
            }
        }

        /// <summary>
        /// Returns the stored index only; it does not choose which source the getters return.
        /// </summary>
        public int GetActiveQuadIndex()
        {
            return activeQuadIndex;
        }

        [InterfaceMethodLogger(IgnoreParameters = true)]
        public void SetActiveQuadIndex(int quadIndex)
        {
            // On a bad index the stored value is left unchanged.
            if ((quadIndex < 1) || (quadIndex > 4))
            {
                throw new ArgumentException(String.Format("Quad index must range from 1 to 4. Actual value was {0}.", quadIndex));
            }
            activeQuadIndex = quadIndex;
        }

        /// <summary>
        /// Callers holding the interface reach this member, not the public GetImageDataSource.
        /// After the same range check it delegates to GetActiveImageDataSource, so failures carry
        /// the "Cannot get active beam." message.
        /// </summary>
        [InterfaceMethodLogger(IgnoreParameters = true, IgnoreReturnValue = true)]
        IImageDataSource IImageDataSourceManager.GetImageDataSource(BeamType imagingSourceType, int quadIndex)
        {
            if ((quadIndex < 1) || (quadIndex > 4))
            {
                throw new ArgumentException(String.Format("Quad index must range from 1 to 4. Actual value was {0}.", quadIndex));
            }
            return GetActiveImageDataSource(imagingSourceType);
        }

        private ImageDataSource CreateDefaultImageDataSource(BeamType imagingSourceType)
        {
            // The enum name is the object name, for example BeamType.Ion gives "Ion".
            String typeString = imagingSourceType.ToString();

            // Takes the session from the owning function group rather than the stored sessionInfo
            // field.
            return new ImageDataSource(ownerFunctionGroup.SessionInfo, imagingSourceType, typeString, beamsFunctionGroup);
        }
    }
}
