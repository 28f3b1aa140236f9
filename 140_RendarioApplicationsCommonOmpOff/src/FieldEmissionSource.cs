/*
 * Holds field emission source values in settable properties that start from fixed numbers set in
 * the constructor, and reports a constant StandBy state. Operational commands and a few readings
 * throw NotImplementedException, so callers can rely on the stored values and GetGunLens but not
 * on state changes. Each instance creates its own FegFlashing and copies the tip type from
 * OfflineConfiguration when it is constructed.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;

namespace Rendario.Applications.Common.Omp.Offline
{
	internal class FieldEmissionSource : IFieldEmissionSource
	{
		public FieldEmissionSourceState State => FieldEmissionSourceState.StandBy;

		public double EmissionCurrent { get; set; }

		public bool IsBeamCurrentSupported { get; set; }

		public double BeamCurrent { get; set; }

		public double ExtractorLimit { get; set; }

		public double ExtractorUserSetting { get; set; }

		public double ExtractorVoltage { get; set; }

		public double FilamentLimit { get; set; }

		public double IGPCurrent => throw new NotImplementedException();

		/// <summary>
		/// Handlers passed to add are discarded, so subscribers are never called.
		/// </summary>
		public event EventHandler<EventArgs> GunlensSettingChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		public event FieldEmissionSourceStateEventHandler StateChanged = delegate
		{
		};

		public void ColdStart()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns a new GunLens on each call; SetGunLens throws, so changes made to the returned
		/// object are not stored.
		/// </summary>
		public GunLens GetGunLens()
		{
			return new GunLens();
		}

		public void Operate()
		{
			throw new NotImplementedException();
		}

		public void PowerDown()
		{
			throw new NotImplementedException();
		}

		public void PowerUp()
		{
			throw new NotImplementedException();
		}

		public double RemainingStartTime => throw new NotImplementedException();

		public void ServiceMode()
		{
			throw new NotImplementedException();
		}

		public void SetGunLens(GunLens gunlens)
		{
			throw new NotImplementedException();
		}

		public void StandBy()
		{
			throw new NotImplementedException();
		}

		public void Stop()
		{
			throw new NotImplementedException();
		}

		public double SuppressorVoltage { get; set; }

		public void WarmStart()
		{
			throw new NotImplementedException();
		}

		public bool IsFineGunLensAvailable()
		{
			throw new NotImplementedException();
		}

		public IFegFlashing FegFlashing { get; }

		public FieldEmissionSource()
		{
			EmissionCurrent = 1E-09;
			ExtractorLimit = 1E+09;
			ExtractorVoltage = 4000.0;
			FilamentLimit = 1E+09;
			SuppressorVoltage = 1000.0;
			FegFlashing = new FegFlashing();
			TipType = OfflineConfiguration.TipType;
			IsBeamCurrentSupported = true;
			BeamCurrent = 4E-09;
		}

		/// <summary>
		/// Read once in the constructor, so later configuration changes do not show here.
		/// </summary>
		public FegType TipType { get; }
	}
}
