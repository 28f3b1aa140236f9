/*
 * Exposes an automated acquisition task's tilt angles, angular increment, tilt speed and name as
 * bindable view-model properties, validating most inputs before writing them through to the task.
 * Every validator reports its message through the shared _error field, which the error callback
 * passed to ValidateProperty then reads back. Events from the task are mirrored back through the
 * setters. When session data is stored, the name field is enabled again or disabled and cleared
 * depending on the current session's batch flag.
 */
using System;
using System.ComponentModel;
using System.Threading;

using Applications.EpuD.UserInterface.Models;
using Applications.EpuD.UserInterface.Utilities;
using Applications.EpuD.Datamodel;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.EpuD.UserInterface.ViewModels {
	public sealed class AcquisitionInputViewModel : ValidatableViewModel, IAcquisitionInputViewModel {

		#region Fields

		/// <summary>
		/// Written by whichever validator ran last and read back as that check's error text, so it
		/// holds only the most recent message.
		/// </summary>
		private string _error;
		private bool _isNameEnabled;

		private readonly IAutomatedAcquisitionTask _automatedAcquisitionTask;
		private readonly ISessionSetupTask _sessionSetupTask;
		private readonly IEpuDDataService _epuDDataService;
		private readonly IAcquisitionNameValidator _acquisitionNameValidator;

		#endregion

		#region Constructors

		public AcquisitionInputViewModel(
			SynchronizationContext synchronizationContext,
			[NotNull] IAutomatedAcquisitionTask automatedAcquisitionTask,
			[NotNull] ISessionSetupTask sessionSetupTask,
			[NotNull] IEpuDDataService epuDDataService,
			[NotNull] IAcquisitionNameValidator acquisitionNameValidator
			)
			: base(synchronizationContext) {

			_automatedAcquisitionTask = automatedAcquisitionTask ?? throw new ArgumentNullException("automatedAcquisitionTask");
			_sessionSetupTask = sessionSetupTask ?? throw new ArgumentNullException("sessionSetupTask");
			_epuDDataService = epuDDataService ?? throw new ArgumentNullException("epuDDataService");
			_acquisitionNameValidator = acquisitionNameValidator ?? throw new ArgumentNullException("acquisitionNameValidator");

			// Runs before the event handlers are attached, so the initial enabled state comes from
			// the data service's current session alone.
			UpdateIsNameEnabled();

			DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
		}

		#endregion

		#region Properties

		public double StartAngle {
			get { return _automatedAcquisitionTask.StartAngle; }
			set {
				// A rejected value is never stored on the task and raises no notification, so the
				// getter keeps returning the previous angle.
				if (!ValidateDoubleValue(value, "StartAngle", (n, d) => _automatedAcquisitionTask.ValidateAngleValue(n, d, out _error))) {
					return;
				}

				_automatedAcquisitionTask.StartAngle = value;
				RaisePropertyChanged("StartAngle");
			}
		}

		public double StopAngle {
			get { return _automatedAcquisitionTask.StopAngle; }
			set {
				if (!ValidateDoubleValue(value, "StopAngle", (n, d) => _automatedAcquisitionTask.ValidateAngleValue(n, d, out _error))) {
					return;
				}

				_automatedAcquisitionTask.StopAngle = value;
				RaisePropertyChanged("StopAngle");
			}
		}

		public double AngularIncrement {
			get { return _automatedAcquisitionTask.AngularIncrement; }
			set {
				if (!ValidateDoubleValue(value, "AngularIncrement", (n, d) => _automatedAcquisitionTask.ValidateIncrementValue(n, d, out _error))) {
					return;
				}

				_automatedAcquisitionTask.AngularIncrement = value;
				RaisePropertyChanged("AngularIncrement");
				// TiltSpeed is read from the task, so it is also re-announced here so that bound
				// views re-read it after the increment changes.
				RaisePropertyChanged("TiltSpeed");
			}
		}

		public double TiltSpeed {
			get { return _automatedAcquisitionTask.TiltSpeed; }
			// Unlike the angle and increment setters, this one stores any value on the task
			// without validation.
			set {
				_automatedAcquisitionTask.TiltSpeed = value;
				RaisePropertyChanged("TiltSpeed");
			}
		}

		public string Name {
			get { return _automatedAcquisitionTask.Name; }
			set {
				if (!ValidateName(value)) {
					return;
				}

				_automatedAcquisitionTask.Name = value;
				RaisePropertyChanged("Name");
			}
		}

		public bool IsNameEnabled {
			get { return _isNameEnabled; }
			set {
				_isNameEnabled = value;
				RaisePropertyChanged("IsNameEnabled");
			}
		}

		#endregion

		public bool ValidateName(string value) {
			return ValidateProperty(
				"Name",
				() => _acquisitionNameValidator.Validate(IsNameEnabled, value, out _error),
				() => _error,
				true);
		}

		#region Private Methods

		private void SubscribeToEvents() {
			_automatedAcquisitionTask.PropertyChanged += OnTaskPropertyChanged;
			_sessionSetupTask.SessionDataStored += OnSessionDataStored;
		}

		private void UnsubscribeFromEvents() {
			_automatedAcquisitionTask.PropertyChanged -= OnTaskPropertyChanged;
			_sessionSetupTask.SessionDataStored -= OnSessionDataStored;
		}

		private void OnTaskPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName == "TiltSpeed") {
				// Assigning through the setter writes the task's value back to it and raises this
				// view model's own notification for bound views.
				TiltSpeed = _automatedAcquisitionTask.TiltSpeed;
			}

			if (e.PropertyName == "Name") {
				// Passes through ValidateName, so a task name that fails validation is not
				// re-announced here.
				Name = _automatedAcquisitionTask.Name;
			}
		}

		private void OnSessionDataStored(object sender, EventArgs e) {
			UpdateIsNameEnabled();
		}

		private bool ValidateDoubleValue(double value, string propertyName, Func<string, double, bool> validation) {
			return ValidateProperty(
				propertyName,
				() => validation.Invoke(propertyName, value),
				() => _error,
				true);
		}

		private void UpdateIsNameEnabled() {
			if (_epuDDataService.CurrentSession == null) {
				// With no current session, names are always editable.
				IsNameEnabled = true;
				return;
			}

			IsNameEnabled = !_epuDDataService.CurrentSession.BatchAcquisition;

			if (!IsNameEnabled) {
				// Routed through the Name setter, so the name is cleared only if ValidateName
				// accepts the empty string while the field is disabled.
				Name = string.Empty;
			}
		}

		#endregion
	}
}
