/*
 * Ion beam source that extends BeamSource with a heat-alert flag, an auto-startup status and five
 * child object-model items: expected lifetime left, C1 and C2 lens voltages, operating time since
 * last heat, and plasma gas. The constructor creates each child once through SalLogger.Create,
 * giving it the concrete and interface types and a name made from the source's object-model name,
 * a dot and a suffix. After that the children are handed out only through getter properties. The
 * heat-alert flag starts false, and the state, heating-availability and disruption-data members
 * return fixed or default values.
 */
namespace Rendario.Applications.SAL.Beams
{
	using System;
	using Rendario.Applications.SAL.Infrastructure;
	using Rendario.Applications.SAL.SharedDataTypes;
	using Common.Quantities;

	internal class IonBeamSource : BeamSource, IIonBeamSource
	{
		/// <summary>
		/// Backs HeatAlertEnabled; in the code shown, SetHeatAlertEnabled is its only writer after
		/// construction.
		/// </summary>
		private bool heatAlert;
		private Rendario.Applications.SAL.IExpectedLifeTimeLeft expectedLifeTimeLeft;
		private Rendario.Applications.SAL.ILensC2Voltage lensC2Voltage;
		private Rendario.Applications.SAL.ILensC1Voltage lensC1Voltage;
		private readonly IIonBeamSourceAutoStartup autoStartup;
		private Rendario.Applications.SAL.IOperatingTimeSinceLastHeat operatingTimeSinceLastHeat;
		private Rendario.Applications.SAL.IPlasmaGas plasmaGas;

		public IonBeamSource(ISessionInformation sessionInfo, string ionBeamSourceObjectModelName) : base(sessionInfo, ionBeamSourceObjectModelName)
		{
			this.heatAlert = false;
			// For example, a source named "Ion.Source" yields "Ion.Source.ExpectedLifetimeLeft",
			// and the later children follow the same pattern.
			string hackCouloumTubeCurrentName = $"{ionBeamSourceObjectModelName}.ExpectedLifetimeLeft";
			this.expectedLifeTimeLeft = SalLogger.Create<ExpectedLifeTimeLeft, IExpectedLifeTimeLeft>(sessionInfo, hackCouloumTubeCurrentName);

            string hackHvName2 = $"{ionBeamSourceObjectModelName}.LensC2Voltage";
			this.lensC2Voltage = SalLogger.Create<LensC2Voltage, ILensC2Voltage>(sessionInfo, hackHvName2);

            string hackHvName = $"{ionBeamSourceObjectModelName}.LensC1Voltage";
            this.lensC1Voltage = SalLogger.Create<LensC1Voltage, ILensC1Voltage>(sessionInfo, hackHvName);

			string hackStigName = $"{ionBeamSourceObjectModelName}.OperatingTimeSinceLastHeat";
			this.operatingTimeSinceLastHeat = SalLogger.Create<OperatingTimeSinceLastHeat, IOperatingTimeSinceLastHeat>(sessionInfo, hackStigName);

			// This reuses hackStigName, whose earlier value has already been passed to the
			// previous Create call, so reassigning it changes nothing created before.
			hackStigName = $"{ionBeamSourceObjectModelName}.PlasmaGas";
			this.plasmaGas = SalLogger.Create<PlasmaGas, IPlasmaGas>(sessionInfo, hackStigName);

			// Auto-startup is built directly rather than through SalLogger.Create, and it takes no
			// session or name.
			this.autoStartup = new IonBeamSourceAutoStartup();
		}

		public bool HeatAlertEnabled
		{
			get { return this.heatAlert; }
		}

		public bool ForceHeatingAvailable
		{
			get;
		}

		public bool IsSourceDisruptionAvailable { get; }

		public void SetHeatAlertEnabled(bool enabled)
		{
			this.heatAlert = enabled;
		}

		public IonSourceState IonSourceState
		{
			get { return IonSourceState.Spot; }
		}

		public void HeatIonSource()
		{
		}

		public void ForceHeatIonSource()
		{
		}

		public bool IsAutomaticHeatingAvailable
		{
			get { return false; }
		}

		public bool IsSourceHeatingRequired
		{
			get { return false; }
		}

		public IExpectedLifeTimeLeft ExpectedLifeTimeLeft
		{
			get
            {
				return this.expectedLifeTimeLeft;
			}
		}

		public ILensC2Voltage LensC2Voltage
		{
			get
			{
				return this.lensC2Voltage;
			}
		}

		public IOperatingTimeSinceLastHeat OperatingTimeSinceLastHeat
		{
			get { return this.operatingTimeSinceLastHeat; }
		}

		public ILensC1Voltage LensC1Voltage
		{
			get
            {
                return this.lensC1Voltage;
			}
		}

		public IIonBeamSourceAutoStartup AutoStartup
		{
			get { return this.autoStartup; }
		}

		public double TimeRemainingBeforeHeat
		{
			get { return 0; }
		}

		public IPlasmaGas PlasmaGas
		{
			get { return this.plasmaGas; }
		}
		public FibSourceDisruptionData GetMostRecentDisruptionEventData()
		{
			return new FibSourceDisruptionData();
		}

		public FibSourceDisruptionData GetLastFibSourceDisruptionDataByType(FibSourceDisruptionType disruptionType)
		{
			return new FibSourceDisruptionData();
		}

		public event EventHandler<SourceDisruptionAlertEventArgs> SourceDisruptionAlert;
	}
}
