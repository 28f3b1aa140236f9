using Rendario.Applications.Common.Omp.Interface;
using IomGunRCW;
using ISource = IomGunRCW.ISource;
using System;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Interfaces;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Interfaces;

namespace JalsaFen.VallaRex.IOM4.Pillar.GunLensInteractor
{
    /// <summary>
    /// Gun lens interactor for sources that do not have any gun lens. All gun lens operations
    /// are reported as not supported.
    /// </summary>
    public class DefaultGunLensInteractorForNonFieldEmissionSources : CacheableModel, IGunLensInteractor
    {
        #region Constructor

        /// <summary>
        /// Constructor for DefaultGunLensInteractorForNonFieldEmissionSources.
        /// </summary>
        /// <param name="source">The OMP source model for one of the sources.</param>
        /// <param name="disposeStack">The list of disposables to dispose</param>
        public DefaultGunLensInteractorForNonFieldEmissionSources(ISource source, IDisposeStack disposeStack) : base(disposeStack)
        {
            // Stored before the type check below, because SourceType reads through Source and
            // would fail while it is still unset.
            Source = source.ThrowWhenNull(nameof(source));
            // Field emission sources must use an interactor derived from GunLensInteractorBase;
            // failing here stops a working gun lens from being hidden behind this refusing one.
            if (SourceType == enSourceType.enSourceType_FieldEmission)
            {
                throw new SourceException($"{nameof(DefaultGunLensInteractorForNonFieldEmissionSources)} " +
                $"should not be used with source type {enSourceType.enSourceType_FieldEmission}.");
            }
        }

        #endregion

        #region public Methods

        /// <inheritdoc/>
        public event EventHandler<EventArgs> GunlensSettingChanged = (b, e) => { };

        /// <inheritdoc/>
        public GunLens GetGunLens()
        {
            // Every member refuses, so callers must pick a field emission interactor instead of
            // relying on a default value from this class.
            throw new SourceException(NotSupportedExceptionMessage);
        }

        /// <inheritdoc/>
        public void SetGunLens(GunLens gunlens)
        {
            throw new SourceException(NotSupportedExceptionMessage);
        }

        /// <inheritdoc/>
        public bool IsFineGunLensAvailable()
        {
            throw new SourceException(NotSupportedExceptionMessage);
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Holds the reference to the source from 1OMP Core API.
        /// </summary>
        private ISource Source { get; }

        /// <summary>
        /// 1OMP source type.
        /// </summary>
        private enSourceType SourceType
        {
            get
            {
                // The source type is read again on each access and never cached, so every error
                // message names the source's current type.
                var iomSource = Source.As<ISource>().ThrowWhenNull(nameof(SourceType));
                return iomSource.Type;
            }
        }

        /// <summary>
        /// Exception message that contains explanation for operation that is not supported by the source.
        /// </summary>
        private string NotSupportedExceptionMessage => $"Source type {SourceType} does not support operation.";

        #endregion
    }
}
