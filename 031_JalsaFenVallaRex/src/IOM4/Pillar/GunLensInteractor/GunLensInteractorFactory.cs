/*
 * Chooses which gun lens interactor wraps an IOM source, so callers get one IGunLensInteractor
 * whatever the source supports. The constructor stores the source, platform access and dispose
 * stack, and builds its own LogMessage when no logger is passed. Create branches on each call. A
 * FieldEmission source whose ToFieldEmissionGunFocusIndex conversion succeeds gets the ISource2_1
 * interactor. Any other FieldEmission source gets the alignment-based interactor, and every other
 * source type gets the default interactor, which receives no platform access.
 */
using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using IomGunRCW;
using ISource = IomGunRCW.ISource;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Tasks;
using JalsaFen.VallaRex.IOM4.Extensions;
using JalsaFen.VallaRex.Interfaces;

namespace JalsaFen.VallaRex.IOM4.Pillar.GunLensInteractor
{
    public class GunLensInteractorFactory
    {
        readonly ISource _iomSource;
        readonly IPlatformAccess _platformAccess;
        readonly ILogMessage _logger;
        readonly IDisposeStack _disposeStack;

        /// <summary>
        /// The logger is optional, but a null source, platform access or dispose stack throws
        /// ArgumentNullException, so Create never sees a missing dependency.
        /// </summary>
        public GunLensInteractorFactory(ISource iOmSource, IPlatformAccess platformAccess, IDisposeStack disposeStack, ILogMessage logger = null)
        {
            if (logger == null)
            {
                logger = new LogMessage(Constants.LogOriginator, GetType());
            }

            _logger = logger;
            _iomSource = iOmSource ?? throw new ArgumentNullException(nameof(iOmSource));
            _platformAccess = platformAccess ?? throw new ArgumentNullException(nameof(platformAccess));
            _disposeStack = disposeStack ?? throw new ArgumentNullException(nameof(disposeStack));
        }

        public IGunLensInteractor Create()
        {
            // FieldEmission is the only source type that can have a gun lens object.
            if (_iomSource.Type == enSourceType.enSourceType_FieldEmission)
            {
                _logger.Developer1.Information("Source type is FieldEmission.");

                var iomSource2_1MaybeResult = _iomSource.ToFieldEmissionGunFocusIndex();

                _logger.Developer1.Information($"{typeof(IFieldEmissionGunFocusIndex).FullName} [{typeof(ISource2_1).FullName}] is supported: {iomSource2_1MaybeResult.Succeeded}");
                // A successful conversion selects the coarse/fine focus-index path, and the
                // ISource2_1 cast below is passed through ThrowWhenNull with a message naming that
                // cast.
                if (iomSource2_1MaybeResult.Succeeded)
                {
                    _logger.Developer1.Information("Using " + typeof(GunLensInteractorForIOMSource2_1).FullName + ".");
                    return new GunLensInteractorForIOMSource2_1(_iomSource.As<ISource2_1>().ThrowWhenNull($"{nameof(_iomSource)}.As<IOMISource2_1>()"), _disposeStack, _platformAccess);
                }

                _logger.Developer1.Information("Using " + typeof(GunLensInteractorForIOMSource).FullName + ".");
                return new GunLensInteractorForIOMSource(_iomSource, _disposeStack, _platformAccess);
            }

            _logger.Developer1.Information("Defaulting to " + typeof(DefaultGunLensInteractorForNonFieldEmissionSources).FullName + " as source type is not FieldEmission.");
            return new DefaultGunLensInteractorForNonFieldEmissionSources(_iomSource, _disposeStack);
        }
    }
}
