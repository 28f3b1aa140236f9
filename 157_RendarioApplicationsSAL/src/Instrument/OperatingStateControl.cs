/*
 * Builds and holds one sleep action and one wake action for an instrument, addressed under the
 * object-model name it is given. Both are created once in the constructor and exposed read-only,
 * so every caller shares the same two instances.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using static Rendario.Applications.SAL.SalLogger;

namespace Rendario.Applications.SAL.Instrument
{
	/// <summary>
	/// Contains the needed actions to control the operating states
	/// </summary>
	class OperatingStateControl
	{
		#region Fields
		private const string instrumentSleepObjectModelName = "Sleep";
		private const string instrumentWakeObjectModelName = "Wake";
		private readonly ISleep objectModelInstrumentSleep;
		private readonly IWake objectModelInstrumentWake;
		#endregion Fields

		#region Construction and Destruction
		internal OperatingStateControl(ISessionInformation sessionInfo, string instrumentObjectModelName)
		{
			// Example: with "Instrument", as InstrumentFunctionGroup passes, this yields
			// "Instrument.Sleep"; the wake path below yields "Instrument.Wake".
			string instrumentSleepPath = $"{instrumentObjectModelName}.{instrumentSleepObjectModelName}";
			objectModelInstrumentSleep = new OMObjectInstrumentSleep(sessionInfo, instrumentSleepPath);

			string instrumentWakePath = $"{instrumentObjectModelName}.{instrumentWakeObjectModelName}";
			objectModelInstrumentWake = new OMObjectInstrumentWake(sessionInfo, instrumentWakePath);
		}
		#endregion Construction and Destruction

		#region Action methods
		/// <summary>
		/// Typed as the interfaces only, so callers reach the actions through ISleep and IWake.
		/// </summary>
		public ISleep SleepAction { get { return this.objectModelInstrumentSleep; } }
		public IWake WakeAction { get { return this.objectModelInstrumentWake; } }
		#endregion Action methods
	}
}
