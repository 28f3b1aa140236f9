using Rendario.Applications.Common.Omp.Interface;
using IomGunRCW;
using IFieldEmissionSource = IomGunRCW.IFieldEmissionSource;
using ISource = IomGunRCW.ISource;
using System;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.VallaRex.Interfaces;

namespace JalsaFen.VallaRex.IOM4.Pillar.GunLensInteractor
{
    /// <summary>
    /// Contains default implementations for all inheriting gun lens interactors.
    /// </summary>
    /// <typeparam name="TIOMISource">IOM interface that is capable of querying the gunlens information.</typeparam>
    public abstract class GunLensInteractorBase<TIOMISource> : CacheableModel, IGunLensInteractor where TIOMISource : class
    {
        /// <summary>
        /// The main access point to the OMP service provided by the adapter.
        /// </summary>
        private readonly IPlatformAccess _platformAccess;

        #region Constructor

        /// <summary>
        /// Constructor for GunLensInteractorBase.
        /// </summary>
        /// <param name="source">The OMP source model for one of the sources.</param>
        /// <param name="disposeStack">The list of disposables to dispose</param>
        /// <param name="platformAccess">The main access point to the OMP service provided by the adapter.</param>
        protected GunLensInteractorBase(TIOMISource source, JalsaFen.Core.Utilities.Interfaces.IDisposeStack disposeStack, IPlatformAccess platformAccess) :
            base(disposeStack)
        {
            // Both assignments must come before the type check and the subscription, which read
            // Source and later use _platformAccess.
            Source = source.ThrowWhenNull(nameof(source));
            _platformAccess = platformAccess.ThrowWhenNull(nameof(platformAccess));
            // Only field emission sources have a motor lens event to subscribe to; any other type
            // is refused before the subscription is attempted.
            if (SourceType != enSourceType.enSourceType_FieldEmission)
            {
                throw new SourceException($"Source type {SourceType} not supported.");
            }

            // The subscription is tied to the dispose stack, so disposing that stack detaches the
            // handler from the COM event.
            SubscribeGunLensSettingChanged();
        }

        #endregion

        #region Protected Properties and methods

        /// <summary>
        /// Holds the reference to the source from 1OMP Core API.
        /// </summary>
        protected TIOMISource Source { get; }

        /// <summary>
        /// Holds the sources as Field emission source.
        /// </summary>
        protected IFieldEmissionSource IOMFieldEmissionSource
        {
            get
            {
                // Cast on every access rather than stored; throws when the source does not expose
                // the field emission interface.
                return Source.As<IFieldEmissionSource>().ThrowWhenNull(nameof(IOMFieldEmissionSource));
            }
        }

        /// <summary>
        /// 1OMP source type.
        /// </summary>
        private enSourceType SourceType
        {
            get
            {
                ISource iomSource = Source.As<ISource>().ThrowWhenNull(nameof(SourceType));
                return iomSource.Type;
            }
        }

        #endregion

        #region privateMethods

        /// <summary>
        /// Check and subscribe for gun lens setting changed event
        /// </summary>
        private void SubscribeGunLensSettingChanged()
        {
            // The subscription needs the COM event interface; a source without it fails
            // construction here rather than silently raising no change events.
            var iomEventSource = IOMFieldEmissionSource.As<IFieldEmissionSourceEvents_Event>().ThrowWhenNull("IOMIFieldEmissionSourceEvents");

            // The add and remove lambdas are registered as a pair so the same handler is detached
            // when the dispose stack is disposed.
            iomEventSource.Associate(DisposeStack.ThrowWhenNull(nameof(DisposeStack)),
                evtSrc => evtSrc.OnEmissionMotorLensChanged += OnGunLensSettingChanged,
                evtSrc => evtSrc.OnEmissionMotorLensChanged -= OnGunLensSettingChanged);
        }
        #endregion

        #region Abstract methods

        /// <summary>
        /// Sets the gun lens.
        /// </summary>
        /// <param name="gunlens">Gun lens name as defined in <see cref="GunLens"/> enum.</param>
        /// <exception cref="SourceException">
        /// throws SourceException if hardware value fails to update due to errors in OMP or
        /// if the GunLens is not of type GunLens. </exception>
        protected abstract void SetGunLens(GunLens gunlens);

        /// <summary>
        /// Retrieves the current gun lens value.
        /// </summary>
        /// <returns>Gets the gun lens value.</returns>
        /// <exception cref="SourceException">Throws SourceException if hardware value query fails due to errors in OMP</exception>
        protected abstract GunLens GetGunLens();

        /// <summary>
        /// Retrieves the fine gun lens information.
        /// </summary>
        /// <returns>Gets the gun lens information.</returns>
        /// <exception cref="SourceException"> throws SourceException if operation is not supported</exception>
        protected abstract bool IsFineGunLensAvailable();

        #endregion

        #region GunLensInteractor Members

        /// <inheritdoc/>
        event EventHandler<EventArgs> IGunLensInteractor.GunlensSettingChanged
        {
            // The interface event forwards to a private event, keeping the notification explicit
            // to IGunLensInteractor callers.
            add { GunLensSettingChanged += value; }
            remove { GunLensSettingChanged -= value; }
        }

        private event EventHandler<EventArgs> GunLensSettingChanged;

        /// <summary>
        /// Raises the gun lens setting changed event on the event dispatcher.
        /// </summary>
        /// <param name="val">Changed value</param>
        private void OnGunLensSettingChanged(double val)
        {
            // The COM callback is posted to the event dispatcher, so subscribers run at normal
            // priority on the dispatcher and not on the thread that raised the COM event; the
            // changed value is not passed on.
            _platformAccess.EventDispatcher.Post(() =>
            {
                // Null-checked because the private event has no default handler and may have no
                // subscribers.
                GunLensSettingChanged?.Invoke(this, EventArgs.Empty);
            }, JalsaFen.Core.Utilities.Dispatchers.DispatcherPriority.Normal);
        }

        /// <inheritdoc/>
        void IGunLensInteractor.SetGunLens(GunLens gunLens)
        {
            // COMUtils.Try wraps the derived implementation so failures surface as
            // SourceException, with the COM message overridden using the operation name.
            COMUtils.Try(() => SetGunLens(gunLens), typeof(SourceException),
                         x => ErrorCodes.OverrideCOMMessage(x, "SetGunLens"));
        }

        /// <inheritdoc/>
        GunLens IGunLensInteractor.GetGunLens()
        {
            return COMUtils.Try<GunLens>(() => GetGunLens(), typeof(SourceException),
                                         x => ErrorCodes.OverrideCOMMessage(x, "GetGunLens"));
        }

        /// <inheritdoc/>
        bool IGunLensInteractor.IsFineGunLensAvailable()
        {
            return COMUtils.Try<bool>(() => IsFineGunLensAvailable(), typeof(SourceException),
                                      x => ErrorCodes.OverrideCOMMessage(x, "IsFineGunLensAvailable"));

        }

        #endregion
    }
}
