/*
 * Wraps one ion source's object-model nodes and exposes its heat alert flag, heating queries and
 * commands, disruption object and current control state. The constructor derives every child node
 * name by appending a fixed segment to the given ion source name, and builds one wrapper per node.
 * The public methods then delegate to those wrappers. The state read goes through
 * OMObjectIonSourceState, and the raw instrument enum is then mapped one-to-one onto
 * IonSourceState.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Beams
{
	internal class OMObjectIonBeamSource
	{
		/// <summary>
		/// Path segments joined to the ion source object name with a dot to address its child
		/// nodes.
		/// </summary>
		private const string heatObjectModelName = "Heat";
		private const string stateObjectModelName = "State";
		private const string disruptionObjectModelName = "SourceDisruption";

		private readonly OMObjectIonSourceState objectModelIonSourceState;
		private readonly ObjectModelParameterBoolean heatAlertEnabled;
		private readonly OMObjectBeamSourceHeat beamSourceHeat;
		private readonly OMObjectBeamSourceDisruption sourceDisruption;

		public double TimeRemainingBeforeHeat
		{
			get { return beamSourceHeat.TimeRemainingBeforeHeat; }
		}

		public OMObjectIonBeamSource(ISessionInformation sessionInfo, string ionSourceObjectName)
		{
			// For an ion source named "Src" this yields "Src.Heat.ShowHeatAlert", a flag below the
			// heat node.
			string objectName = String.Join(".", ionSourceObjectName, heatObjectModelName, "ShowHeatAlert");
			heatAlertEnabled = new ObjectModelParameterBoolean(sessionInfo, objectName);

			// The heat wrapper sits on the parent node, for example "Src.Heat", one level above
			// the alert flag.
			string omName = $"{ionSourceObjectName}.{heatObjectModelName}";
			beamSourceHeat = new OMObjectBeamSourceHeat(sessionInfo, omName);

			omName = $"{ionSourceObjectName}.{stateObjectModelName}";
			objectModelIonSourceState = new OMObjectIonSourceState(sessionInfo, omName);

			omName = $"{ionSourceObjectName}.{disruptionObjectModelName}";
			sourceDisruption = new OMObjectBeamSourceDisruption(sessionInfo, omName);

		}

		public OMObjectBeamSourceDisruption BeamSourceDisruption { get { return sourceDisruption; } }

		public bool GetHeatAlertEnabled()
		{
			return heatAlertEnabled.ActualValue;
		}

		public void SetHeatAlertEnabled(bool enabled)
		{
			heatAlertEnabled.ActualValue = enabled;
		}

		public bool IsAutomaticHeatingAvailable()
		{
			return beamSourceHeat.IsAvailable;
		}

		public bool IsSourceHeatingRequired()
		{
			return beamSourceHeat.IsSourceHeatingRequired();
		}

		public void HeatIonSource()
		{
			beamSourceHeat.HeatIonSource();
		}

		public IonSourceState GetIonSourceState()
		{
			// There are two steps: read the raw instrument state, then translate it. A value that
			// has no mapping throws instead of returning a default.
			return ConvertToIonSourceState(objectModelIonSourceState.GetIonSourceState());
		}

		/// <summary>
		/// Maps each of the twelve listed instrument states to the IonSourceState member of the
		/// same meaning. Any other value throws SALBeamsException and names the value in the
		/// message.
		/// </summary>
		private static IonSourceState ConvertToIonSourceState(enFibGunControlState instrumentIonSourceState)
		{
			IonSourceState state;
			switch (instrumentIonSourceState)
			{
				case enFibGunControlState.enFibGunControlStateFinish:
					state = IonSourceState.finish;
					break;
				case enFibGunControlState.enFibGunControlStateGunOn:
					state = IonSourceState.gunOn;
					break;
				case enFibGunControlState.enFibGunControlStateGunUnknown:
					state = IonSourceState.gunUnknown;
					break;
				case enFibGunControlState.enFibGunControlStateIdleCheck:
					state = IonSourceState.idleCheck;
					break;
				case enFibGunControlState.enFibGunControlStateIdleClean:
					state = IonSourceState.idleClean;
					break;
				case enFibGunControlState.enFibGunControlStateIdleOff:
					state = IonSourceState.idleOff;
					break;
				case enFibGunControlState.enFibGunControlStateIdleUnknown:
					state = IonSourceState.idleUnknown;
					break;
				case enFibGunControlState.enFibGunControlStateInactivate:
					state = IonSourceState.inactivate;
					break;
				case enFibGunControlState.enFibGunControlStateIniCheck:
					state = IonSourceState.iniCheck;
					break;
				case enFibGunControlState.enFibGunControlStateInitialize:
					state = IonSourceState.initialize;
					break;
				case enFibGunControlState.enFibGunControlStateRestore:
					state = IonSourceState.restore;
					break;
				case enFibGunControlState.enFibGunControlStateTesting:
					state = IonSourceState.testing;
					break;
				default:
					throw new SALBeamsException($"Unsupported Ion Source State '{instrumentIonSourceState}'");
			}
			return state;
		}
	}

	/// <summary>
	/// Reads the ion source control state from the "&lt;source&gt;.State" node.
	/// </summary>
	internal class OMObjectIonSourceState : ObjectModelObject
	{
		public OMObjectIonSourceState(ISessionInformation sessionInfo, string stateObjectName) : base(sessionInfo, stateObjectName) { }

		public enFibGunControlState GetIonSourceState()
		{
			// If OMObject is null, no value is read and the exception below is thrown instead. A
			// successful read is logged before it is returned.
			var objectModelItem = (IFibGunControlStateControl)OMObject;
			if (objectModelItem != null)
			{
				var value = objectModelItem.Value;
				LogObjectModelMethodCall("Value", value.ToString());
				return value;
			}
			throw new SALBeamsException("IsSourceHeatingRequired failed, unable to retrieve required interface. Tried IFibGunControl interface.");
		}

	}
}
