/*
 * Tracks whether a gain reference may be acquired, and whether one should be, for the
 * optics-optimization acquisition preset. Permission is recomputed from that preset's camera name,
 * the vacuum-position flag and the microscope service. This happens at construction, when the
 * vacuum flag changes, and when the repository reports a camera-name change while that preset is
 * current. The requested flag reads true only while permission holds, so a permission change also
 * raises the requested-changed event.
 */
#region

using System;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.MicroscopeConfig;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;

#endregion

namespace Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics {
	public class GainReferenceAcquisition : DisposableObjectBase, IGainReferenceAcquisition {
		private readonly IOptimizeOpticsParameters _optimizeOpticsParameters;

		private readonly IMicroscopeConfigRepository _microscopeConfigRepository;

		private readonly IMicroscopeService _microscopeService;

		/// <summary>
		/// The raw request as callers set it; it is kept even while acquisition is not allowed, so
		/// it shows again in ShouldAcquireGainReference once permission returns.
		/// </summary>
		private bool _shouldAcquireGainReference;

		/// <summary>
		/// Starts true, so this flag does not block the first permission check in the constructor.
		/// </summary>
		private bool _isVacuumPositionSelectionRequested     = true;

		public event EventHandler ShouldAcquireGainReferenceChanged = (d, e) => { };

		public event EventHandler CanAcquireGainReferenceChanged = (d, e) => { };

		private bool _canAcquireGainReference;

		public GainReferenceAcquisition([NotNull]  IMicroscopeConfigRepository microscopeConfigRepository, [NotNull] IOptimizeOpticsParameters optimizeOpticsParameters, [NotNull] IMicroscopeService microscopeService) {
			_microscopeConfigRepository = microscopeConfigRepository.ThrowWhenNull(nameof(microscopeConfigRepository));
			_optimizeOpticsParameters = optimizeOpticsParameters.ThrowWhenNull(nameof(optimizeOpticsParameters));
			_microscopeService = microscopeService.ThrowWhenNull(nameof(microscopeService));
			// Computes the initial permission before subscribing; since the field starts false,
			// the change events fire here only if the result is true.
			UpdateCanAcquireGainReference();
			DisposableAction(SubscribeToEvents, UnSubscribeFromEvents);
		}

		public bool ShouldAcquireGainReference {
			get {
				// Effective value: for example, a request of true with permission false reads
				// false.
				return _shouldAcquireGainReference && _canAcquireGainReference;
			}
			set {
				if( _shouldAcquireGainReference == value) return;
				_shouldAcquireGainReference = value;
				OnShouldAcquireGainReferenceChanged();
			}
		}

		public bool CanAcquireGainReference {
			get {
				return _canAcquireGainReference;
			}
			private set {
				if( _canAcquireGainReference == value ) return;
				_canAcquireGainReference = value;
				OnCanAcquireGainReferenceChanged();
				// The effective requested value depends on permission, so listeners of both events
				// are notified.
				OnShouldAcquireGainReferenceChanged();
			}
		}

		public bool IsVacuumPositionSelectionRequired {
			private get {
				return _isVacuumPositionSelectionRequested;
			}
			set {
				if(_isVacuumPositionSelectionRequested == value) return;
				_isVacuumPositionSelectionRequested = value;
				UpdateCanAcquireGainReference();
			}
		}

		public virtual bool CanUseHigherMagnification { get { return false; } }

		#region EventHandlers

		private void OnShouldAcquireGainReferenceChanged() {
			ShouldAcquireGainReferenceChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnCanAcquireGainReferenceChanged() {
			CanAcquireGainReferenceChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnMicroscopeConfigRepositorySettingChanged(object sender, SettingChangedEventArgs settingChanged) {
			// Only camera-name changes while the acquisition preset is current trigger a recheck;
			// other keys or other presets are ignored.
			if( _microscopeConfigRepository.GetCurrentPreset() == _optimizeOpticsParameters.AcquisitionPresetName
				&& settingChanged.SettingKey == MicroscopeConfigPropertyKeys.CameraName) {
				UpdateCanAcquireGainReference();
			}
		}

		#endregion

		private void UpdateCanAcquireGainReference() {
			string cameraName = _microscopeConfigRepository.GetMicroscopeSetting<string>(_optimizeOpticsParameters.AcquisitionPresetName, MicroscopeConfigPropertyKeys.CameraName);
			// A camera name containing "Ceta" or a cleared vacuum flag gives false without asking
			// the microscope service.
			CanAcquireGainReference = !cameraName.Contains("Ceta") && IsVacuumPositionSelectionRequired && _microscopeService.CanAcquireGainReference(cameraName);
		}

		#region Event Subscription

		private void SubscribeToEvents() {
			_microscopeConfigRepository.SettingChanged += OnMicroscopeConfigRepositorySettingChanged;
		}

		private void UnSubscribeFromEvents() {
			if( _microscopeConfigRepository is object )
				_microscopeConfigRepository.SettingChanged -= OnMicroscopeConfigRepositorySettingChanged;
		}

        #endregion
	}
}
