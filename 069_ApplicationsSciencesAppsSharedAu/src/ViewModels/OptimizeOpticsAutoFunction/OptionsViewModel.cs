/*
 * Exposes the optimize-optics auto-function options to a WPF view by wrapping a gain reference
 * acquisition object and the auto-function task. Values are read from and written through to those
 * two objects. Three event handlers turn their change events into property-change notifications,
 * so bound controls follow changes made elsewhere. Event subscription and removal are kept as a
 * matched pair.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.ViewModels.OptimizeOpticsAutoFunction
{
	public class OptionsViewModel : ViewModelBase
	{
		private IGainReferenceAcquisition GainReferenceAcquisition { get; }

		private OptimizeOpticsAutoFunctionTask AutoFunctionTask { get; }

		public OptionsViewModel(SynchronizationContext synchronizationContext, 
			IGainReferenceAcquisition gainReferenceAcquisition,
			OptimizeOpticsAutoFunctionTask autoFunctionTask)
			: base(synchronizationContext)
		{
			GainReferenceAcquisition = gainReferenceAcquisition;
			AutoFunctionTask = autoFunctionTask;

			// Hands the subscribe and unsubscribe methods to the base class as a pair; both
			// methods must name the same three handlers so that each one attached is also removed.
			DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
		}

		/// <summary>
		/// Yields null while a gain reference can be acquired and false when it cannot, so only the
		/// unavailable case sets a value.
		/// </summary>
		public bool? IsRibbonGroupVisibleOverride =>
			//Hide Ribbon group when gain reference acquisition is not available
			GainReferenceAcquisition.CanAcquireGainReference ? (bool?)null : false;

		/// <summary>
		/// Holds no local state: the getter and setter go straight to the acquisition object.
		/// </summary>
		public bool ShouldAcquireGainReference
		{
			get => GainReferenceAcquisition.ShouldAcquireGainReference;
			set
			{
				GainReferenceAcquisition.ShouldAcquireGainReference = value;
				// Notifies after writing, and the acquisition object's own change event notifies
				// again through OnShouldAcquireGainReferenceChanged.
				RaisePropertyChanged();
			}
		}

		public bool IsLocked
		{
			get => GetProperty<bool>();
			private set => SetProperty(value);
		}

		private void OnAutoFunctionTaskOnCanStartChanged(object sender, EventArgs e)
		{
			// Locks the options while the task cannot start, for example CanStart false gives
			// IsLocked true.
			IsLocked = !AutoFunctionTask.CanStart;
		}

		private void OnShouldAcquireGainReferenceChanged(object sender, EventArgs e)
		{
			RaisePropertyChanged(nameof(ShouldAcquireGainReference));
		}
		
		private void OnIsRibbonGroupVisibleOverrideChanged(object sender, EventArgs e)
		{
			RaisePropertyChanged(nameof(IsRibbonGroupVisibleOverride));
		}

		private void SubscribeToEvents()
		{
			AutoFunctionTask.CanStartChanged += OnAutoFunctionTaskOnCanStartChanged;
			GainReferenceAcquisition.ShouldAcquireGainReferenceChanged += OnShouldAcquireGainReferenceChanged;
			GainReferenceAcquisition.CanAcquireGainReferenceChanged += OnIsRibbonGroupVisibleOverrideChanged;
		}

		private void UnsubscribeFromEvents()
		{
			AutoFunctionTask.CanStartChanged -= OnAutoFunctionTaskOnCanStartChanged;
			GainReferenceAcquisition.ShouldAcquireGainReferenceChanged -= OnShouldAcquireGainReferenceChanged;
			GainReferenceAcquisition.CanAcquireGainReferenceChanged -= OnIsRibbonGroupVisibleOverrideChanged;
		}
	}
}
