/*
 * Reads STEM optics from the microscope and writes stored optics back to it, either for the
 * current configuration or for a named preset. A read catches any failure, reports an error and
 * returns false, and it raises OpticsGotFromMicroscope only on success. A write runs only in STEM
 * mode and under the instrument lock. While the write runs, a lock-state handler is attached so
 * that OpticsSetToMicroscope reports each lock change.
 */
using System;
using Applications.SciencesAppsShared.Types;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.BusinessLogic.Stem
{
	public class MicroscopeOpticsServiceStem : IMicroscopeOpticsService
	{
		public event EventHandler OpticsGotFromMicroscope;
		public event EventHandler<bool> OpticsSetToMicroscope;

		private readonly IModuleConfigurationService<StemMicroscopeSettings> _microscopeConfigurationService;
		private readonly IMicroscopeService _microscopeService;
		private readonly ITaskExecutionService _taskExecutionServiceProxy;
		private readonly IStatusUpdateService _statusUpdateService;
		private readonly IInstrumentLockService _instrumentLockService;

		public MicroscopeOpticsServiceStem([NotNull] IModuleConfigurationService<StemMicroscopeSettings> microscopeConfigurationService, [NotNull] IMicroscopeService microscopeService, [NotNull] ITaskExecutionService taskExecutionServiceProxy,
			[NotNull] IStatusUpdateService statusUpdateService, [NotNull] IInstrumentLockService instrumentLockService)
		{
			_microscopeConfigurationService = microscopeConfigurationService ?? throw new ArgumentNullException(nameof(microscopeConfigurationService));
			_microscopeService = microscopeService ?? throw new ArgumentNullException(nameof(microscopeService));
			_taskExecutionServiceProxy = taskExecutionServiceProxy ?? throw new ArgumentNullException(nameof(taskExecutionServiceProxy));
			_statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
			_instrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
		}

		/// <summary>
		/// The current configuration is read on every access, so it is taken at call time rather
		/// than at construction.
		/// </summary>
		private StemMicroscopeSettings MicroscopeSettings => _microscopeConfigurationService.Current.Value;

		public bool GetFromMicroscope()
		{
			return GetOpticsFromMicroscopeForCurrentSettings(MicroscopeSettings);
		}

		public bool GetFromMicroscope(string presetName)
		{
			// The preset lookup runs before the helper's try block, so its failures propagate
			// instead of returning false.
			var microscopeSettings = _microscopeConfigurationService.Get(presetName);
			return GetOpticsFromMicroscopeForCurrentSettings(microscopeSettings);
		}

		private bool GetOpticsFromMicroscopeForCurrentSettings(StemMicroscopeSettings microscopeSettings)
		{
			try
			{
				// The settings' Optics object is passed to the microscope service; an exception
				// from this call or from an OpticsGotFromMicroscope handler lands in the catch.
				_microscopeService.GetCurrentStemOptics(microscopeSettings.Optics);
				OnOpticsGotFromMicroscope();
				return true;
			}
			catch
			{
				_statusUpdateService.ReportError("Stem optics could not be retrieved.");
				return false;
			}
		}

		public void SetToMicroscope()
		{
			SetCurrentOptics(MicroscopeSettings.Optics);
		}

		public void SetToMicroscope(string presetName)
		{
			SetCurrentOptics(_microscopeConfigurationService.Get(presetName).Optics);
		}

		private void SetCurrentOptics(Optics currentOptics)
		{
			// Outside STEM mode nothing is set, no lock is taken and no event is raised.
			if (UserInteraction.EnsureStemMode(_statusUpdateService))
			{
				_instrumentLockService.LockStateChanged += OnLockStateChanged; ;
				var token = _instrumentLockService.Lock(nameof(MicroscopeOpticsServiceStem));
				// A null token means the lock was not obtained, and the optics are not sent.
				if (token != null)
				{
					_statusUpdateService?.ReportStatus(true, "Setting optics..");
					try
					{
						_taskExecutionServiceProxy.SetStemOptics(currentOptics, true);
					}
					finally
					{
						// Unlock runs before the handler is removed, so listeners also see the
						// unlocked state. This also happens if SetStemOptics throws.
						_instrumentLockService.Unlock(ref token);
						_instrumentLockService.LockStateChanged -= OnLockStateChanged;
					}
					// This line runs only when SetStemOptics returned normally; otherwise the
					// exception propagates after the finally block.
					_statusUpdateService?.ReportStatus("Ready!");
				}
			}
		}

		/// <summary>
		/// Raises OpticsSetToMicroscope with the lock state read at that moment, so subscribers see
		/// true once the lock is taken and false after it is released.
		/// </summary>
		protected void OnLockStateChanged(object sender, EventArgs e)
		{
			OnOpticsSetToMicroscope(_instrumentLockService.IsLocked());
		}

		protected virtual void OnOpticsGotFromMicroscope()
		{
			OpticsGotFromMicroscope?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnOpticsSetToMicroscope(bool e)
		{
			OpticsSetToMicroscope?.Invoke(this, e);
		}

	}
}
