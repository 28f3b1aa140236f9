/*
 * Answers instrument capability queries with fixed values, or with values read from
 * OfflineConfiguration each time they are asked for. Only STEM availability and the condenser lens
 * system are copied from OfflineConfiguration once, in the constructor, so later configuration
 * changes to them are not seen. After that, StemAvailable can still be changed through its setter,
 * while the condenser lens system stays fixed.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using System;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class Configuration : OmpBaseOffline, IConfiguration
	{
		private CondenserLensSystem _condenserLensSystem;

		/// <summary>
		/// The true default holds only until the constructor replaces it with the configured value.
		/// </summary>
		private bool _isStemAvailable = true;

		public System.Version TemServerVersion => new Version(7, 14);

		public FegType Feg => OfflineConfiguration.TipType;

		public bool AutomaticAperturesAvailable => true;

		public bool AutoloaderAvailable => OfflineConfiguration.AutoloaderAvailable;

		public CompuStagePiezoConfiguration CompuStagePiezoConfiguration => CompuStagePiezoConfiguration.Unknown;

		public CondenserLensSystem CondenserLensSystem => _condenserLensSystem;

		public bool EdxAvailable => false;

		public bool FlucamAvailable => true;

		public bool ImageCorrectorAvailable => false;

		public bool HealthMonitoringAvailable => false;

		public string InstrumentSerial => "offline";

		public bool IsIntegratedVibrationIsolationSystemConfigured => false;

		public bool IsLorentzModeAvailable => false;

		/// <summary>
		/// Follows the configuration, whereas MonochromatorAvailable below is fixed to false, so
		/// the two properties can give different answers.
		/// </summary>
		public bool IsMonochromatorAvailable => OfflineConfiguration.MonochromatorAvailable;

		/// <summary>
		/// A set changes only this instance's value, not OfflineConfiguration.
		/// </summary>
		public bool StemAvailable
		{
			get
			{
				return _isStemAvailable;
			}
			set
			{
				_isStemAvailable = value;
			}
		}

		public bool EftemAvailable => true;

		public bool MonochromatorAvailable => false;

		public bool PhasePlateAvailable => OfflineConfiguration.PhasePlateAvailable;

		public bool  ProbeCorrectorAvailable => false;

		public SystemType SystemType => OfflineConfiguration.SystemType;

		public ObjectiveLensType ObjectiveLensType => ObjectiveLensType.Unknown;

		public string ProductId => "12345";

		public MicroscopeType ProductFamily => OfflineConfiguration.ProductFamily;

		public string ProductName => OfflineConfiguration.ProductName;

		public string ProductVersion => "1.0";

		public bool AutomatedCryoBoxAvailable => true;

		public StageType StageType => OfflineConfiguration.StageType;

		public Configuration()
		{
			SetInitialConfiguration();
		}

		private void SetInitialConfiguration()
		{
			_isStemAvailable = OfflineConfiguration.StemAvailable;
			_condenserLensSystem = OfflineConfiguration.CondenserLensSystem;
		}
	}
}
